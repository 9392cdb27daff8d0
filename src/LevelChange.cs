/*
 * Runs a switch plant that toggles between contracted and grown. Its static flags are read by
 * LevelChangeBlock to make blocks solid or passable. Action in the trigger runs Deploy and Grown.
 * While grown, touching it runs Hit, and twin with readyToShrink runs Active to contract it again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelChange : MonoBehaviour {

	public static bool running;
	public static bool contract;
	public static bool twin;
	public static bool readyToGrow = true;
	public static bool readyToShrink;
	private bool right=true;
	private bool left;
	private bool inside;
	
	//FX
	public AudioClip activateAudio;

	
	public virtual void Start () 
	{
		// The static contract flag outlives this object, so Start restores the matching animation
		// and flags.
		if (contract == true) 
		{
			animation.Play ("Active");
			readyToShrink = false;
			running = false;
			readyToGrow = true;
			inside = false;
		}
		if (contract == false)
		{
			animation.Play ("Idle");
			readyToShrink = false;
			running = true;
			readyToGrow = false;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Trigger" && CharacterControler2D.action == true && contract == true && readyToGrow == true && running == false) 
		{
			StartCoroutine (Deploy ());

		}
		if (other.gameObject.tag == "Trigger" && running == true && inside == true) 
		{
			Hit();
		}
	}
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Trigger" && running == true) 
		{
			Hit ();
		}
	}
	public virtual void FixedUpdate()
	{
		float h = CharacterControler2D.h;
		
		// A ±0.1 dead zone keeps the last facing when input is near zero.
		if (h >= 0.1f) 
		{
			right = true;
			left = false;
		}
		if (h <= -0.1f) 
		{
			right = false;
			left = true;
		}

		// While grown, a new Grown coroutine starts on every fixed step.
		if (contract == false) 
		{
			StartCoroutine ( Grown() );
		}
		if (readyToShrink == true && twin == true && contract==false) 
		{
			animation.Play ("Activate");
			StartCoroutine ( Active() );
		}
	}
	public virtual IEnumerator Deploy()
	{
		if (readyToGrow == true) 
		{
			readyToGrow = false;			
			audio.clip = activateAudio;
			audio.Play ();
			animation.Play ("ActivateContracted");
			yield return new WaitForSeconds (0.1f);

			LevelChangeContract.twin = true;
			twin = false;
			
			StartCoroutine ( Grown () );
		}
	}
	public virtual IEnumerator Grown()
	{
		if (readyToShrink == false) 
		{
			animation.PlayQueued ("Idle", QueueMode.CompleteOthers);
		}
		running = true;
		readyToShrink = true;
		contract = false;
		yield return new WaitForSeconds (2f);
		// Lingering contact pushes only between 2 and 6 seconds after growth.
		inside = true;
		yield return new WaitForSeconds (4f);
		inside = false;
	}
	public virtual IEnumerator Active()
	{
		animation.PlayQueued ("Active", QueueMode.CompleteOthers);
		readyToShrink = false;
		yield return new WaitForSeconds (0.5f);
		running = false;
		// After 0.5 seconds the plant counts as contracted and can grow again.
		contract = true;
		LevelChangeContract.twin = false;
		readyToGrow = true;
	}					
	public virtual void Hit()
	{
		// The character is pushed away from the way it faces.
		if (right == true) 
		{
			CharacterControler2D.hitLeft = true;
		}
		if (left == true) 
		{
			CharacterControler2D.hitRight = true;
		}
	}
}
