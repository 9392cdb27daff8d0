/*
 * Plays an activation sound and animation the first time anything enters the trigger, and disables
 * itself while off screen.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckPoint : MonoBehaviour
{
	public AudioClip openingAudio;

	private bool oneTime;

	public CheckPoint()
	{
		oneTime = true;
	}

	public virtual void OnBecameVisible()
	{
		enabled = true;
	}

	public virtual void OnBecameInvisible()
	{
		enabled = false;
	}

	public virtual void OnTriggerEnter()
	{
		// The parameterless handler reacts to any collider; oneTime limits it to one play.
		if (oneTime)
		{
			audio.clip = openingAudio;
			audio.Play();
			animation.Play("Activate");
			oneTime = false;
		}
	}

	public virtual void Main()
	{
	}
}
