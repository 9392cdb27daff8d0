/*
 * On-screen touch button that rides with the camera. Each touch is raycast from the camera: a tap
 * on this object runs Fire, which sets touch2 fire flags and Joystick.touching for a short time. A
 * horizontal swipe, once the blade is unlocked, runs Switch to change buttonSelect, which decides
 * what Fire sends. It also plays a ding when buttonHelp.wp is set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class buttonAction : MonoBehaviour
{
	public GameObject actionObject;

	public LayerMask mask;

	public int swipeT;

	private bool introOver;

	private int buttonSelect;

	private bool redGem;

	private bool bladeActive;

	private int controls;

	private GameObject myCamera;

	private bool wait;

	private Camera cam;

	public buttonAction()
	{
		// -1 selects every layer; swipeT is the swipe threshold in pixels per touch move.
		mask = -1;
		swipeT = 25;
		buttonSelect = 1;
	}

	public virtual void Awake()
	{
		useGUILayout = false;
	}

	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("Intro") >= 1)
		{
			// Intro of 1 or more shows the button at once; otherwise Intro hides it until the flag
			// is set.
			renderer.enabled = true;
			introOver = true;
		}
		if (PlayerPrefs.GetInt("level") >= 4)
		{
			bladeActive = true;
		}
		myCamera = GameObject.FindWithTag("MyCamera");
		cam = myCamera.GetComponent(typeof(Camera)) as Camera;
		// Parenting to the camera keeps the button fixed on screen, 1.5 units toward negative z.
		transform.parent = myCamera.transform;
		Vector3 position = transform.position;
		position.z = -1.5f;
		transform.position = position;
	}

	public virtual void Update()
	{
		Touch[] touches = Input.touches;
		int index = 0;
		for (int num = touches.Length; index < num; index++)
		{
			Ray ray = cam.ScreenPointToRay(touches[index].position);
			RaycastHit hitInfo = default(RaycastHit);
			if (Physics.Raycast(ray, out hitInfo, 100, mask.value))
			{
				if (touches[index].phase == TouchPhase.Began && hitInfo.collider.gameObject == gameObject)
				{
					StartCoroutine(Fire());
				}
				// Swipes only need the ray to hit something in mask, not this button.
				if (touches[index].phase == TouchPhase.Moved && bladeActive)
				{
					// Only moves of at least swipeT pixels count: deltaPosition.x of 30 or -30
					// switches, 10 goes on to the next touch.
					if (!(touches[index].deltaPosition.x >= swipeT))
					{
						if (!(touches[index].deltaPosition.x <= 0 - swipeT))
						{
							continue;
						}
					}
					// wait blocks further switches for the 0.3 seconds Switch holds it.
					if (bladeActive && !wait)
					{
						StartCoroutine(Switch());
					}
				}
			}
		}
		// With no fingers down both fire flags are cleared, whatever Fire set.
		if (Input.touchCount <= 0)
		{
			touch2.fire1 = false;
			touch2.fire2 = false;
		}
	}

	public virtual void FixedUpdate()
	{
		// Intro is started every physics step until introOver becomes true.
		if (!introOver)
		{
			StartCoroutine(Intro());
		}
		// The hint ding plays only in mode 1 or 3, and clearing wp makes it play once.
		if (buttonHelp.wp && (buttonSelect == 1 || buttonSelect >= 3))
		{
			ButtonHelp();
		}
	}

	public virtual IEnumerator Intro()
	{
		if (PlayerPrefs.GetInt("Intro") == 0)
		{
			renderer.enabled = false;
		}
		if (PlayerPrefs.GetInt("Intro") >= 1)
		{
			introOver = true;
			// Shows the button 2 seconds after Intro becomes 1 or more.
			yield return new WaitForSeconds(2);
			renderer.enabled = true;
		}
	}

	public virtual IEnumerator Switch()
	{
		wait = true;
		// buttonSelect goes 1, 2, 3 and back to 2. 3 acts like 1, and Fire resets it to 1.
		buttonSelect = buttonSelect + 1;
		if (buttonSelect > 3)
		{
			buttonSelect = 2;
		}
		// While wp is set, mode 3 plays no Blue animation.
		if (buttonSelect == 1 || (buttonSelect >= 3 && !buttonHelp.wp))
		{
			animation.Play("Blue");
		}
		if (buttonSelect == 2 && bladeActive)
		{
			animation.Play("Red");
		}
		yield return new WaitForSeconds(0.3f);
		wait = false;
	}

	public virtual void ButtonHelp()
	{
		animation.Play("ding");
		buttonHelp.wp = false;
	}

	public virtual IEnumerator Fire()
	{
		if (buttonSelect == 1 || buttonSelect >= 3)
		{
			animation.Play("push");
			// Resetting to 1 here means the mode 2 branch below can't run in the same call.
			buttonSelect = 1;
			touch2.fire1 = true;
			Joystick.touching = true;
			// fire1 is held for 0.8 seconds; the mode 2 fire2 pulse lasts only 0.1 seconds.
			yield return new WaitForSeconds(0.8f);
			touch2.fire1 = false;
			Joystick.touching = false;
		}
		if (buttonSelect == 2 && bladeActive)
		{
			touch2.fire2 = true;
			Joystick.touching = true;
			yield return new WaitForSeconds(0.1f);
			touch2.fire2 = false;
			Joystick.touching = false;
		}
	}

	public virtual void Main()
	{
	}
}
