/*
 * Lets the player ride a rocket plant. The action input inside the trigger runs Deploy, which
 * opens the plant and sets running and wasInside. A jump near jumperPoint while moving right then
 * starts Flying, which shrinks the player to 0.8 scale, moves the plant to the player minus pos,
 * parents it there and takes control for 0.2 s. When the character dies or
 * FlyingPlantFly.endFlying is set, Terminate restores the scale, spawns an explosion and destroys
 * the plant.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class RocketPlant : MonoBehaviour
{
	public RocketPlant()
	{
		this.jumperRadius = 0.4f;
		this.jumperPoint = new Vector3(1f, 0.55f, -0.97f);
		this.pos = new Vector3(0.8f, 0.4f, 0f);
	}

	public virtual void Awake()
	{
		this.myTransform = base.transform;
	}

	public virtual IEnumerator Start()
	{
		base.animation.Play("Idle");
		yield return new WaitForSeconds(0.5f);
		// The player is looked up 0.5 s after Start. jumper stays null until then, and FixedUpdate
		// reads it only after wasInside or running is set.
		this.jumper = GameObject.FindWithTag("Player").transform;
	}

	public virtual void FixedUpdate()
	{
		if (CharacterControler2D.isControllable)
		{
			// h is only refreshed while the player is controllable, so during Flying's 0.2 s it
			// keeps its last value.
			this.h = CharacterControler2D.h;
		}
		Vector3 worldJumpPoint = this.myTransform.transform.TransformPoint(this.jumperPoint);
		// The jump must land strictly within jumperRadius of jumperPoint. A distance of 0.3 passes
		// with the default radius of 0.4. h must be at least 0.01, so a player standing still or
		// moving left does not launch.
		if (this.wasInside && CharacterControler2D.isJumping && !(Vector3.Distance(worldJumpPoint, this.jumper.transform.position) >= this.jumperRadius) && !(this.h < 0.01f))
		{
			this.StartCoroutine_Auto(this.Flying());
		}
		// Only the plant that the player opened ends, as the sea rocket plant does.
		if ((CharacterControler2D.die || FlyingPlantFly.endFlying) && this.running)
		{
			this.Terminate();
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Trigger" && CharacterControler2D.action && !this.running)
		{
			this.Deploy();
		}
	}

	public virtual void Deploy()
	{
		base.audio.clip = this.openingAudio;
		base.audio.Play();
		base.animation.CrossFade("Activate", 0.1f);
		base.animation.PlayQueued("IdleActive", QueueMode.CompleteOthers);
		this.running = true;
		this.wasInside = true;
	}

	public virtual IEnumerator Flying()
	{
		CharacterControler2D.isControllable = false;
		CharacterControler2D.rocket = true;
		this.jumper.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		FlyingPlantFly.endFlying = false;
		base.animation.CrossFade("Flying", 2f);
		// With the default pos, the plant sits 0.8 units left of and 0.4 units below the player,
		// then follows as a child.
		this.myTransform.transform.position = this.jumper.transform.position - this.pos;
		this.myTransform.transform.parent = this.jumper.transform;
		yield return new WaitForSeconds(0.2f);
		CharacterControler2D.isControllable = true;
	}

	public virtual void Terminate()
	{
		this.jumper.transform.localScale = new Vector3(1f, 1f, 1f);
		this.running = false;
		this.wasInside = false;
		CharacterControler2D.rocket = false;
		// The explosion spawns 0.8 units above the player, using the player's rotation.
		this.explosion = (GameObject)UnityEngine.Object.Instantiate(this.ExploPrefab, this.jumper.transform.position + new Vector3(0f, 0.8f, 0f), this.jumper.transform.rotation);
		FlyingPlantFly.endFlying = false;
		// The scale is reset before the plant is destroyed, because the plant is the player's
		// child at this point.
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(base.transform.TransformPoint(this.jumperPoint), this.jumperRadius);
	}

	private bool running;

	public AudioClip openingAudio;

	public float jumperRadius;

	public Vector3 jumperPoint;

	private Transform myTransform;

	private Transform jumper;

	private bool wasInside;

	public Vector3 pos;

	public GameObject ExploPrefab;

	private GameObject explosion;

	private float h;
}
