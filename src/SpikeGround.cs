/*
 * Raises and lowers spikes in a loop and hurts the player while they are up. The pair isNormal and
 * running selects the phase: when isNormal is true and running is false, Action waits 2 s and
 * raises the spikes. When isNormal is false and running is true, Wait lowers them after 1 s and
 * one frame. A Blade freezes the spikes for 4 s, which tints them, pauses the loop and disables
 * hits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class SpikeGround : MonoBehaviour
{
	public SpikeGround()
	{
		this.isNormal = true;
		this.right = true;
		this.hitRadius = 0.58f;
		this.hitPoint = new Vector3(0.02f, 0.67f, -1f);
	}

	public virtual void Start()
	{
		base.animation.Play("idle");
		this.Annie = GameObject.FindWithTag("Player").transform;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Blade")
		{
			this.StartCoroutine_Auto(this.FreezeTime());
		}
	}

	public virtual IEnumerator FreezeTime()
	{
		base.animation.PlayQueued("idle", QueueMode.CompleteOthers);
		Renderer childRenderer = base.gameObject.GetComponentInChildren(typeof(Renderer)) as Renderer;
		childRenderer.material.SetColor("_Color", new Color(0.3f, 0.3f, 0.7f, 1f));
		this.freeze = true;
		yield return new WaitForSeconds(4);
		childRenderer.material.SetColor("_Color", new Color(1f, 1f, 1f, 1f));
		this.freeze = false;
	}

	public virtual void FixedUpdate()
	{
		// Facing comes from Joystick.movementH, with thresholds at plus and minus 0.1. Values in
		// between keep the last facing.
		float h = Joystick.movementH;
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
		if (this.isNormal && !this.running && !this.freeze)
		{
			this.StartCoroutine_Auto(this.Action());
		}
		if (!this.isNormal && this.running && !this.freeze)
		{
			this.StartCoroutine_Auto(this.Wait());
		}
		Vector3 worldHitPoint = base.transform.TransformPoint(this.hitPoint);
		// A hit counts strictly inside hitRadius of hitPoint while running. A distance of 0.5 hits
		// with the default radius of 0.58.
		if (!(Vector3.Distance(worldHitPoint, this.Annie.transform.position) >= this.hitRadius) && this.running)
		{
			this.Hit();
		}
	}

	public virtual IEnumerator Action()
	{
		if (!this.running && !this.freeze)
		{
			// This is cleared before the wait, so FixedUpdate starts no second Action in the
			// meantime.
			this.isNormal = false;
			yield return new WaitForSeconds(2);
			// If a freeze starts during the wait, the animation is skipped but running still
			// becomes true. Wait then holds off until the freeze ends.
			if (!this.freeze)
			{
				base.animation.Play("Action");
			}
			this.running = true;
		}
	}

	public virtual IEnumerator Wait()
	{
		if (this.running && !this.freeze)
		{
			// isNormal is set before the wait, so FixedUpdate starts no second Wait meanwhile.
			this.isNormal = true;
			yield return new WaitForSeconds(1);
			yield return null;
			base.animation.PlayQueued("idle", QueueMode.CompleteOthers);
			this.running = false;
		}
	}

	public virtual void Hit()
	{
		// While frozen, neither push direction is set.
		if (this.right && !this.freeze)
		{
			CharacterControler2D.hitLeft = true;
		}
		if (this.left && !this.freeze)
		{
			CharacterControler2D.hitRight = true;
		}
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(base.transform.TransformPoint(this.hitPoint), this.hitRadius);
	}

	private bool running;

	private bool isNormal;

	private bool right;

	private bool left;

	public float hitRadius;

	public Vector3 hitPoint;

	private Transform Annie;

	private bool freeze;
}
