/*
 * Runs a plant the player opens and then shakes by moving the device. Update starts Deploy when
 * the "Trigger"-tagged object is within insideRadius of insidePoint and
 * CharacterControler2D.action is set. Deploy locks the character and opens a shake window in
 * ShakeReady. A strong device shake in that window runs Shake, then CloseShaked and Regenerate;
 * otherwise the window runs out into ClosePlant. The static flags are shared by every instance and
 * read by other classes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GoodPollen : MonoBehaviour {

	private bool running;

	public static bool readyToShake;
	public static bool shaking;
	public static bool shakeAction;
	private bool didShake;

	public int Timer = 5;
	
	public float insideRadius = 1.3f;
	/// <summary>
	/// Local offset; Start converts it to a world point once, so moving the plant later does not
	/// move the detection centre.
	/// </summary>
	public Vector3 insidePoint = new Vector3 (-0.5f,0.47f,-1f);

	private Transform Annie;
	public static bool activateTag;
	private Vector3 insideHere;
	public AudioClip ActionAudio; 

	public virtual void Start () 
	{
		animation.Play ("Idle");
		Annie = GameObject.FindWithTag("Trigger").transform;
		insideHere = transform.TransformPoint (insidePoint);
	}
	public virtual void Update()
	{	
		// running is set in Deploy before its first yield, so the next frame's check already fails
		// and only one Deploy runs.
		if (Vector3.Distance (insideHere, Annie.transform.position) < insideRadius && !running && CharacterControler2D.action == true) 
		{
			CharacterControler2D.waterAction = false;

			StartCoroutine ( Deploy () );
		}

		float accZ = Input.acceleration.z;
		// Squaring and taking the root gives the absolute value; for example accY = -1.8 gives
		// 1.8, which passes the 1.5 test.
		float accZp = Mathf.Sqrt (accZ * accZ);
		float accY = Input.acceleration.y;
		float accYp = Mathf.Sqrt (accY * accY);
		float accX = Input.acceleration.x;
		float accXp = Mathf.Sqrt (accX * accX);

		if (accZp >= 1.5f || accYp >= 1.5f || accXp >= 1.5f) 
		{
			// Shakes count only while ShakeReady has opened the window and no Shake is already
			// playing.
			if (shakeAction == true && shaking == false) 
			{
				StartCoroutine ( Shake () );
			}
		}
	}
	public virtual IEnumerator Deploy()
	{
		if (readyToShake == false) 
		{
			CharacterControler2D.goodPollen = true;
			running = true;
			readyToShake = true;

			CharacterControler2D.isControllable = false;
			animation.CrossFade ("Activate", 0.1f);
			yield return new WaitForSeconds (1f);
			StartCoroutine ( ShakeReady () );
		}
	}
	public virtual IEnumerator ShakeReady()
	{
		if (readyToShake == true && shaking == false) 
		{
			shakeAction = true;
			animation.PlayQueued ("Active", QueueMode.CompleteOthers);
			// The window lasts Timer seconds, 5 by default, after the 1 second activation wait in
			// Deploy.
			yield return new WaitForSeconds (Timer);
			CharacterControler2D.waterAction = true;
			StartCoroutine ( ClosePlant () );
		}
	}
	public virtual IEnumerator Shake()
	{
		if (readyToShake == true) 
		{
			CharacterControler2D.isControllable = false;
			activateTag = true;
			shaking = true;
			shakeAction = false;
			animation.Play ("Shake");
			audio.clip = ActionAudio;
			audio.Play ();
			yield return new WaitForSeconds (1f);
			shaking = false;
			// didShake makes the pending ClosePlant do nothing, so CloseShaked and Regenerate
			// finish this cycle.
			didShake = true;
			
			StartCoroutine (CloseShaked ());
		}
	}
	public virtual IEnumerator ClosePlant () 										// If didShake == true no effect
	{
		if (didShake == false) 
		{
			shakeAction = false;
			readyToShake = false;
			shaking = false;
			yield return new WaitForSeconds(0.6f);
			CharacterControler2D.isControllable = true;
			animation.CrossFade ("Idle", 0.2f);
			running = false;
			CharacterControler2D.goodPollen = false;
		}
	}
	public virtual IEnumerator CloseShaked ()
	{
		if (running == true) 
		{
			shakeAction = false;
			readyToShake = false;
			yield return new WaitForSeconds (0.6f);
			animation.CrossFade ("Deactivate", 0.2f);
			animation.PlayQueued ("IdleA", QueueMode.CompleteOthers);
			
			yield return new WaitForSeconds (0.2f);

			CharacterControler2D.goodPollen = false;
			shaking = false;
	
			StartCoroutine ( Regenerate() );
		}
	}
	public virtual IEnumerator Regenerate()
	{
		// The regrow delay comes from InstantiateCarnivore.howmanytime.
		yield return new WaitForSeconds (InstantiateCarnivore.howmanytime);

		animation.Play ("Regenerate");
		
		yield return new WaitForSeconds (1f);
		// Clears every flag so the next approach can deploy again.
		readyToShake = false;
		shaking = false;
		shakeAction = false;
		didShake = false;
		running = false;

		InstantiateCarnivore.carnivoreEating = false;
		carnivore.regenerate = true;
		animation.PlayQueued ("Idle", QueueMode.CompleteOthers);
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.TransformPoint(insidePoint), insideRadius);
	}
}
