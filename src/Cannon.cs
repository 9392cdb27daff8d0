/*
 * Runs a cannon the player rides. A Trigger-tagged collider entering while
 * CharacterControler2D.shield is set starts Deploy, which takes control away, snaps the player
 * onto the barrel and plays the arming clips, then sets running about 2.11 s later. While running
 * and CharacterControler2D.cannon hold, Fire1 starts Shoot, which sets the static fire flag and
 * returns control after 0.05 s. As long as fire stays true, Update pushes the player by
 * CannonExit.powerX and powerY per second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class Cannon : MonoBehaviour
{
    public bool lookingRight;
    private bool running;
    private Transform player;
    public static bool fire;
    public AudioClip EatingAudio;
    public Cannon()
    {
        this.lookingRight = true;
    }
    
    public virtual void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        this.animation.Play("Idle");
    }
    
    public virtual void Update()
    {
        // running becomes true only at the end of Deploy, so Fire1 does nothing during the arming
        // clips.
        if (Input.GetButton("Fire1") && this.running && CharacterControler2D.cannon)
            StartCoroutine(Shoot());
        if (fire)
            player.transform.position = player.transform.position + (new Vector3(CannonExit.powerX, CannonExit.powerY, 0) * Time.deltaTime);
    }
    
    public virtual void OnTriggerEnter(Collider other)
    {
        if ((other.gameObject.tag == "Trigger") && CharacterControler2D.shield && !(this.running))
            StartCoroutine(Deploy());
    }
    
    public virtual IEnumerator Deploy()
    {
        CharacterControler2D.isControllable = false;
        CharacterControler2D.cannon = true;
        CharacterControler2D.verticalSpeed = 0;
        this.player.transform.position = this.transform.position + new Vector3(0, 0.1f, 0);
        this.player.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
        this.player.transform.localScale = new Vector3(1, 1, 1);
        this.audio.clip = EatingAudio;
        this.audio.Play();
        this.animation.CrossFade("Activate", 0.1f);
        // Activate gets 1.11 s, then AngleShooter is queued behind it, and one more second passes
        // before shots are accepted.
        yield return new WaitForSeconds(1.11f);
        this.animation.PlayQueued("AngleShooter", QueueMode.CompleteOthers);
        yield return new WaitForSeconds(1);
        this.running = true;
    }
    
    public virtual IEnumerator Shoot()
    {
        fire = true;
        this.animation.Play("Shot");
        CharacterControler2D.verticalSpeed = 1;
        yield return new WaitForSeconds(0.05f);
        CharacterControler2D.cannon = false;
        CharacterControler2D.isControllable = true;
        CharacterControler2D.shield = false;
        this.animation.PlayQueued("Idle", QueueMode.CompleteOthers);
        // Clearing running means another Deploy is needed before the next shot.
        this.running = false;
    }
}
