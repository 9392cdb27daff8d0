/*
 * Bounces a falling player up by setting verticalSpeed to 4.3 when the Trigger enters. Hit plays
 * Recover and after 0.3 s returns to Idle. NotTwo then keeps stopAction set for another 0.4 s, so
 * the pad cannot fire again for about 0.7 s in total.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class SingleJumpVer2 : MonoBehaviour
{
	public SingleJumpVer2()
	{
	}

	public virtual void Start()
	{
		base.animation.Play("Idle");
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Trigger" && !this.SJrunning && CharacterControler2D.isFalling)
		{
			this.StartCoroutine_Auto(this.Hit());
		}
	}

	public virtual IEnumerator Hit()
	{
		// stopAction stays true through both waits and is cleared only by NotTwo.
		if (!this.stopAction)
		{
			this.stopAction = true;
			base.animation.Play("Recover");
			this.SJrunning = true;
			CharacterControler2D.verticalSpeed = 4.3f;
			base.audio.clip = this.jumpingAudio;
			base.audio.Play();
			yield return new WaitForSeconds(0.3f);
			this.stopAction = true;
			base.animation.PlayQueued("Idle", QueueMode.CompleteOthers);
			this.SJrunning = false;
			this.StartCoroutine_Auto(this.NotTwo());
		}
	}

	public virtual IEnumerator NotTwo()
	{
		yield return new WaitForSeconds(0.4f);
		this.stopAction = false;
	}

	private bool SJrunning;

	private bool stopAction;

	public AudioClip jumpingAudio;
}
