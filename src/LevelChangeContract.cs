/*
 * Runs a contracting platform whose state lives in five static flags, so every instance reads and
 * writes the same state. Start picks the contracted or grown state from contract. From the
 * contracted state, the action input while inside the trigger starts Deploy, which hands twin over
 * to LevelChange and starts Grown. Grown opens a hit window, and FixedUpdate starts Active once
 * readyToShrink and twin are both set, which returns the platform to the contracted state. Hit
 * pushes the character away based on the last joystick direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class LevelChangeContract : MonoBehaviour
{
	public LevelChangeContract()
	{
		this.right = true;
	}

	public virtual void Start()
	{
		// Because the flags are static, the last instance whose Start runs sets them for all
		// instances.
		if (LevelChangeContract.contract)
		{
			base.animation.Play("Active");
			LevelChangeContract.readyToShrink = false;
			LevelChangeContract.running = false;
			LevelChangeContract.readyToGrow = true;
			this.inside = false;
		}
		if (!LevelChangeContract.contract)
		{
			base.animation.Play("Idle");
			LevelChangeContract.readyToShrink = false;
			LevelChangeContract.running = true;
			LevelChangeContract.readyToGrow = false;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		// Deploy needs the action input and the contracted, ready and not-running state. Hit needs
		// running and the inside window that Grown opens.
		if (other.gameObject.tag == "Trigger" && CharacterControler2D.action && LevelChangeContract.contract && LevelChangeContract.readyToGrow && !LevelChangeContract.running)
		{
			this.StartCoroutine_Auto(this.Deploy());
		}
		if (other.gameObject.tag == "Trigger" && LevelChangeContract.running && this.inside)
		{
			this.Hit();
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Trigger" && LevelChangeContract.running)
		{
			this.Hit();
		}
	}

	public virtual void FixedUpdate()
	{
		float h = CharacterControler2D.h;
		// h at or above 0.1 faces right and h at or below -0.1 faces left. Values in between keep
		// the last facing, so h = 0.05 changes neither flag.
		if (!(h < 0.1f))
		{
			this.right = true;
			this.left = false;
		}
		if (!(h > -0.1f))
		{
			this.right = false;
			this.left = true;
		}
		// While contract is false, a new Grown coroutine starts on each fixed step.
		if (!LevelChangeContract.contract)
		{
			this.StartCoroutine_Auto(this.Grown());
		}
		// twin must be true here, and Deploy sets it false, so shrinking waits until twin is set
		// true again.
		if (LevelChangeContract.readyToShrink && LevelChangeContract.twin && !LevelChangeContract.contract)
		{
			base.animation.Play("Activate");
			this.StartCoroutine_Auto(this.Active());
		}
	}

	public virtual IEnumerator Deploy()
	{
		if (LevelChangeContract.readyToGrow)
		{
			// This is cleared before the wait, so OnTriggerStay calls during the 0.1 s pass
			// neither its own check nor this one.
			LevelChangeContract.readyToGrow = false;
			base.audio.clip = this.activateAudio;
			base.audio.Play();
			base.animation.Play("ActivateContracted");
			yield return new WaitForSeconds(0.1f);
			LevelChange.twin = true;
			LevelChangeContract.twin = false;
			this.StartCoroutine_Auto(this.Grown());
		}
	}

	public virtual IEnumerator Grown()
	{
		if (!LevelChangeContract.readyToShrink)
		{
			base.animation.PlayQueued("Idle", QueueMode.CompleteOthers);
		}
		LevelChangeContract.running = true;
		LevelChangeContract.readyToShrink = true;
		LevelChangeContract.contract = false;
		yield return new WaitForSeconds(2);
		// inside is true from 2 s to 6 s after this coroutine starts. In that window OnTriggerStay
		// calls Hit.
		this.inside = true;
		yield return new WaitForSeconds(4);
		this.inside = false;
	}

	public virtual IEnumerator Active()
	{
		base.animation.PlayQueued("Active", QueueMode.CompleteOthers);
		LevelChangeContract.readyToShrink = false;
		yield return new WaitForSeconds(1.5f);
		// After 1.5 s this restores the contracted flags that Start sets when contract is true.
		LevelChangeContract.running = false;
		LevelChangeContract.contract = true;
		LevelChange.twin = false;
		LevelChangeContract.readyToGrow = true;
	}

	public virtual void Hit()
	{
		// Right facing sets hitLeft and left facing sets hitRight. The constructor makes right
		// true, so before any input a hit sets hitLeft.
		if (this.right)
		{
			CharacterControler2D.hitLeft = true;
		}
		if (this.left)
		{
			CharacterControler2D.hitRight = true;
		}
	}

	public static bool running;

	public static bool contract;

	public static bool twin;

	public static bool readyToShrink;

	public static bool readyToGrow = true;

	private bool right;

	private bool left;

	private bool inside;

	public AudioClip activateAudio;
}
