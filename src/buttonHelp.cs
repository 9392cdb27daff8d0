/*
 * Hint zone for the player's Trigger collider. On entry, or only when grounded if needGround is
 * set, ButtonHelp can play a sound and set the static wp that buttonAction uses for its ding,
 * destroy the object, or spawn an AnnieHelp object that lasts 4 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class buttonHelp : MonoBehaviour
{
	public static bool wp;

	private bool solo;

	public AudioClip ButtonAudio;

	public bool activateHelp;

	public bool firstGem;

	public bool lChange;

	public bool wallbreaker;

	public bool carnivour;

	public bool helpAndBell;

	public bool needGround;

	public bool cannonJump;

	private bool levelchange;

	public GameObject AnnieHelp;

	private GameObject hitHelp;

	public buttonHelp()
	{
	}

	static buttonHelp()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Trigger")
		{
			// With needGround, entering while airborne does nothing until the next entry.
			if (CharacterControler2D.isGround && needGround)
			{
				StartCoroutine(ButtonHelp());
			}
			if (!needGround)
			{
				StartCoroutine(ButtonHelp());
			}
		}
	}

	public virtual IEnumerator OnTriggerStay(Collider other)
	{
		// While the player acts inside a wallbreaker zone, the current help object is destroyed 4
		// seconds after a 0.2 second wait.
		if (other.gameObject.tag == "Trigger" && wallbreaker && CharacterControler2D.action)
		{
			yield return new WaitForSeconds(0.2f);
			UnityEngine.Object.Destroy(hitHelp, 4);
		}
		// solo limits cannon hints to one spawn per 6 seconds.
		if (other.gameObject.tag == "Trigger" && cannonJump && CharacterControler2D.cannon && !solo)
		{
			solo = true;
			hitHelp = UnityEngine.Object.Instantiate(AnnieHelp, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			UnityEngine.Object.Destroy(hitHelp, 4);
			yield return new WaitForSeconds(6);
			solo = false;
		}
	}

	public virtual IEnumerator ButtonHelp()
	{
		// solo ignores further entries for 1 second after a hint.
		if (!solo)
		{
			if (!activateHelp)
			{
				audio.clip = ButtonAudio;
				audio.Play();
				wp = true;
			}
			// Zones that spawn help ring the bell only with helpAndBell set.
			if (activateHelp && helpAndBell)
			{
				audio.clip = ButtonAudio;
				audio.Play();
				wp = true;
			}
			if (firstGem)
			{
				UnityEngine.Object.Destroy(gameObject, 4);
				wp = true;
			}
			// levelchange stays true once set, so help is no longer spawned.
			if (activateHelp && !levelchange)
			{
				hitHelp = UnityEngine.Object.Instantiate(AnnieHelp, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				UnityEngine.Object.Destroy(hitHelp, 4);
			}
			solo = true;
			yield return new WaitForSeconds(1);
			solo = false;
		}
	}

	public virtual void FixedUpdate()
	{
		// LevelChange.contract latches levelchange for zones marked lChange.
		if (LevelChange.contract && lChange)
		{
			levelchange = true;
		}
		// Carnivour zones remove themselves 4 seconds after GoodPollen.shaking is seen.
		if (GoodPollen.shaking && carnivour)
		{
			UnityEngine.Object.Destroy(gameObject, 4);
		}
	}

	public virtual void Main()
	{
	}
}
