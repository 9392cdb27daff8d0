using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part of a frame, as Unity's physics and touch screen would give it: the ground under
/// Annie, her trigger touching other colliders, and fingers on the screen.
/// </summary>
public static class Host
{
	static readonly HashSet<Collider> inside = new HashSet<Collider>();

	/// <summary>Height of the ground under Annie.</summary>
	public static float ground;

	/// <summary>Gives Annie's controller the ground, runs one frame, then reports her trigger contacts.</summary>
	public static void Frame()
	{
		GameObject annie = GameObject.FindWithTag("Player");
		var controller = annie ? annie.GetComponent<CharacterController>() : null;
		if (controller)
		{
			controller.ground = ground;
		}
		Engine.Step();
		Contacts();
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Frame();
		}
	}

	public static void Seconds(float seconds)
	{
		Frames((int)System.Math.Round(seconds / Engine.frameTime));
	}

	/// <summary>
	/// OnTriggerEnter, Stay and Exit between the player's "Trigger" sphere and the boxes it
	/// touches; a solid box with a rigidbody also gets OnCollisionEnter when it meets her.
	/// </summary>
	static void Contacts()
	{
		inside.RemoveWhere(c => !c);
		GameObject trigger = GameObject.FindWithTag("Trigger");
		var sphere = trigger ? trigger.GetComponent<SphereCollider>() : null;
		foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
		{
			if (sphere && box.enabled && Overlaps(sphere, box))
			{
				bool entering = inside.Add(box);
				box.gameObject.SendMessage(entering ? "OnTriggerEnter" : "OnTriggerStay", sphere);
				if (entering && !box.isTrigger && box.rigidbody)
				{
					box.gameObject.SendMessage("OnCollisionEnter", new Collision(sphere));
				}
			}
			else if (inside.Remove(box))
			{
				box.gameObject.SendMessage("OnTriggerExit", sphere);
			}
		}
	}

	static bool Overlaps(SphereCollider sphere, BoxCollider box)
	{
		Vector3 c = sphere.transform.position + sphere.center;
		Vector3 s = box.transform.localScale;
		Vector3 b = box.transform.position + box.center;
		Vector3 half = new Vector3(System.Math.Abs(s.x * box.size.x), System.Math.Abs(s.y * box.size.y), System.Math.Abs(s.z * box.size.z)) / 2;
		var nearest = new Vector3(System.Math.Clamp(c.x, b.x - half.x, b.x + half.x), System.Math.Clamp(c.y, b.y - half.y, b.y + half.y), System.Math.Clamp(c.z, b.z - half.z, b.z + half.z));
		return Vector3.Distance(nearest, c) <= sphere.radius;
	}

	/// <summary>The centre of a screen element, where a finger taps it.</summary>
	public static Vector2 On(GameObject element)
	{
		Rect r = element.GetComponent<GUITexture>().GetScreenRect();
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	/// <summary>The screen point at which the camera sees a world point.</summary>
	public static Vector2 On(GameObject element, Camera camera)
	{
		Vector3 d = element.transform.position - camera.transform.position;
		float halfHeight = camera.orthographicSize;
		float halfWidth = halfHeight * Screen.width / Screen.height;
		return new Vector2((d.x / halfWidth + 1) / 2 * Screen.width, (d.y / halfHeight + 1) / 2 * Screen.height);
	}

	/// <summary>A finger down at the point for one frame, then lifted there.</summary>
	public static void Tap(Vector2 at)
	{
		Touch(at, TouchPhase.Began);
		Frame();
		Touch(at, TouchPhase.Ended);
		Frame();
		Input.touches = new Touch[0];
	}

	/// <summary>A tap on the named screen element, then that much game time for it to act.</summary>
	public static void Tap(string element, float settle = 0.3f)
	{
		Tap(On(GameObject.Find(element)));
		Seconds(settle);
	}

	/// <summary>One finger at the point in that phase until the next call.</summary>
	public static void Touch(Vector2 at, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { position = at, phase = phase, tapCount = 1 } };
	}
}
