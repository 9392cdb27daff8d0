using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as a new launch would: an empty engine with the example's
/// scenes registered, and the scripts' statics at their first values. A script that throws fails
/// the test.
/// </summary>
public abstract class Play : IDisposable
{
	static readonly Dictionary<FieldInfo, object> firstValues = typeof(CharacterControler2D).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.ToDictionary(f => f, f => f.GetValue(null));

	protected Play()
	{
		Engine.Reset();
		foreach (var first in firstValues)
		{
			first.Key.SetValue(null, first.Value);
		}
		Host.ground = 0;
		Scenes.Register();
	}

	public void Dispose()
	{
		Assert.Empty(Engine.errors);
	}

	/// <summary>Annie with the save markers that her level holds, settled after her first respawn.</summary>
	protected static GameObject Annie(float x = 0)
	{
		Scenes.Marker("savePos", x);
		Scenes.Marker("savePosIngame", x);
		GameObject annie = Scenes.Annie(new Vector3(x, 0, 0));
		Host.Seconds(0.2f);
		return annie;
	}

	/// <summary>A trigger zone at ground height holding the script, with the sound and clips it plays.</summary>
	protected static GameObject Zone<T>(string name, float x, float width = 0.3f) where T : MonoBehaviour
	{
		GameObject zone = Scenes.Pickup(name, x);
		zone.GetComponent<BoxCollider>().size = new Vector3(width, 1, 4);
		zone.AddComponent<AudioSource>();
		zone.AddComponent<Animation>();
		zone.AddComponent<T>();
		return zone;
	}

	/// <summary>The level's control pad for the saved scheme, under the button camera.</summary>
	protected static void Controls()
	{
		Scenes.Cameras();
		Scenes.ControlSelector();
		Host.Seconds(0.1f);
	}

	/// <summary>A tap on the water button, with the controls built first if the level has none yet.</summary>
	protected static void Water()
	{
		if (!GameObject.Find("Fire"))
		{
			Controls();
		}
		Host.Tap(Host.On(GameObject.Find("Fire")));
	}

	/// <summary>Annie's wind blade reaching the object, as Unity's physics reports it.</summary>
	protected static void Blade(GameObject target)
	{
		var blade = new GameObject("Wind") { tag = "Blade" };
		target.SendMessage("OnTriggerEnter", blade.AddComponent<BoxCollider>());
	}

	/// <summary>The jump key held for that much game time, then let go.</summary>
	protected static void HoldJump(float seconds)
	{
		Input.SetButton("Jump", true);
		Host.Seconds(seconds);
		Input.SetButton("Jump", false);
	}
}
