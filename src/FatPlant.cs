/*
 * Animates a plant that opens when the player stands on it and closes when they leave. After
 * pollen is shaken while the blade flag is set, it fills its mouth and then sets the static
 * movePlat flag. If instantiateFatPlant.state1 is true at Start, the plant shows the full-mouth
 * pose, and the idle, trigger and pollen branches, which all check that flag, do nothing.
 * Otherwise FixedUpdate keeps calling Idle, and TimerIdle's stopRandom flag limits this to once
 * every 2.5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FatPlant : MonoBehaviour
{
	private bool onTop;
	private bool enter = true;
	private bool fullMouth = false;
	public static bool movePlat = false;
	private bool stopRandom;
	private int random = 1;
	
	public virtual void Start ()
	{
		
		if(instantiateFatPlant.state1 == false){
		fullMouth = false;
		Idle ();
		} 
		
		if(instantiateFatPlant.state1 == true)
		Fully ();
	}
	
	public virtual void FixedUpdate ()
	{
		
		if (fullMouth == false && stopRandom == false && instantiateFatPlant.state1 == false)
			Idle ();
		
		// EatPollen tests fullMouth only when it starts, and fullMouth is set 6 s later, so each
		// physics step in that window can start another coroutine that runs to the end.
		if (GoodPollen.shaking == true && instantiateFatPlant.blade == true)
			StartCoroutine (EatPollen ());
	}
	
	public virtual void Fully ()
	{
        animation.Play("EatPollen");
		fullMouth = true;
	}
	
	public virtual IEnumerator EatPollen ()
	{
		
		if (fullMouth == false && instantiateFatPlant.state1 == false) {
			yield return new WaitForSeconds (6);
            animation.CrossFade("EatPollen", 0.2F);
			fullMouth = true;
			yield return new WaitForSeconds(1.6F);
			movePlat = true;
		} 
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Trigger" && enter == true && movePlat == false && instantiateFatPlant.state1 == false ) {
            animation.CrossFade("Activate", 0.2F);
			onTop = true;
			Active ();
		}
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Trigger" && enter == false && movePlat == false && instantiateFatPlant.state1 == false)
			StartCoroutine (Deactivate ());
	}
	
	public virtual void Active ()
	{
		if (onTop == true && instantiateFatPlant.state1 == false) {
			enter = false;
			animation.PlayQueued ("Active", QueueMode.CompleteOthers);
		}
	}
	
	public virtual IEnumerator Deactivate ()
	{
		if (enter == false && instantiateFatPlant.state1 == false) {
			onTop = false;
			enter = true;
			animation.Play ("Deactivate");
			yield return new WaitForSeconds (.7F);
			Idle ();
		}
	}
	
	public virtual void Idle ()
	{
		fullMouth = false;
		enter = true;
		movePlat = false;
		StartCoroutine (TimerIdle ());
		// random comes from Random.Range(-2, 2), whose int upper bound is exclusive: -2, -1 and 0
		// choose Idle and 1 chooses Idle1, so Idle1 plays about one time in four. Neither plays
		// while the player is on top.
		if (random <= 0 && onTop == false)
			animation.CrossFade ("Idle", 0.3F);
		if (random >= 1 && onTop == false)
			animation.CrossFade ("Idle1", 0.3F);
	}
	
	public virtual IEnumerator TimerIdle ()
	{
		if (stopRandom == false)
					random = Random.Range (-2, 2);
		stopRandom = true;
		yield return new WaitForSeconds (2.5F);
		stopRandom = false;
		
	}
	
}
