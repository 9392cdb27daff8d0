/*
 * Fires a bulletPlant instance in a repeating cycle unless the plant is frozen. A Blade freezes it
 * for 4 s: it slows Idle to 0.1 speed and tints the child renderer blue. Update tracks the
 * joystick facing. When bullet.bulletHit is set, Hit pushes the character opposite to that facing
 * and clears the flag after 0.1 s.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class PollenShooter : MonoBehaviour
{
	public PollenShooter()
	{
		this.bulletPoint = new Vector3(0f, 0f, 0f);
		this.rad = 0.2f;
		this.timer = 1.5f;
		this.right = true;
	}

	public virtual void Start()
	{
		base.animation.Play("Idle");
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
		// Assumes a child Renderer exists. The tint is set through material, and the same material
		// is restored to white 4 s later.
		base.animation["Idle"].speed = 0.1f;
		Renderer childRenderer = base.gameObject.GetComponentInChildren(typeof(Renderer)) as Renderer;
		childRenderer.material.SetColor("_Color", new Color(0.3f, 0.3f, 0.7f, 1f));
		this.freeze = true;
		yield return new WaitForSeconds(4);
		base.animation["Idle"].speed = 1f;
		childRenderer.material.SetColor("_Color", new Color(1f, 1f, 1f, 1f));
		this.freeze = false;
	}

	public virtual void Update()
	{
		// freeze only stops new cycles from starting. A Shoot that is already running finishes.
		if (!this.running && !this.freeze)
		{
			this.StartCoroutine_Auto(this.Shoot());
		}
		float h = CharacterControler2D.h;
		if (!(h < 0.1f))
		{
			this.right = true;
		}
		if (!(h > -0.1f))
		{
			this.right = false;
		}
		// Hit starts on each frame while bulletHit stays true, up to its 0.1 s reset.
		if (bullet.bulletHit)
		{
			this.StartCoroutine_Auto(this.Hit());
		}
	}

	public virtual IEnumerator Shoot()
	{
		this.running = true;
		base.animation.Play("Activate");
		yield return new WaitForSeconds(0.5f);
		// The loop body runs once, so each cycle fires one bullet from bulletPoint converted to
		// world space.
		for (int i = 0; i < 1; i++)
		{
			base.audio.clip = this.shootingAudio;
			base.audio.Play();
			this.ibullet = (Transform)UnityEngine.Object.Instantiate(this.bulletPlant, base.transform.TransformPoint(this.bulletPoint), Quaternion.identity);
		}
		yield return new WaitForSeconds(0.3f);
		base.animation.PlayQueued("Idle", QueueMode.CompleteOthers);
		// With the defaults, one cycle takes 0.5 + 0.3 + 1.5 = 2.3 s before running is cleared.
		yield return new WaitForSeconds(this.timer);
		this.running = false;
	}

	public virtual IEnumerator Hit()
	{
		if (this.right)
		{
			CharacterControler2D.hitLeft = true;
			yield return new WaitForSeconds(0.1f);
			bullet.bulletHit = false;
		}
		if (!this.right)
		{
			CharacterControler2D.hitRight = true;
			yield return new WaitForSeconds(0.1f);
			bullet.bulletHit = false;
		}
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		// Draws the spawn point and rad in the editor only.
		Gizmos.DrawWireSphere(base.transform.TransformPoint(this.bulletPoint), this.rad);
	}

	public Vector3 bulletPoint;

	public float rad;

	public Transform bulletPlant;

	public float timer;

	private bool running;

	private bool right;

	private Transform ibullet;

	public AudioClip shootingAudio;

	private bool freeze;
}
