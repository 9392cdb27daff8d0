/*
 * Lets the player ride a cannon: touching its trigger while shielded takes away control, snaps the
 * player into the barrel and plays the loading animations, and then Fire1 launches them. Deploy
 * sets the private running flag that Shoot needs, so a shot can only follow a finished Deploy;
 * both also change static flags on CharacterControler2D and Cannon.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CannonL : MonoBehaviour
{
	public bool lookingRight = true;
	private bool running;
	private Transform player;
	public AudioClip EatingAudio;

	// Use this for initialization
	public virtual void Start ()
	{
		player = GameObject.FindWithTag ("Player").transform;
		animation.Play ("Idle");
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// GetButton is true while Fire1 is held, so Shoot can start on several frames until
		// running is cleared 0.05 s later.
		if (Input.GetButton ("Fire1") && (running && CharacterControler2D.cannon))
						StartCoroutine (Shoot ());

		if (Cannon.fire) {
						// Cannon.fire is static, so once it is set the player moves by
						// (-powerXLeft, powerYLeft) units per second every frame.
						player.transform.position += new Vector3 (-CannonExit.powerXLeft, CannonExit.powerYLeft, 0) * Time.deltaTime;
				}
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Trigger" && CharacterControler2D.shield == true && running == false)
						StartCoroutine (Deploy ());
				
	}
	
	public virtual IEnumerator Deploy ()
	{
		CharacterControler2D.isControllable = false;
		CharacterControler2D.cannon = true;
		CharacterControler2D.isControllable = false;
		CharacterControler2D.verticalSpeed = 0;
		player.transform.position = transform.position + new Vector3 (0,0.1F,0);
		player.transform.rotation = Quaternion.AngleAxis (-90, Vector3.up);
		player.transform.localScale = new Vector3 (-1,1,1);
		audio.clip = EatingAudio;
		audio.Play();
		animation.CrossFade ("Activate", 0.1F);
		// running is set only after both waits (1.11 s plus 0.5 s), so Fire1 does nothing until
		// the loading animations have played.
		yield return new WaitForSeconds (1.11F);
		animation.PlayQueued ("AngleShooter", QueueMode.CompleteOthers);
		yield return new WaitForSeconds (0.5F);
		running = true;
	}
	
	public virtual IEnumerator Shoot ()
	{
		Cannon.fire = true;
		animation.Play ("Shot");
		CharacterControler2D.verticalSpeed = 1;
		yield return new WaitForSeconds (0.05F);
		CharacterControler2D.cannon = false;
		CharacterControler2D.isControllable = true;
		CharacterControler2D.shield = false;
		animation.PlayQueued ("Idle", QueueMode.CompleteOthers);
		running = false;
	}
	
}
