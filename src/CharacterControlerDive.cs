using UnityEngine;
using System.Collections;

[System.Serializable]
///// <summary>
///// Character controler dive.
///// Basic behavior for player.
///// Movement.
///// Shooting.
///// Getting hit.
///// Animation control .
///// Sound.
///// 
///// </summary>

public class CharacterControlerDive : MonoBehaviour {
	
	static public bool cannon;
    static public bool rocket;
    bool lookR = true;
    
    GameObject water;
    public GameObject waterObject;

    GameObject bubble;
    public GameObject bubbleObject;
    

    bool bubbOnce;
    

    public Transform head;

    float h, v;

    Transform myTransform;

    AnimationState windBlade;
    public Transform spine;
   
    public Vector3 bulletPoint = new Vector3 (0.23f, 0, 0);
    public float rad = 0.2f;

    Transform CubeR;
    public AudioClip bubblesAudio;
    public AudioClip bladeAudio;

    int controls;
    public AudioClip HitAudio;

    bool audioOnce;

    GameObject hitPart;
    public GameObject HitPartObject;
    bool aniHit;
    bool respawning;
    bool winding;
    public static bool isControllable = true;
    public float smoothRotation = 0.02f;


    /// <summary>
    /// Initiera transform allow to control object Player.
    /// </summary>
    public void  Awake () {
        myTransform = transform;  

	}
    /// <summary>
    /// Coroutine initial respawn.
    /// Animator "Dive": player idle in water.
    /// All button rest or set parameters.
    /// </summary>
    void  Start () {
        controls = PlayerPrefs.GetInt("controls");
        
        // Starts looping in the swim pose; InitialRespawn then blocks input for about 1.5 s.
        myTransform.animation.Play("Dive");
        StartCoroutine(InitialRespawn());
        
        windBlade = GetComponent<Animation>()["Action"];
        // Layer 1 lets "Action" blend over the base swim/idle animations instead of replacing
        // them.
        windBlade.layer = 1; // We need to add this animation to layer 1 (or greater)
        windBlade.blendMode = AnimationBlendMode.Blend;
        // ClampForever holds the last frame until the attack coroutine disables the state.
        windBlade.wrapMode = WrapMode.ClampForever;
        windBlade.enabled = false;
        windBlade.weight = 1.0f;
        // Restricting mixing to the spine keeps the legs on the base layer during an attack.
        windBlade.AddMixingTransform(spine);

	}
    
    /// <summary>
    /// Call update functions.
    /// MovementDirection
    /// Buttons  all buttons.
    /// AniHit more in script CharacterControler2D
    /// </summary>
    void  Update () {

        MovementDirection();
        
        // A new Buttons coroutine starts every frame, so a held button can start several
        // overlapping attack sequences before the action flags are set.
        StartCoroutine(Buttons());

        // Runs every frame while a hit flag is set; audioOnce inside AniHit keeps the reaction to
        // one run per 1.6 s.
        if(CharacterControler2D.hitRight || CharacterControler2D.hitLeft)
            StartCoroutine(AniHit());    
	}
    /// <summary>
    /// Coroutine bubles call one time when player is in water.
    /// RRespawn more in script cannon.
    /// In script cannon title.
    /// </summary>
    void FixedUpdate() {

        // bubbOnce stays true during the 10 s wait, so only one Bubbles coroutine is pending at a
        // time.
        if (!bubbOnce)
            StartCoroutine(Bubbles());

        // Started once while die is set; the run clears die after 1.5 s.
        if (CharacterControler2D.die && !respawning)
            StartCoroutine(RRespawn());

        if (CameraController.endLevel)
            StartCoroutine(EndLevel());
    

    }
    /// <summary>
    /// Coroutine end level.
    /// </summary>
    /// <returns></returns>
    public IEnumerator EndLevel()
    {
        isControllable = false;
        yield return new WaitForSeconds(1.4f);
        isControllable = true;
            
    }
    /// <summary>
    /// IEnumerator of  bubbles and his sound.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Bubbles()
    {
        bubbOnce = true;
        audio.clip = bubblesAudio;

        audio.Play();
        
        yield return new WaitForSeconds(10);

        bubble = (GameObject)Instantiate(bubbleObject, head.transform.position, myTransform.transform.rotation);

        bubbOnce = false;
       
    }
    /// <summary>
    /// Movements direction and animatios.
    /// isControllable , and !rocket and !aniHit to continue call movements.
    /// Rotation player in y axis .
    /// Rotation player in z axis , animation movements with horizontal and vertical.
    /// </summary>
    public void MovementDirection()
    {

      // Pins the player to z = 0 so swimming never drifts out of the 2D plane.
      myTransform.transform.position = new Vector3(myTransform.transform.position.x,myTransform.transform.position.y, 0);  

        if (isControllable && !rocket && !aniHit){
            // Each frame rotates 2% of the remaining angle toward ±50° (head up or down) or 0°,
            // giving a gradual tilt.
            if (v >= 0.1f)
               myTransform.transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.AngleAxis(50, Vector3.forward),smoothRotation);
            if (v <= -0.1f)
               myTransform.transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.AngleAxis(-50, Vector3.forward),smoothRotation);     
            if (v == 0 )
               myTransform.transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.AngleAxis(0, Vector3.forward),smoothRotation);     
            
             // A dead zone of 0.1 on either axis separates swimming from idling.
             if (h >= 0.1f || h <= -0.1f || v >= 0.1f || v <= -0.1f)
                myTransform.animation.CrossFade("Dive",0.3f);
            else
                myTransform.animation.CrossFade("Idle",0.3f);
        }

        if (rocket)
            myTransform.animation.Play("rocket");


    }
    /// <summary>
    /// Controles direction of acceleration with y axis.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Buttons()
    {
        // Tilt steering applies when controls is 4 and is always forced during a rocket,
        // overriding the on-screen buttons.
        if(controls == 4 || (rocket)){
            // Tilt y scaled by -3 must pass ±0.43, so about 0.14 of raw tilt steers horizontally.
            if(Input.acceleration.y * -3 >= 0.43f)
                Joystick.movementH = 1;
            else if(Input.acceleration.y * -3 <= -0.43f)
                Joystick.movementH = -1 ;
            else Joystick.movementH = 0;

            // The x band between -0.7 and -0.55 is the neutral hold; tilting above it rises and
            // below it sinks.
            if(Input.acceleration.x >= -0.55f)
                Joystick.movementY = 1;
            else if(Input.acceleration.x <= -0.7f )
                Joystick.movementY = -1;
            else Joystick.movementY = 0;
        }
        h = Joystick.movementH;
        v = Joystick.movementY;
        
        if (touch2.fire1 && !CharacterControler2D.action && isControllable)
        {
            // The 0.05 s wait happens before action is set, so coroutines from the next few frames
            // also pass the check.
            yield return new WaitForSeconds(0.05f);
            if(!cannon){
                CharacterControler2D.action = true;
                yield return new WaitForSeconds(0.05f);
                StartCoroutine(Water());    
            }
            // Attack cooldown: about 1 s in total before action and waterAction clear and another
            // shot is allowed.
            yield return new WaitForSeconds(0.9f);
            CharacterControler2D.action = false;
            CharacterControler2D.waterAction = false;   
        }
        
        // windAction is set only after the 0.4 s windup, so winding keeps a held button to one Wind.
        if (touch2.fire2 && !CharacterControler2D.windAction && isControllable && !winding)
        {
            winding = true;
            StartCoroutine(Wind());     
            yield return new WaitForSeconds(0.8f);
            CharacterControler2D.windAction = false;
            winding = false;
           
        }

	}
    /// <summary>
    /// More especific isControllable to this function water.
    /// And more Critery.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Water()
    {
        windBlade.normalizedTime = 0.03f;
        windBlade.enabled = true;
            
        audio.clip = bubblesAudio;
        audio.Play();
        
        yield return new WaitForSeconds(0.4f);
        
        // A shot is spawned only if none is active and the player was not hit or locked during the
        // 0.4 s windup.
        if(!CharacterControler2D.waterAction && isControllable && !aniHit)
        {
            // Spawned at bulletPoint in local space, so the muzzle follows facing and tilt.
            water = (GameObject)Instantiate(waterObject, transform.TransformPoint(bulletPoint), myTransform.transform.rotation);
            CharacterControler2D.waterAction = true;
           
                   
            yield return new WaitForSeconds(0.4f);
            
            windBlade.enabled = false;
            myTransform.animation.CrossFade("Dive",0.3f);
        }
       
	}
    /// <summary>
    /// Call function of air sound.
    /// </summary>
    /// <returns></returns>
    public IEnumerator Wind()
    {
        audio.clip = bladeAudio;
        
        audio.Play();

        windBlade.normalizedTime = 0.03f;
        windBlade.enabled = true;
        
        yield return new WaitForSeconds(0.4f);
        // windAction is set after the windup; Buttons clears it 0.8 s after starting Wind.
        if (!CharacterControler2D.windAction && isControllable)
        {
            CharacterControler2D.windAction = true;
            
            yield return new WaitForSeconds(0.35f);
            
            windBlade.enabled = false;
        }

    }
    /// <summary>
    /// Animation to reproduce little spark inside player when player is hit by enemies.
    /// </summary>
    /// <returns></returns>
    public IEnumerator AniHit()
    {
        if(!audioOnce)
        {
            aniHit = true;
            audioOnce = true;
            // Stopping all animations lets "Hit" play from its start.
            myTransform.animation.Stop();
            
            audio.volume = 0.22f;
            audio.clip = HitAudio;
            audio.Play();

            hitPart = (GameObject)Instantiate(HitPartObject, myTransform.transform.position + new Vector3(0,0.4f,0), myTransform.transform.rotation);
            hitPart.transform.parent = myTransform.transform;
            Destroy(hitPart,1.5f);
            aniHit = true;
            myTransform.animation.Play("Hit", PlayMode.StopSameLayer);
            // Movement input is frozen for 0.6 s; a further hit cannot retrigger for another 1 s.
            yield return new WaitForSeconds(0.6f);
            aniHit =false;
            yield return new WaitForSeconds(1);
            audioOnce = false;
        }
    }
    /// <summary>
    /// Restart all game , until select new level player must dive.
    /// And prepare normal system.
    /// More settings.
    /// And call Initial RESPAWN.
    /// </summary>
    /// <returns></returns>
    public IEnumerator RRespawn()
    {
        respawning = true;
        InstantiateCarnivore.carnivoreEating = false;
        carnivore.fullMouth = false;
        isControllable = false;
        rocket = false;
        FlyingPlantFly.endFlying = false; 

        // Controls stay locked 1.5 s, matching the time darkerAnnie keeps the sprite hidden.
        yield return new WaitForSeconds(1.5f);
        h = 0;
        v = 0;
        isControllable = true;
        CharacterControler2D.die = false;
        respawning = false;
    }

    /// <summary>
    /// Parameters to prapare player to come to the game.
    /// </summary>
    /// <returns></returns>
    public IEnumerator InitialRespawn()
    {
        
        // The short delay lets other scripts finish Start before the shared static flags are
        // reset.
        yield return new WaitForSeconds(0.01f);
        CharacterControler2D.die = false;
        InstantiateCarnivore.carnivoreEating = false;
        carnivore.fullMouth = false;
        isControllable = false;
        rocket = false;
        FlyingPlantFly.endFlying = false; 

        yield return new WaitForSeconds(1.5f);
        h = 0;
        v = 0;
        isControllable = true;
        
    }
    /// <summary>
    /// What see in editor.
    /// </summary>
    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.yellow;
        // Draws the shot spawn point so bulletPoint can be tuned in the editor.
        Gizmos.DrawWireSphere(transform.TransformPoint(bulletPoint), rad);
    }

}
