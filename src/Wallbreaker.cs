/*
 * A switch acts when the player trigger stays in it with CharacterControler2D.action set: it plays
 * its sound and activation and sets the static activate1, which WallbrkCol reads. activate1 is
 * static and outlives this object, so Start shows the activated pose at once if it is already set.
 */
using UnityEngine;

public class Wallbreaker : MonoBehaviour 
{

    void Start ()
    {
        animation.Play("Idle");
        if (activate1)
        {
            animation.Play("Activate");
            transform.localScale = new Vector3(1.2f, 1.2f, 1f);
        }
    }
    public static bool activate1;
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
            activate1 = true;
        }
    }

}
