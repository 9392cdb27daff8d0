/*
 * Drives a deployable ladder: while the Trigger-tagged object stands in the trigger and
 * CharacterControler2D.action is set, Deploy plays grow, sets CharacterControler2D.ladder and
 * spawns ladderIn. After Timer seconds it tears down and plays recover. With Timer 3, a cycle runs
 * 0.4 + 3 + 2.1 = 5.5 seconds. Between uses, FixedUpdate rerolls the idle animation at most every
 * 2.5 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ladder : MonoBehaviour {
	private bool running;
	public int Timer;
	public AudioClip openingAudio;
	public AudioClip closingAudio;
	/// <summary>
	/// Static, so while any ladder is deployed, no ladder starts another Deploy.
	/// </summary>
	public static bool wasInside;
	public GameObject ladderIn;
	private GameObject ladderInP;
	private bool stopRandom;
	private int random;
	private bool idleA;
	private bool once;

	public ladder () {
		Timer = 3;
		random = 1;
	}
	
	public virtual void Start () {
		CharacterControler2D.ladder = false;
		running = false;
		wasInside = false;
		Idle();
	}
	
	public virtual void FixedUpdate () {
		if ((!running) && (!stopRandom))
		{
			StartCoroutine(TimerIdle());
			// TimerIdle runs up to its first wait inside StartCoroutine, so random is already
			// updated here.
			Idle();
		}
	}
	
	public virtual void OnTriggerStay (Collider other) {
		if ((other.gameObject.tag == "Trigger") && CharacterControler2D.action && !running && !wasInside)
			StartCoroutine(Deploy());
	}
	
	public virtual IEnumerator Deploy () {
		audio.clip = openingAudio;
		// Set before the wait, so a held action starts one Deploy.
		running = true;
		yield return new WaitForSeconds(0.4f);
		wasInside = true;
		audio.Play();
		animation.CrossFade("grow", 0.1f);
		CharacterControler2D.ladder = true;
		if (!once)
		{
			ladderInP = (GameObject) Object.Instantiate(ladderIn, transform.position + new Vector3(0, 0, 0.5f), transform.rotation);
			once = true;
		}
		yield return new WaitForSeconds(Timer);
		wasInside = false;
		CharacterControler2D.ladder = false;
		Destroy(ladderInP);
		CharacterControler2D.gravity = 10f;
		audio.clip = closingAudio;
		audio.Play();
		animation.Play("recover");
		yield return new WaitForSeconds(2.1f);
		Idle();
		running = false;
		once = false;
	}

	public virtual void Idle () {
		if (random <= 0)
			animation.CrossFade("idle", 0.3f);
		if (random >= 1)
			animation.CrossFade("idle2", 0.3f);
	}
	
	public virtual IEnumerator TimerIdle () {
		if (!stopRandom)
			random = Random.Range(-2, 2);
		stopRandom = true;
		yield return new WaitForSeconds(2.5f);
		stopRandom = false;
	}
}
