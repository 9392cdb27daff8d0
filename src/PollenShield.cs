/*
 * Gives the player a shield for timer seconds after the player's Trigger enters. The first time,
 * it also shows infoPanel for 4 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class PollenShield : MonoBehaviour
{
	public PollenShield()
	{
		this.timer = 15;
	}

	public virtual void Start()
	{
		base.animation.wrapMode = WrapMode.Loop;
		base.animation.Play("Idle");
	}

	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Trigger")
		{
			CharacterControler2D.shield = true;
			// When info is set, the 5 s wait comes before the timer wait. With the default timer
			// of 15, the shield then lasts 20 s.
			if (this.info)
			{
				this.info = false;
				this.hitHelp = UnityEngine.Object.Instantiate(this.infoPanel, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
				UnityEngine.Object.Destroy(this.hitHelp, 4);
				yield return new WaitForSeconds(5);
				this.info = true;
			}
			yield return new WaitForSeconds(this.timer);
			CharacterControler2D.shield = false;
		}
	}

	public int timer;

	public bool info;

	public GameObject infoPanel;

	private GameObject hitHelp;
}
