/*
 * A plant the player activates and then rides. Deploy runs from the trigger when
 * CharacterControler2D.action is set and arms it through running and wasInside. Once armed, Update
 * starts Flying each frame while the player is within jumperRadius of jumperPoint. Flying parents
 * the plant to the player and sets Wallbreaker.activate1 and the dive rocket flag. When the player
 * dies or FlyingPlantFly.endFlying is set, Terminate clears those flags, resets the player's
 * parent and rotation, and destroys the plant.
 */
using UnityEngine;
using System.Collections;

public class UWRocketPlant : MonoBehaviour 
{
    private bool running = false; 
    public AudioClip openingAudio;

    public float jumperRadius = 0.4f;
    public Vector3 jumperPoint = new Vector3(1f, 0.55f, -0.97f);
    private Transform myTransform;
    private Transform Player;
    private bool wasInside = false;
    public Vector3 pos = new Vector3 (0.8f, 0.4f, 0f);

    public GameObject ExploPrefab;
    private GameObject explosion;


    void Awake()
    {
        myTransform = transform;
    }

    /// <summary>
    /// Player is found only after a 0.5 s wait; Update reads it only once wasInside is set, thanks
    /// to the short-circuit in its check.
    /// </summary>
    public IEnumerator Start ()
    {
        animation.Play("Idle");
        yield return new WaitForSeconds (.5f);
        Player =  GameObject.FindWithTag("Player").transform; 
        running = false;
        wasInside = false;
        FlyingPlantFly.endFlying = false;
        Wallbreaker.activate1 = false;
        CharacterControlerDive.rocket = false;
    }

    void Update ()
    {
        // jumperPoint is in the plant's local space, so the target moves with the plant; with the
        // defaults the player must come within 0.4 units of offset (1, 0.55, -0.97).
        var worldJumpPoint = transform.TransformPoint(jumperPoint); 

        if (wasInside && (Vector3.Distance(worldJumpPoint, Player.transform.position) < jumperRadius) )
        StartCoroutine(Flying());

        if (CharacterControler2D.die || FlyingPlantFly.endFlying)
        Terminate();
    }

    void OnTriggerStay (Collider other)
    {
        if(other.gameObject.tag == "Trigger" && CharacterControler2D.action && !running) 
        Deploy();
    }

    public void Deploy ()
    {
        audio.clip = openingAudio;
        audio.Play();    
        animation.CrossFade("Activate", 0.1f);
        animation.PlayQueued("IdleActive", QueueMode.CompleteOthers);
        running = true;
        wasInside = true;
    }

    public IEnumerator Flying ()
    {
        FlyingPlantFly.endFlying = false;
        Wallbreaker.activate1 = true;
        yield return new WaitForSeconds(0.1f);
        CharacterControlerDive.rocket = true;
        animation.CrossFade("Flying", 2);
        myTransform.transform.parent = Player.transform; 
        myTransform.transform.rotation = Player.transform.rotation;
        myTransform.transform.localScale = new Vector3 (1, 1, 1);
        // The plant is placed at the player's position minus pos: with pos (0.8, 0.4, 0) that is
        // 0.8 lower in X and 0.4 lower in Y.
        myTransform.transform.position = Player.transform.position - pos; 
    }

    public void Terminate ()
    {
        // Update calls Terminate every frame while its condition holds; running makes the reset
        // and the delayed Destroy happen once per ride.
        if (running)
        { 
        running = false;
        wasInside = false;
        FlyingPlantFly.endFlying = false;
        Wallbreaker.activate1 = false;
        CharacterControlerDive.rocket = false;
        Player.transform.parent = null;
        Player.transform.rotation = Quaternion.identity;
        Destroy(gameObject, .4f);
        }
    }

    public void OnDrawGizmosSelected() {
        Gizmos.color = Color.yellow;

        Gizmos.DrawWireSphere( transform.TransformPoint (jumperPoint), jumperRadius);
    }

}
