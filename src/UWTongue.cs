/*
 * A tongue cycles on its own between idle and an Action strike, and knocks the player back if
 * their trigger is inside while the strike is on. TimerIdle is started every frame but gated by
 * stopRandom: it holds random at 1 for 3 s, then at -1 for 0.4 s. Timer plays Action while random
 * is negative and queues idle otherwise. A Blade hit freezes the tongue for 4.5 s: it slows idle,
 * tints it blue, and blocks both strikes and new cycles.
 */
using UnityEngine;
using System.Collections;

public class UWTongue : MonoBehaviour 
{

    bool right = true;
    bool stopRandom;
    int random;
    bool freeze;

    public bool info;
    public GameObject infoPanel;
    GameObject hitHelp;

    void OnTriggerStay (Collider other)
    {
        if(other.gameObject.tag == "Trigger" && random <= -1 && !freeze)
        StartCoroutine(Hit());
    }

    void OnTriggerEnter (Collider other)
    {
        if(other.gameObject.tag == "Blade")
        StartCoroutine(FreezeTime());
    }

    IEnumerator FreezeTime ()
    {
        animation["idle"].speed = 0.1f;
        
        Renderer childRenderer = gameObject.GetComponentInChildren(typeof(Renderer)) as Renderer;
		childRenderer.material.SetColor("_Color", new Color(0.3f,0.3f,0.7f,1f));

        freeze = true;
        yield return new WaitForSeconds(4.5f);
        animation["idle"].speed = 1;

        childRenderer.material.SetColor("_Color", new Color(1f,1f,1f,1f));
        freeze = false;
    } 

	void Update ()
    {
		float h = CharacterControler2D.h;
        
        if (h >= 0.1)
        {
            right = true;
        }

        if (h <= -0.1)
        {
            right = false;
        }

        Timer();
        StartCoroutine(TimerIdle());
	}
    
    IEnumerator Hit()
    {
        // The push direction follows the player's last input direction, tracked by right in
        // Update.
        if (right)
        CharacterControler2D.hitLeft = true; 
		if(!right)
        CharacterControler2D.hitRight = true;

        if (info)
        {
            info = false;
            hitHelp = GameObject.Instantiate(infoPanel, new Vector3(0,0,0), Quaternion.identity) as GameObject;
            Destroy(hitHelp, 3);
            // info stays false for 8 s, so the panel, which is destroyed after 3 s, cannot be
            // spawned again during that time.
            yield return new WaitForSeconds(8); 
            info = true;
        }
    }

    void Timer ()
    {
        if ( random <= -1 && !freeze) 
        animation.Play("Action"); 

        if ( random >= 0)
        animation.PlayQueued("idle", QueueMode.CompleteOthers);
    }

    IEnumerator TimerIdle()
    {
        if (!stopRandom && !freeze)
        {
            random = 1;
            stopRandom = true; 
            yield return new WaitForSeconds (3);
            random = -1;
            yield return new WaitForSeconds (0.4f);
            stopRandom = false; 
        }
    }

}
