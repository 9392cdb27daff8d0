/*
 * A tentacle strikes the player who comes within attackRadius of attackPoint, and eats when pollen
 * is shaking or the carnivore is eating. Attack raises a CharacterControler2D knockback flag
 * chosen by lookRight and holds attacking for 1.2 s. EatPollen starts once per shake through
 * check, and LoopEating then makes the collider a trigger and sets carnivore.fullMouth and
 * running. Regenerate brings back the idle, solid state and clears the eating and attacking flags.
 */
using UnityEngine;
using System.Collections;

public class UWTentacle : MonoBehaviour 
{
    private bool running = false;
    public int TimeToEat = 2;
    public float attackRadius = 0.45f;
    public Vector3 attackPoint = new Vector3(0.1f, 0.9f, -1f);
    private Transform Annie;
    
    private bool eatingPollen = false;
    private bool fullMouth = false;
    private bool regenerate = false;
    private bool attacking = false;
    private bool check = false;
    private bool safe = false;

    public bool lookRight = false;

    public AudioClip AttackAudio;
    

    public IEnumerator Start ()
    {
        // The starting state follows InstantiateCarnivore.carnivoreEating: if set, the tentacle
        // begins mid-meal as a trigger and regenerates after 15 s; otherwise it begins idle and
        // solid.
        if (!InstantiateCarnivore.carnivoreEating)
        {
            animation.Play("Idle", PlayMode.StopAll);
            carnivore.fullMouth = false; 
            collider.isTrigger = false;
            eatingPollen = false; 
            check = false;
        }
        else 
        {
            animation.Play("LoopEating", PlayMode.StopAll);
            collider.isTrigger = true; 
            carnivore.fullMouth = true; 
            eatingPollen = true; 
            check = true;

            yield return new WaitForSeconds(15);
            StartCoroutine(Regenerate());
        }
        // Annie is set only after that branch, so a tentacle that starts eating keeps it null for
        // 15 s, and Update's null check skips attacks until then.
        Annie =  GameObject.FindWithTag("Player").transform; 
    }

	void Update () 
    {
        var worldAttackPoint = transform.TransformPoint(attackPoint); 

        // running stops any attack while eating; the attacking flag stops the 1.2 s attack and its
        // sound from starting again.
        if (Annie != null && (Vector3.Distance(worldAttackPoint, Annie.transform.position) < attackRadius) && !eatingPollen && !running && !attacking)
        {
            StartCoroutine(Attack());
            audio.clip = AttackAudio;
            audio.Play();

        }
        if (GoodPollen.shaking && !check)
        StartCoroutine(EatPollen());

        // Idle is cross-faded each frame whenever the tentacle is neither attacking nor eating, so
        // Attack's animation only plays while attacking holds.
        if (!attacking && !eatingPollen)
        animation.CrossFade("Idle", 0.3f);
         
        // While the carnivore eats, PlayEating re-queues the loop every frame and keeps running
        // set, which blocks attacks.
        if (InstantiateCarnivore.carnivoreEating)
        PlayEating(); 

        // When the carnivore stops eating, Regenerate restores the normal state while the tentacle
        // is still eating; regenerate keeps it to one run at a time.
        if (!InstantiateCarnivore.carnivoreEating && eatingPollen && !regenerate)
        StartCoroutine(Regenerate());

	}

    IEnumerator Attack()
    {  
        // This repeats Update's attacking check, so a second start during the 1.2 s does nothing.
        if(!attacking)
        {    
            attacking = true;
            animation.Play("Attack");
            if (!lookRight)
            CharacterControler2D.hitLeft = true;
            if (lookRight)
            CharacterControler2D.hitRight = true;
            yield return new WaitForSeconds(1.2f);
            attacking = false; 
            audio.Stop();
        }
    }

    IEnumerator EatPollen()
    {
        check = true; 
        // The dive controller stays disabled for TimeToEat plus 2 s, so 4 s with the default
        // TimeToEat of 2.
        CharacterControlerDive.isControllable = false; 
        yield return new WaitForSeconds(TimeToEat);

        // eatingPollen may already be set by the carnivore path; then the EatPollen animation and
        // LoopEating are skipped.
        if (!eatingPollen)
        {    
        animation.Play("EatPollen", PlayMode.StopAll);
        eatingPollen = true; 
        LoopEating();
        
        }
        yield return new WaitForSeconds(2);
        CharacterControlerDive.isControllable = true;
    }

    public void LoopEating()
    {
        // safe makes LoopEating apply its state once per meal; Regenerate clears it for the next
        // one.
        if (eatingPollen && !safe)
        {
            safe = true; 
            collider.isTrigger = true; 
            carnivore.fullMouth = true;
            running = true;

            attacking = false;
            animation.PlayQueued("LoopEating", QueueMode.CompleteOthers);

        }
    }

    public IEnumerator Regenerate()
    {
        regenerate = true;
        yield return new WaitForSeconds(0.5f);
        animation.CrossFade("Idle", 0.5f); 
        running = false;
        eatingPollen = false;
        collider.isTrigger = false;
        carnivore.fullMouth = false; 
        running = false;
        check = false; 
        safe = false;
        attacking = false;
        regenerate = false;
    }

    public void PlayEating()
    {
        animation.PlayQueued("LoopEating", QueueMode.CompleteOthers);
        running = true;
        carnivore.fullMouth = true;
    }

    public void OnDrawGizmosSelected() {
        Gizmos.color = Color.yellow;

        Gizmos.DrawWireSphere( transform.TransformPoint (attackPoint), attackRadius);
    }
}
