/*
 * Keeps a block1 copy attached to the bone until the player jumps inside the trigger. ReleaseBlock
 * then tags the plant as floating, sets floatingplant.floatActivate and lowers Time.fixedDeltaTime
 * to 0.02. After 0.7 s it swaps the attached copy for a free floating block. After another 6 s it
 * untags that block unless deleteBlock0 was set again, and sets fixedDeltaTime to a value that
 * depends on the device.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class PollenBlockPlant : MonoBehaviour
{
	public PollenBlockPlant()
	{
	}

	public virtual void Start()
	{
		PollenBlockPlant.deleteBlock0 = true;
		base.animation.Play("Idle");
		// solo makes sure block1 is spawned and parented to the bone only once.
		if (!this.solo)
		{
			this.block1P = (GameObject)UnityEngine.Object.Instantiate(this.block1, this.bone.transform.position, this.bone.transform.rotation);
			this.block1P.transform.parent = this.bone.transform;
			this.solo = true;
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Trigger" && !this.PBrunning && CharacterControler2D.isJumping)
		{
			this.StartCoroutine_Auto(this.ReleaseBlock());
		}
	}

	public virtual IEnumerator ReleaseBlock()
	{
		if (!this.PBrunning)
		{
			PollenBlockPlant.deleteBlock0 = false;
			// Nothing in this class resets PBrunning, so each instance releases its block at most
			// once.
			this.PBrunning = true;
			base.gameObject.tag = "floating";
			Time.fixedDeltaTime = 0.02f;
			floatingplant.floatActivate = true;
			yield return new WaitForSeconds(0.7f);
			base.animation.CrossFade("Activate", 0.1f);
			UnityEngine.Object.Destroy(this.block1P);
			this.blockP = (GameObject)UnityEngine.Object.Instantiate(this.block, this.bone.transform.position, this.bone.transform.rotation);
			this.blockP.tag = "floating";
			base.gameObject.tag = "Untagged";
			base.animation.PlayQueued("Idle", QueueMode.CompleteOthers);
			yield return new WaitForSeconds(6);
			// deleteBlock0 is static. If any instance's Start set it true during the 6 s wait, the
			// block keeps its floating tag.
			if (!PollenBlockPlant.deleteBlock0)
			{
				this.blockP.tag = "Untagged";
			}
			// On the iPhone 3G the fixed step becomes 0.17 s, and on every other device it becomes
			// 0.07 s.
			if (iPhoneSettings.generation == iPhoneGeneration.iPhone3G)
			{
				Time.fixedDeltaTime = 0.17f;
			}
			else
			{
				Time.fixedDeltaTime = 0.07f;
			}
		}
	}

	private bool PBrunning;

	public static bool deleteBlock0;

	private GameObject blockP;

	public GameObject block;

	private GameObject block1P;

	public GameObject block1;

	public Transform bone;

	private bool solo;
}
