/*
 * Runs a bounce plant. Pressing action inside its trigger opens it for a while, and a falling
 * character entering it while open gets a double jump. JumpReady keeps it open and can show a help
 * panel before closing it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class JumpPlant : MonoBehaviour {

	private bool running;
	private bool readyToJump;
	private bool jumping;

	public int Timer = 8;
	
	public float jumpRadius = 0.3f;
	public Vector3 jumpPoint = new Vector3 (0f,0f,0f);
	public Transform jumper;
	public AudioClip openingAudio;
	public AudioClip jumpingAudio;

	public bool info;
	public GameObject infoPanel;
	private GameObject hitHelp;

	public virtual void Start () 
	{
		animation.Play ("Idle");
		jumper = GameObject.FindWithTag("Player").transform;
	}

	public virtual void OnTriggerStay(Collider other)
	{
		// running blocks a second Deploy while the plant is open.
		if (other.gameObject.tag == "Trigger" && CharacterControler2D.action == true && running == false) 
		{
			Deploy();

		}
	}
	public virtual void OnTriggerEnter(Collider other)
	{
		// Only a falling character bounces, and only once per 0.4 second Jump.
		if (other.gameObject.tag == "Trigger" && CharacterControler2D.isFalling == true && jumping == false && readyToJump == true)
		{
			StartCoroutine ( Jump () );
		}
	}
	public virtual void Deploy()
	{
		if (readyToJump == false) 
		{
			running = true;
			audio.clip = openingAudio;
			audio.Play ();
			animation.CrossFade ("Activate", 0.1f);
			readyToJump = true;

			StartCoroutine ( JumpReady () );
		}
	}
	public virtual IEnumerator JumpReady()
	{
		if (readyToJump == true) 
		{
			animation.PlayQueued ("Active", QueueMode.CompleteOthers);
			if (info == true) 
			{
				// info is cleared while the panel shows, so an overlapping open shows no second
				// panel.
				info = false;
				yield return new WaitForSeconds(0.7f);
				hitHelp = Instantiate (infoPanel, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
				// The panel lasts 4 seconds, but the wait is 5. With Timer = 8 the plant stays
				// open 0.7 + 5 + 8 = 13.7 seconds.
				Destroy (hitHelp, 4);
				yield return new WaitForSeconds(5);
				info = true;
			}
			yield return new WaitForSeconds (Timer);
			ClosePlant ();
		}
	}
	public virtual IEnumerator Jump()
	{
		jumping = true;
		animation.Play ("Jump");
		audio.clip = jumpingAudio;
		audio.Play ();
		// dJump is set for 0.4 seconds only, then cleared.
		CharacterControler2D.dJump = true;
		yield return new WaitForSeconds(0.4f);
		animation.PlayQueued ("Active", QueueMode.CompleteOthers);
		CharacterControler2D.dJump = false;
		jumping = false;
	}
	public virtual void ClosePlant()
	{
			readyToJump = false;
			animation.CrossFade ("Deactivate", 0.2f);
			animation.PlayQueued ("Idle", QueueMode.CompleteOthers);
			// Clearing running lets action open the plant again.
			running = false;
	}
	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.TransformPoint(jumpPoint), jumpRadius);
	}

}
