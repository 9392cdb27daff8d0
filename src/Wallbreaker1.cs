/*
 * A switch sets the static activate2, read by WallbrkCol1, in two cases. One is the player trigger
 * staying in it with CharacterControler2D.action set; the other is a Blade entering it. Both paths
 * play its sound, the activation animation and the enlarged scale. Start shows the activated pose
 * at once if activate2 is already set.
 */
using UnityEngine;

public class Wallbreaker1 : MonoBehaviour 
{

    void Start ()
    {
        animation.Play("Idle");
        if (activate2)
        {
            animation.Play("Activate");
            transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        }
    }
    public static bool activate2;
    private bool running = false;

    public AudioClip ActionAudio;

    void OnTriggerStay (Collider other)
    {
        if (other.gameObject.tag == "Trigger" && CharacterControler2D.action && !running) 
        {
            audio.clip = ActionAudio;
            audio.Play();
            animation.Play("Activate");
            transform.localScale = new Vector3(1.2f, 1.2f, 1f);
            running = true;
            activate2 = true;
        }
    }

    void OnTriggerEnter (Collider other)
    {
        // running does not guard this path, so each blade entry replays the sound and animation.
        if (other.gameObject.tag == "Blade")
        {
            audio.clip = ActionAudio;
            audio.Play();
            animation.Play("Activate");
            transform.localScale = new Vector3(1.2f, 1.2f, 1f);
            running = true;
            activate2 = true;

        }
    }

}
