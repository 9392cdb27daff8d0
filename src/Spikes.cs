/*
 * Pushes the player away from the joystick facing whenever the Trigger enters or stays. The first
 * hit also shows infoPanel, and another panel can appear only after 8 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Spikes : MonoBehaviour
{
	public Spikes()
	{
		this.right1 = true;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Trigger")
		{
			this.StartCoroutine_Auto(this.Hit());
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Trigger")
		{
			this.StartCoroutine_Auto(this.Hit());
		}
	}

	public virtual void Update()
	{
		float h = Joystick.movementH;
		// Facing flips at plus and minus 0.01. Values in between keep the last facing.
		if (!(h < 0.01f))
		{
			this.right1 = true;
		}
		if (!(h > -0.01f))
		{
			this.right1 = false;
		}
	}

	public virtual IEnumerator Hit()
	{
		if (this.right1)
		{
			CharacterControler2D.hitLeft = true;
		}
		if (!this.right1)
		{
			CharacterControler2D.hitRight = true;
		}
		// Hit runs on every stay step, but info stays false for 8 s, so only one panel is created
		// in that time. The panel itself is destroyed after 4 s.
		if (this.info)
		{
			this.info = false;
			this.hitHelp = UnityEngine.Object.Instantiate(this.infoPanel, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
			UnityEngine.Object.Destroy(this.hitHelp, 4);
			yield return new WaitForSeconds(8);
			this.info = true;
		}
	}

	private bool right1;

	public bool info;

	public GameObject infoPanel;

	private GameObject hitHelp;
}
