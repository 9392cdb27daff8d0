/*
 * Moves the player through a CharacterController and publishes its state as static flags plus the
 * h and v axes that the animation script and other objects read and set. Update checks ground
 * contact, turns the model and sets moveDirection from the previous frame's axes, then starts
 * Buttons, which reads tilt, joystick, keyboard and touch input into h and v and launches jump,
 * water and wind actions. Velocity is moveDirection times PlayerSpeed plus verticalSpeed, and
 * ApplyGravity lowers verticalSpeed after that vector is built, so gravity shows on the next
 * frame. FixedUpdate resizes the collider for crouching, picks the speed and starts a respawn when
 * die is set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CharacterControler2D : MonoBehaviour
{
	public static bool isControllable = true;

	private float PlayerSpeed = 1.1f;

	public float jumpHeight = 2.5f;

	public static float gravity = 10f;

	public float rotateSpeed = 500f;

	public AudioClip bladeAudio;

	public float reactHitTime = 0.38f;

	private bool fromMenu;

	private GameObject savedPlayerPosition;

	private GameObject savedPlayerPositionIngame;

	public static bool cannon;

	public static bool goodPollen;

	private bool windAttached;

	private Vector3 moveDirection = Vector3.zero;

	public static float verticalSpeed;

	public static bool ramp;

	public static bool flying;

	public static bool rocket;

	public bool canJump = true;

	public static bool isFalling;

	public static bool isGround;

	public static bool crouch;

	public static bool ladder;

	public static bool action;

	public static bool hitRight;

	public static bool hitLeft;

	public static bool slow;

	public static bool platform1;

	public static bool shield;

	public static bool isJumping;

	public static bool dJump;

	public static bool die;

	private GameObject water;

	public GameObject waterObject;

	public static bool waterAction;

	private GameObject wind;

	public GameObject windObject;

	public static bool windAction;

	public static float h;

	public static float v;

	private Transform myTransform;

	private bool bladeActive;

	/// <summary>
	/// Stored "controls" preference; value 4 switches horizontal input to device tilt.
	/// </summary>
	private int controls;

	public AudioClip HitAudio;

	private bool audioOnce;

	private bool respawning;

	private GameObject hitPart;

	public GameObject HitPartObject;

	public virtual void Awake()
	{
		myTransform = transform;
	}

	public virtual void Start()
	{
		controls = PlayerPrefs.GetInt("controls");
		// A stored level status of 4 or more unlocks the wind blade action.
		if (PlayerPrefs.GetInt("levelstatus") >= 4)
		{
			bladeActive = true;
		}
		savedPlayerPosition = GameObject.FindWithTag("savePos");
		savedPlayerPositionIngame = GameObject.FindWithTag("savePosIngame");
		fromMenu = true;
		StartCoroutine(InitialRespawn());
	}

	public virtual void Update()
	{
		CharacterController characterController = (CharacterController)GetComponent(typeof(CharacterController));
		if (characterController.isGrounded)
		{
			// Landing ends any cannon flight and jump, which also stops the animation script's
			// CannonFlight loop.
			Cannon.fire = false;
			isGround = true;
			isJumping = false;
		}
		else
		{
			isGround = false;
		}
		// Runs before Buttons, so facing and moveDirection use the h and v left from the previous
		// frame.
		MovementDirection();
		StartCoroutine(Buttons());
		if (dJump)
		{
			DoubleJump();
		}
		Vector3 vector;
		if (!flying)
		{
			// For example moveDirection (1, 0, 0), PlayerSpeed 1.1 and verticalSpeed -1 give (1.1,
			// -1, 0) per second before the deltaTime scaling.
			vector = moveDirection * PlayerSpeed + new Vector3(0f, verticalSpeed, 0f);
		}
		else
		{
			// While flying, verticalSpeed is ignored and the player sinks at a fixed 0.3 units per
			// second.
			vector = moveDirection * PlayerSpeed + new Vector3(0f, -0.3f, 0f);
		}
		ApplyGravity();
		vector *= Time.deltaTime;
		characterController.Move(vector);
		if (hitRight || hitLeft)
		{
			StartCoroutine(Impact());
		}
	}

	public virtual void FixedUpdate()
	{
		CrouchState();
		// Crouching, slow ground and platform1 all halve speed to 0.5; the ladder gives 0.7;
		// otherwise 1.1.
		if (crouch || slow || platform1)
		{
			PlayerSpeed = 0.5f;
		}
		else if (ladder)
		{
			PlayerSpeed = 0.7f;
		}
		else
		{
			PlayerSpeed = 1.1f;
		}
		if (die && !respawning)
		{
			StartCoroutine(RRespawn());
		}
	}

	public virtual void MovementDirection()
	{
		if (isControllable && !cannon && !ladder && !flying && !rocket)
		{
			// Inputs inside ±0.1 leave the facing as it was; left mirrors the model with scale x =
			// -1 and a -80° yaw, right restores scale and a 90° yaw.
			if (!(h > -0.1f))
			{
				myTransform.transform.localScale = new Vector3(-1f, 1f, 1f);
				myTransform.transform.rotation = Quaternion.AngleAxis(-80f, Vector3.up);
			}
			if (!(h < 0.1f))
			{
				myTransform.transform.localScale = new Vector3(1f, 1f, 1f);
				myTransform.transform.rotation = Quaternion.AngleAxis(90f, Vector3.up);
			}
		}
		if (!ladder && !flying)
		{
			moveDirection = new Vector3(h, 0f, 0f);
		}
		if (ladder && !flying)
		{
			moveDirection = new Vector3(h, v, 0f);
		}
		// Ordered after the ladder and ground cases but before flying and rocket, which still set
		// their own direction while control is off.
		if (!isControllable)
		{
			moveDirection = new Vector3(0f, 0f, 0f);
		}
		if (flying)
		{
			moveDirection = new Vector3(Input.acceleration.y * -1.7f, 0f, 0f);
		}
		if (rocket)
		{
			// The rocket always drifts forward: h = -1 gives 0.3, h = 0 gives 0.8, h = 1 gives 1.3
			// on x.
			moveDirection = new Vector3(h * 0.5f + 0.8f, v * 0.9f, 0f);
			// Tests the quaternion's z component, not an angle; inside ±0.12 vertical input
			// pitches the model by v × -0.9° per frame, otherwise it eases 4% per frame back
			// toward the 90° yaw.
			if (!(myTransform.transform.rotation.z > 0.12f) && !(myTransform.transform.rotation.z < -0.12f) && v != 0f)
			{
				myTransform.transform.Rotate(Vector3.right * v * -0.9f);
			}
			else
			{
				myTransform.transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.AngleAxis(90f, Vector3.up), 0.04f);
			}
			verticalSpeed = 0;
		}
		// Walking on the ground keeps a steady -1 downward speed, replacing the value gravity has
		// been accumulating.
		if (isGround && !ladder && (h >= 0.1f || !(h > -0.1f)))
		{
			verticalSpeed = -1;
		}
	}

	public virtual void DoubleJump()
	{
		// Called every frame while dJump holds, so the vertical speed is reset to 3.2 with the
		// default jumpHeight each frame before gravity is applied.
		verticalSpeed = jumpHeight + 0.7f;
	}

	public virtual void ApplyGravity()
	{
		if (!ladder)
		{
			verticalSpeed = verticalSpeed - gravity * Time.deltaTime;
		}
		// From a default jump of 2.5 with gravity 10, speed reaches -0.4 after about 0.29 s, and
		// falling is reported from then on.
		if (!isGround && !(verticalSpeed > -0.4f) && !ladder && !ramp && !cannon && !rocket)
		{
			isFalling = true;
		}
		else
		{
			isFalling = false;
		}
	}

	public virtual IEnumerator Buttons()
	{
		if (controls == 4 || rocket)
		{
			// Tilt of acceleration.y × -3 at 0.43 or more steers right and at -0.43 or less steers
			// left; y of -0.2 gives 0.6, so h = 1.
			if (!(Input.acceleration.y * -3 < 0.43f))
			{
				h = 1;
			}
			else if (!(Input.acceleration.y * -3 > -0.43f))
			{
				h = -1;
			}
			else
			{
				h = 0;
			}
			if (rocket)
			{
				// In the rocket, acceleration.x of -0.55 or more climbs, -0.7 or less dives, and
				// the band between holds level.
				if (!(Input.acceleration.x < -0.55f))
				{
					Joystick.movementY = 1;
				}
				else if (!(Input.acceleration.x > -0.7f))
				{
					Joystick.movementY = -1;
				}
				else
				{
					Joystick.movementY = 0;
				}
			}
			v = Joystick.movementY;
		}
		else
		{
			h = Joystick.movementH;
			v = Joystick.movementY;
		}
		// Keyboard axes are added on top, so h and v can reach ±2 when both sources push the same
		// way.
		h += Input.GetAxis("Horizontal");
		v += Input.GetAxis("Vertical");
		if ((Input.GetButton("Jump") || touch1.jump1) && !isJumping && !cannon && !isFalling && !action && isControllable && !Cannon.fire)
		{
			verticalSpeed = jumpHeight;
			yield return new WaitForSeconds(0.03f);
			// isJumping is set only after the 0.03 s wait that follows the jump impulse.
			isJumping = true;
		}
		if (touch2.fire1 && isGround && !action && isControllable)
		{
			// The water action takes over for roughly 1.1 s in total; control is returned only if
			// neither cannon nor pollen has started meanwhile, and clearing waterAction permits
			// the next spawn.
			yield return new WaitForSeconds(0.05f);
			verticalSpeed = -1;
			if (!cannon && !goodPollen)
			{
				action = true;
				yield return new WaitForSeconds(0.05f);
				Water();
			}
			yield return new WaitForSeconds(0.05f);
			isControllable = false;
			yield return new WaitForSeconds(0.9f);
			action = false;
			if (!cannon && !goodPollen)
			{
				isControllable = true;
			}
			waterAction = false;
		}
		if (touch2.fire2 && !windAction && isControllable && bladeActive)
		{
			// Wind sets windAction before its first wait, which blocks new wind starts until this
			// coroutine clears the flag after 1 s.
			StartCoroutine(Wind());
			yield return new WaitForSeconds(1f);
			windAction = false;
		}
	}

	public virtual void Water()
	{
		if (!waterAction && !cannon && !goodPollen && isControllable)
		{
			water = (GameObject)UnityEngine.Object.Instantiate(waterObject, myTransform.transform.position, myTransform.transform.rotation);
			waterAction = true;
			// The spawned water object is destroyed 1.3 s after it appears.
			UnityEngine.Object.Destroy(water, 1.3f);
		}
	}

	public virtual IEnumerator Wind()
	{
		if (!windAction && !cannon && !goodPollen && isControllable)
		{
			windAction = true;
			audio.volume = 0.3f;
			audio.clip = bladeAudio;
			audio.Play();
			yield return new WaitForSeconds(0.2f);
			// windAttached prevents a second wind object from being spawned while one is still
			// attached to the player.
			if (!windAttached)
			{
				windAttached = true;
				wind = (GameObject)UnityEngine.Object.Instantiate(windObject, myTransform.transform.position, myTransform.transform.rotation);
			}
			wind.transform.parent = myTransform.transform;
			yield return new WaitForSeconds(0.5f);
			windAttached = false;
			wind.transform.parent = null;
			UnityEngine.Object.Destroy(wind, 1.5f);
		}
	}

	public virtual IEnumerator Impact()
	{
		// audioOnce keeps the hit sound and particles to one burst per 1.5 s while Update keeps
		// starting Impact each frame the hit flags hold.
		if (!audioOnce)
		{
			audioOnce = true;
			animation.Stop();
			audio.volume = 0.22f;
			audio.clip = HitAudio;
			audio.Play();
			hitPart = (GameObject)UnityEngine.Object.Instantiate(HitPartObject, myTransform.transform.position + new Vector3(0f, 0.4f, 0f), myTransform.transform.rotation);
			hitPart.transform.parent = myTransform.transform;
			UnityEngine.Object.Destroy(hitPart, 1.5f);
			yield return new WaitForSeconds(1.5f);
			audioOnce = false;
		}
		if (!rocket)
		{
			animation.CrossFade("JumpBack", 0.1f);
		}
		if (hitRight)
		{
			isControllable = false;
			// A forced hit pushes the opposite way and holds for an extra reactHitTime before
			// clearing its force flag; the nudge is one frame's worth of 1 unit per second.
			if (ForceHitRight.forceHitRight)
			{
				myTransform.transform.position = myTransform.transform.position + new Vector3(-1f, 0.2f, 0f) * Time.deltaTime;
				yield return new WaitForSeconds(reactHitTime);
				ForceHitRight.forceHitRight = false;
			}
			else
			{
				myTransform.transform.position = myTransform.transform.position + new Vector3(1f, 0.2f, 0f) * Time.deltaTime;
			}
			verticalSpeed = -1;
			yield return new WaitForSeconds(reactHitTime);
			// Control returns after reactHitTime, 0.38 s by default, and only then is the hit flag
			// cleared.
			isControllable = true;
			hitRight = false;
		}
		if (hitLeft)
		{
			isControllable = false;
			if (ForceHitLeft.forceHitLeft)
			{
				myTransform.transform.position = myTransform.transform.position + new Vector3(1f, 0.2f, 0f) * Time.deltaTime;
				yield return new WaitForSeconds(reactHitTime);
				ForceHitLeft.forceHitLeft = false;
			}
			else
			{
				myTransform.transform.position = myTransform.transform.position + new Vector3(-1f, 0.2f, 0f) * Time.deltaTime;
			}
			verticalSpeed = -1;
			yield return new WaitForSeconds(reactHitTime);
			isControllable = true;
			hitLeft = false;
		}
	}

	public virtual void CrouchState()
	{
		CharacterController characterController = (CharacterController)GetComponent(typeof(CharacterController));
		if (isGround && !(v > -0.1f) && !isJumping && !action)
		{
			// Each center y is half its height (0.38 to 0.19, 0.53 to 0.275), so the capsule's
			// bottom stays at the feet when it shrinks.
			characterController.height = 0.38f;
			characterController.center = new Vector3(-0.02f, 0.19f, 0f);
			crouch = true;
		}
		else
		{
			characterController.height = 0.53f;
			characterController.center = new Vector3(-0.02f, 0.275f, 0f);
			crouch = false;
		}
	}

	public virtual IEnumerator RRespawn()
	{
		// respawning stops FixedUpdate from starting another respawn while this one waits.
		respawning = true;
		isControllable = false;
		ladder = false;
		slow = false;
		yield return new WaitForSeconds(1f);
		// fromMenu stays true for about 2.1 s after Start, so a death in that window returns to
		// the savePos marker instead of savePosIngame.
		if (!fromMenu)
		{
			myTransform.transform.position = savedPlayerPositionIngame.transform.position + new Vector3(0f, 0f, 0f);
		}
		else
		{
			myTransform.transform.position = savedPlayerPosition.transform.position + new Vector3(0f, 0f, 0f);
		}
		shield = false;
		flying = false;
		rocket = false;
		isJumping = false;
		dJump = false;
		action = false;
		IntroGame.Intro = false;
		isControllable = true;
		die = false;
		respawning = false;
	}

	public virtual IEnumerator InitialRespawn()
	{
		// The short delay comes before moving to the savePos marker; the player is then unparented
		// and gravity and state flags are reset to their starting values.
		yield return new WaitForSeconds(0.1f);
		myTransform.transform.position = savedPlayerPosition.transform.position + new Vector3(0f, 0f, 0f);
		transform.parent = null;
		gravity = 10;
		ladder = false;
		flying = false;
		slow = false;
		shield = false;
		rocket = false;
		isJumping = false;
		dJump = false;
		action = false;
		isControllable = true;
		yield return new WaitForSeconds(2);
		fromMenu = false;
	}
}
