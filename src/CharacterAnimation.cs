/*
 * Drives the character's legacy Animation clips and its step, cannon and ending sounds from static
 * flags and input axes published by CharacterControler2D, Cannon, GoodPollen, CameraController and
 * GemStart. Update copies h and v, reacts to entering and firing the cannon, and runs ground
 * locomotion (Water) and jump/fall logic only when not on a ladder, flying or in a rocket.
 * FixedUpdate handles idle variation, flying, pollen, ladder, level end and rocket clips. Timed
 * parts are coroutines that hold a bool such as onlyOne, soundOnce, walkTime or stopRandom while
 * they wait, so per-frame restarts do not overlap.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CharacterAnimation : MonoBehaviour
{
	private bool isJumping;

	private bool crouch;

	private bool action;

	private bool rockett;

	/// <summary>
	/// False while WalkAudio waits out a step's spacing (0.58 s crouched, 0.32 s otherwise), so
	/// starting WalkAudio every frame still plays at most one step per interval.
	/// </summary>
	private bool walkTime = true;

	public AudioClip walkAudio;

	public AudioClip walkSlowAudio;

	public AudioClip cannonAudio;

	public AudioClip FinalGemAudio;

	public static bool startClimb;

	public static bool startClimbL;

	private bool stopRandom;

	/// <summary>
	/// Idle variant, rerolled by TimerIdle to an integer from -2 to 3: values up to 1 pick Idle, 2
	/// picks IdleA and 3 picks IdleB, so plain Idle comes up four times in six.
	/// </summary>
	private int random = 1;

	private bool endLevel;

	private float h;

	private float v;

	private Animation myAnimation;

	/// <summary>
	/// Start puts this Wind state on layer 1 in Blend mode, limited to the spine and its children,
	/// so it plays over the upper body on top of the base-layer clip.
	/// </summary>
	private AnimationState windBlade;

	public Transform spine;

	private bool once;

	private bool two;

	/// <summary>
	/// Shared by EndLevel and CannonFire; while either is in its wait, the other skips its sound.
	/// </summary>
	private bool soundOnce;

	/// <summary>
	/// Lets AnimStop halt all clips once per airborne stretch; FixedUpdate clears it whenever the
	/// controller reports ground.
	/// </summary>
	private bool animStopOne;

	private bool onlyOne;

	public virtual void Awake()
	{
		myAnimation = animation;
	}

	public virtual void Start()
	{
		windBlade = animation["Wind"];
		windBlade.layer = 1;
		windBlade.blendMode = AnimationBlendMode.Blend;
		windBlade.wrapMode = WrapMode.Loop;
		windBlade.enabled = false;
		windBlade.weight = 1f;
		windBlade.AddMixingTransform(spine);
		animation["Run"].weight = 0.1f;
		animation["Idle"].weight = 0.1f;
	}

	public virtual void Update()
	{
		h = CharacterControler2D.h;
		v = CharacterControler2D.v;
		// action is set only after StartCoroutine, so CannonSeq still sees it false and takes its
		// 1.17 s wait before queuing CannonInside; FixedUpdate clears action once the cannon flag
		// drops.
		if (CharacterControler2D.cannon && !action)
		{
			animation.Play("CannonStart", PlayMode.StopAll);
			StartCoroutine(CannonSeq());
			action = true;
		}
		// Runs every frame while Cannon.fire is true; the controller clears that flag when it
		// touches ground.
		if (Cannon.fire)
		{
			animation.Play("CannonFlight", PlayMode.StopAll);
			StartCoroutine(CannonFire());
		}
		if (!CharacterControler2D.ladder && !CharacterControler2D.flying && !CharacterControler2D.rocket)
		{
			Water();
			Jumping();
		}
		// onlyOne is set synchronously by WindBlade, so later frames of the same wind action do
		// not restart the blade clip.
		if (CharacterControler2D.windAction && !onlyOne)
		{
			StartCoroutine(WindBlade());
		}
	}

	public virtual void FixedUpdate()
	{
		// TimerIdle sets stopRandom before its first wait, so only one copy runs and the idle
		// variant rerolls roughly every 2.5 s.
		if (!stopRandom)
		{
			StartCoroutine(TimerIdle());
		}
		if (!CharacterControler2D.cannon)
		{
			action = false;
		}
		if (CharacterControler2D.flying)
		{
			animation.CrossFade("Flying", 0.8f);
		}
		if (CharacterControler2D.goodPollen)
		{
			GPollen();
		}
		if (CharacterControler2D.ladder)
		{
			Ladder();
		}
		// Restarts EndLevel on every fixed step while either flag stays set.
		if (CameraController.endLevel || GemStart.endLevel)
		{
			StartCoroutine(EndLevel());
		}
		if (CharacterControler2D.isGround)
		{
			animStopOne = false;
		}
		if (CharacterControler2D.rocket && !CharacterControler2D.windAction)
		{
			animation.CrossFade("RocketFly", 0.3f);
		}
	}

	public virtual void Water()
	{
		if (CharacterControler2D.slow || CharacterControler2D.platform1)
		{
			animation["Run"].speed = 0.7f;
		}
		else
		{
			animation["Run"].speed = 1;
		}
		// Locomotion clips are chosen only when none of these airborne, vehicle, ladder or hit
		// states is active.
		bool canMove = !endLevel && !CharacterControler2D.isJumping && !CharacterControler2D.isFalling && !CharacterControler2D.rocket && !CharacterControler2D.ladder && !CharacterControler2D.cannon && !CharacterControler2D.hitRight && !CharacterControler2D.hitLeft;
		if (CharacterControler2D.isControllable)
		{
			if (h != 0f && canMove)
			{
				StartCoroutine(WalkAudio());
				// Magnitudes from 0.1 to 0.85 walk and anything beyond runs: h = 0.5 or -0.3 gives
				// Walk, h = 1 gives Run, and a nonzero h inside ±0.1 also falls to Run.
				if ((!(h > -0.1f) && h >= -0.85f) || (!(h < 0.1f) && !(h > 0.85f)))
				{
					animation.CrossFade("Walk", 0.3f);
				}
				else
				{
					animation.CrossFade("Run", 0.3f);
				}
			}
			if (h == 0f && canMove)
			{
				if (random <= 1)
				{
					animation.CrossFade("Idle", 0.2f);
				}
				if (random == 2)
				{
					animation.CrossFade("IdleA", 0.35f);
				}
				if (random >= 3)
				{
					animation.CrossFade("IdleB", 0.1f);
				}
			}
			// Comes after Walk/Run and Idle, so when v is below -0.1 these crossfades are issued
			// last in the frame.
			if ((h >= 0.1f || !(h > -0.1f)) && !(v > -0.1f) && CharacterControler2D.isGround && !CharacterControler2D.ladder)
			{
				animation.CrossFade("CrouchWalk", 0.2f);
			}
			if (!(v > -0.1f) && !(h > 0.09f) && !(h < -0.09f) && !CharacterControler2D.isJumping && !CharacterControler2D.ladder)
			{
				animation.CrossFade("CrouchIdle", 0.3f);
			}
			if (CharacterControler2D.action && !CharacterControler2D.cannon && !CharacterControler2D.isJumping && !CharacterControler2D.ladder)
			{
				animation.CrossFade("Water", 0.1f);
			}
		}
	}

	public virtual IEnumerator WindBlade()
	{
		onlyOne = true;
		windBlade.normalizedTime = 0.01f;
		windBlade.enabled = true;
		// 1.21 s is how long the blade layer stays enabled before it is switched off again.
		yield return new WaitForSeconds(1.21f);
		windBlade.enabled = false;
		onlyOne = false;
	}

	public virtual void GPollen()
	{
		if (GoodPollen.readyToShake && !GoodPollen.shakeAction && !GoodPollen.shaking)
		{
			animation.CrossFade("GPGrab", 0.2f);
		}
		if (!GoodPollen.shaking && GoodPollen.readyToShake)
		{
			animation.PlayQueued("GPIdle", QueueMode.CompleteOthers);
		}
		if (GoodPollen.shaking)
		{
			animation.Play("GPShake");
		}
		if (!GoodPollen.shakeAction && !GoodPollen.readyToShake)
		{
			animation.Play("GPRecover");
		}
	}

	public virtual void Ladder()
	{
		// With exactly one axis at zero both branches run, Climb being played after the ClimbIdle
		// crossfade.
		if (h == 0f || v == 0f)
		{
			animation.CrossFade("ClimbIdle", 0.2f);
		}
		if (h != 0f || v != 0f)
		{
			myAnimation.Play("Climb");
		}
	}

	public virtual void Jumping()
	{
		if (CharacterControler2D.isJumping && !CharacterControler2D.isGround && !CharacterControler2D.isFalling && !CharacterControler2D.rocket)
		{
			animation.CrossFade("JumpStart", 0.05f);
		}
		if (CharacterControler2D.isFalling && !CharacterControler2D.cannon && !CharacterControler2D.isJumping && !CharacterControler2D.rocket)
		{
			// Stops every clip once when a fall begins so JumpFall starts from a clean state.
			AnimStop();
			animation.CrossFade("JumpFall", 0.1f);
		}
	}

	public virtual IEnumerator EndLevel()
	{
		// Control is taken away for the Ending clip and handed back after 1.4 s, or after 3.9 s on
		// the call that also plays the final gem sound.
		CharacterControler2D.isControllable = false;
		animation.Play("Ending");
		if (!soundOnce)
		{
			soundOnce = true;
			yield return new WaitForSeconds(0.5f);
			audio.volume = 0.4f;
			audio.clip = FinalGemAudio;
			audio.Play();
			yield return new WaitForSeconds(2f);
			soundOnce = false;
		}
		yield return new WaitForSeconds(1.4f);
		CharacterControler2D.isControllable = true;
	}

	public virtual IEnumerator TimerIdle()
	{
		if (!stopRandom)
		{
			// Forces the character back onto z = 0 each time the idle timer rerolls.
			Vector3 position = transform.position;
			position.z = 0f;
			transform.position = position;
			// The integer overload excludes the upper bound, giving -2 through 3.
			random = UnityEngine.Random.Range(-2, 4);
			stopRandom = true;
			yield return new WaitForSeconds(2.5f);
			stopRandom = false;
		}
	}

	public virtual IEnumerator WalkAudio()
	{
		if (h != 0f && CharacterControler2D.isControllable && !CharacterControler2D.isFalling && !CharacterControler2D.isJumping && walkTime)
		{
			if (!(v > -0.1f))
			{
				audio.volume = 0.15f;
				audio.clip = walkSlowAudio;
				audio.Play();
				walkTime = false;
				yield return new WaitForSeconds(0.58f);
				walkTime = true;
			}
			else
			{
				audio.volume = 0.05f;
				audio.clip = walkAudio;
				audio.Play();
				walkTime = false;
				yield return new WaitForSeconds(0.32f);
				walkTime = true;
			}
		}
	}

	public virtual IEnumerator CannonSeq()
	{
		// The Update path reaches here with action still false and waits 1.17 s; the queued
		// CannonInside is skipped if the cannon has already fired.
		if (!action)
		{
			yield return new WaitForSeconds(1.17f);
		}
		CannonLoop();
		action = true;
	}

	public virtual void CannonLoop()
	{
		if (!Cannon.fire)
		{
			animation.PlayQueued("CannonInside", QueueMode.CompleteOthers);
		}
	}

	public virtual IEnumerator CannonFire()
	{
		if (!soundOnce)
		{
			soundOnce = true;
			audio.volume = 0.6f;
			audio.clip = cannonAudio;
			audio.Play();
			yield return new WaitForSeconds(1.4f);
			soundOnce = false;
		}
		// Clearing action lets Update start CannonStart again on a later cannon entry.
		action = false;
	}

	public virtual void AnimStop()
	{
		if (!animStopOne)
		{
			animStopOne = true;
			animation.Stop();
		}
	}
}
