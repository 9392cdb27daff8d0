/*
 * Slows the player for timer seconds after the Trigger enters and plays StickyAudio. The first
 * time, it also shows infoPanel for 4 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Sticky : MonoBehaviour
{
	public Sticky()
	{
		this.timer = 3f;
	}

	public virtual void Start()
	{
		base.animation.wrapMode = WrapMode.Loop;
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Trigger")
		{
			CharacterControler2D.slow = true;
			// Panel and sound play for the player's Trigger only.
			if (this.info)
			{
				// Info runs as its own coroutine, so the slow timer starts at once.
				this.StartCoroutine_Auto(this.Info());
			}
			base.audio.clip = this.StickyAudio;
			base.audio.Play();
			yield return new WaitForSeconds(this.timer);
			// Each entry runs its own timer. An earlier entry's coroutine can clear slow before a
			// later entry's 3 s have passed.
			CharacterControler2D.slow = false;
		}
	}

	public virtual IEnumerator Info()
	{
		this.info = false;
		this.hitHelp = UnityEngine.Object.Instantiate(this.infoPanel, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
		UnityEngine.Object.Destroy(this.hitHelp, 4);
		yield return new WaitForSeconds(4);
		this.info = true;
	}

	public float timer;

	public AudioClip StickyAudio;

	public bool info;

	public GameObject infoPanel;

	private GameObject hitHelp;
}
