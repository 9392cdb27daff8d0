/*
 * A plant acts when the player trigger stays in it with CharacterControler2D.action set: it spawns
 * a pollen object and plays its activation. Deploy freezes both player controllers for 0.6 s while
 * goodPollen and GoodPollen.shaking are set, then gives control back. running blocks another
 * Deploy for a further 25 s, after which the plant plays Recover and queues Idle.
 */
using UnityEngine;
using System.Collections;

public class UWGoodPollen : MonoBehaviour 
{
    private bool running = false; 
    public int Timer = 5;

    public AudioClip ActionAudio;

    public Transform pollen;
    private Transform ipollen;
    private bool once = false;



    void Start ()
    {
        running = false;
        animation.Play("Idle");
    }

    void OnTriggerStay (Collider other)
    {
        if(other.gameObject.tag == "Trigger" && CharacterControler2D.action && !running) 
        StartCoroutine(Deploy());
    }

    void FixedUpdate ()
    {
        if (!running && once)
        animation.PlayQueued("Active", QueueMode.CompleteOthers);
    }


    IEnumerator Deploy ()
    {
        CharacterControler2D.goodPollen = true;
        GoodPollen.shaking = true;
        running = true;
        // once limits spawning to one pollen per Deploy cycle; it is cleared together with running
        // after the 25 s wait.
        if (!once)
        {
            ipollen = (Transform) Instantiate(pollen, transform.position, Quaternion.identity);
            once = true; 
        }

        // Both the 2D and dive controllers are disabled only for the 0.6 s activation animation.
        CharacterControler2D.isControllable = false;
        CharacterControlerDive.isControllable = false;

        audio.clip = ActionAudio;
        audio.Play();    
        animation.CrossFade("Activate", 0.1f);
        yield return new WaitForSeconds(.6f);   
        animation.CrossFade("Active", 0.1f);


        CharacterControler2D.isControllable = true;
        CharacterControlerDive.isControllable = true;
        CharacterControler2D.goodPollen = false;

        yield return new WaitForSeconds(25);
        
        running = false;
        once = false;

        animation.Play("Recover");
        animation.PlayQueued("Idle", QueueMode.CompleteOthers);

    }
}
