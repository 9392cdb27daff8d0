/*
 * Drives a plant enemy from the player's distance and from shared static flags. Near awakePoint
 * the plant wakes: Activate plays, then awake arms readyToAttack. Near attackPoint while armed,
 * Attack flags a hit on CharacterControler2D. Leaving the awake radius while running starts
 * GoToSleep. Shaking pollen leads through EatPollen and LoopEating to fullMouth, and regenerate
 * resets every flag. The static flags are shared by all instances.
 */
using UnityEngine;
using System.Collections;

public class carnivore : MonoBehaviour {

private bool running;
private bool readyToAttack;
private bool attacking;
private bool crouch;

public float Timer = 1.1f;

public float attackRadius = 0.45f;
public float awakeRadius = 1.3f;

public Vector3 attackPoint = new Vector3(-0.5f,0.47f,-1);
public Vector3 awakePoint = new Vector3(0,0.52f,-1);

private Transform Annie;
					
public Transform Pollen;

public static bool eatingPollen;
public static bool fullMouth;
public static bool regenerate;

public bool lookRight;

public AudioClip AwakeAudio;
public AudioClip AttackAudio;

/// <summary>
/// A plant spawned while InstantiateCarnivore.carnivoreEating is set starts in the eating loop with
/// a trigger collider, so a respawned plant resumes eating.
/// </summary>
public void Start () {
	if(!InstantiateCarnivore.carnivoreEating){
		animation.Play("Idle");
		collider.isTrigger = false;
	}
	else{
		animation.Play("LoopEating");
		collider.isTrigger = true;
	}
	Annie = GameObject.FindWithTag("Player").transform;
}

public void FixedUpdate () {
// Both centres are local offsets converted to world space, so they follow the plant's rotation and
// scale. For example, attackPoint sits half a unit along local -x.
Vector3 currentAttackPoint = transform.TransformPoint(attackPoint);
Vector3 currentAwakePoint = transform.TransformPoint(awakePoint);

	//Interaccion con el player
    if(Vector3.Distance(currentAwakePoint, Annie.transform.position) < awakeRadius && !running && !crouch){
    	audio.clip = AwakeAudio;
        audio.Play();
        AwakePlant();
    }
    if(Vector3.Distance(currentAwakePoint, Annie.transform.position) > awakeRadius && running){
        // GoToSleep clears running before it waits, so only one is started per departure.
        StartCoroutine(GoToSleep());
    }
    
    if(!InstantiateCarnivore.carnivoreEating){    
    	// A trigger collider does not block movement. So the player passes through a sleeping
    	// plant while crouching, or through a plant with a full mouth.
    	if(CharacterControler2D.crouch && !running){
    		crouch = true;
    		collider.isTrigger = true;
    	}
    	else if (fullMouth){
    		 collider.isTrigger = true; 
    	}
    	else{
    		 crouch = false;
    		collider.isTrigger = false;
    	}
    }

    // An Attack coroutine starts when the player is in range while readyToAttack holds; Attack
    // clears it until the plant is awake again.
    if(Vector3.Distance(currentAttackPoint,Annie.transform.position) < attackRadius && readyToAttack){
        StartCoroutine( Attack());
        audio.clip = AttackAudio;
        audio.Play();
    }
    
    if(GoodPollen.shaking)
		StartCoroutine( EatPollen());
		
	if(regenerate)
		StartCoroutine( Regenerate());
		
	if(InstantiateCarnivore.carnivoreEating)
		PlayEating();
}

public void AwakePlant(){
	// Does nothing while the plant is armed or regenerating, so it wakes once until readyToAttack
	// is cleared.
	if(!readyToAttack && !regenerate){
    	running = true;
    	animation.Play("Activate");
    	awake();
    }
}
public void awake(){
    if(!attacking && running && !regenerate){
    	audio.clip = AwakeAudio;
        audio.Play();
        readyToAttack = true;
        animation.PlayQueued("Active", QueueMode.CompleteOthers);
    }
}
/// <summary>
/// The hit flag is set at once and readyToAttack cleared; awake runs again after 0.86 seconds so
/// the plant can bite again.
/// </summary>
public IEnumerator Attack ()
{
	if(readyToAttack && !regenerate){
		attacking = true;
		readyToAttack = false;
		
		animation.Play("Attack");
		if(!lookRight)
			CharacterControler2D.hitLeft = true;
		if(lookRight)
			CharacterControler2D.hitRight = true;
	    attacking = false;
	    yield return new WaitForSeconds (0.86f);  
	    audio.Stop();
	    awake();
	 }
}
public IEnumerator GoToSleep ()
{
	if(!fullMouth && !regenerate){
		readyToAttack = false;
		running = false;
		attacking = false;	
		yield return new WaitForSeconds (Timer);
		animation.CrossFade("Deactivate", 0.2f);
		audio.Stop();
		animation.PlayQueued("Idle", QueueMode.CompleteOthers);
	}
}

public IEnumerator EatPollen ()
{
// eatingPollen is set only after the 5-second wait. Once it is set, every later call skips the
// wait and goes straight to queueing EatPollen and LoopEating.
if(!fullMouth && !regenerate && !eatingPollen){
	yield return new WaitForSeconds (5);
	animation.Play("Activate");
	eatingPollen = true;
}
if(eatingPollen){
	animation.PlayQueued("EatPollen", QueueMode.CompleteOthers);
	StartCoroutine( LoopEating());
	}
}

public IEnumerator LoopEating ()
{
if(!regenerate){
	collider.isTrigger = true;
	fullMouth = true;
	readyToAttack = false;
	// running stops FixedUpdate from waking the plant again, and fullMouth makes GoToSleep do
	// nothing.
	running = true;
	attacking = false;
	yield return new WaitForSeconds (1.2f);
	animation.PlayQueued("LoopEating", QueueMode.CompleteOthers);
	}
}

public IEnumerator Regenerate(){
	if(regenerate){
		yield return new WaitForSeconds (0.5f);
		animation.CrossFade("Idle", 0.5f);
		running = false;
		eatingPollen = false;
		fullMouth = false;
		running = false;
		readyToAttack = false;
		attacking = false;
		crouch = false;
		// Clearing the spawner's eating flag means a plant respawned later starts idle instead of
		// eating.
		InstantiateCarnivore.carnivoreEating = false;
		regenerate = false;
	}
}

public void PlayEating(){
	// Called on every step while eating. CompleteOthers queues the loop after the current clip
	// instead of cutting that clip off.
	animation.PlayQueued("LoopEating", QueueMode.CompleteOthers);
	running = true;
	fullMouth = true;
}

public void OnDrawGizmosSelected () {
Gizmos.color = Color.yellow;
Gizmos.DrawWireSphere(transform.TransformPoint(attackPoint), attackRadius);
Gizmos.color = Color.green;
Gizmos.DrawWireSphere(transform.TransformPoint(awakePoint), awakeRadius);
}
}
