/*
 * A cannon reacts when the player trigger enters it while CharacterControler2D.shield is set: it
 * plays its sound and activation, and 0.6 s later sets kboom. While kboom holds, Update starts
 * Shoot each frame, and each Shoot moves the player by powerX times the frame time. The first
 * Shoot to finish its timer1 wait clears kboom and the shield. That Shoot then rearms the cannon
 * through once ten seconds later.
 */
using UnityEngine;
using System.Collections;

public class UWCannon : MonoBehaviour 
{

    public bool right = true;
    private bool kboom = false;
    private bool once = false; 
    private Transform player;
    public float powerX = .01f;
    public float timer1 = 0.5f;

    public AudioClip openingAudio;

    void Start () 
    {
        animation.Play("Idle");
        player =  GameObject.FindWithTag("Player").transform; 
        Wallbreaker.activate1 = false;
    }

    IEnumerator OnTriggerEnter (Collider other)
    {
        if (other.gameObject.tag == "Trigger" && CharacterControler2D.shield && !once ) 
        {
            once = true;
            Wallbreaker.activate1 = true;
            audio.clip = openingAudio;
            audio.Play();    
            yield return new WaitForSeconds(0.3f);
            animation.CrossFade("Activate");
            yield return new WaitForSeconds(0.3f);
            kboom = true;
            yield return new WaitForSeconds(1.5f);
            animation.Play("Idle");
        }
    }

    void Update () 
    {
        if(kboom)
        StartCoroutine(Shoot());
    }

    IEnumerator Shoot()
    {
        player.transform.rotation = Quaternion.AngleAxis(0, Vector3.up);
        player.localScale = new Vector3(1, player.localScale.y, player.localScale.z);
        // The player is first turned to the identity rotation with positive X scale, then pushed;
        // with powerX 0.01 that is 0.01 units per second of frame time.
        player.transform.position = player.transform.position + new Vector3 (powerX, 0, 0) * Time.deltaTime;

        yield return new WaitForSeconds(timer1);
        kboom = false;
        CharacterControler2D.shield = false;

        yield return new WaitForSeconds(10);
        once = false;
    }
}
