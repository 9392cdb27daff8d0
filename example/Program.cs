/*
 * Plays one session through Host: it opens the main menu, tries the map's Continue, starts a new
 * game, skips the intro, then steers Annie with the pad, makes her jump and walks her right until
 * the level ends. Say prints each check, and Report runs every frame of the walk but prints only
 * when its summary changes.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: plays one session on the engine stand-in, doing the host's part (scenes, touches,
/// ground and trigger contacts), and prints a line for each thing that happened.
/// </summary>
public static class Program
{
	/// <summary>
	/// The level Say last announced; because it starts empty, the first Say prints the load line
	/// for MainMenu.
	/// </summary>
	static string scene = "";
	static string seen = "";

	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Host.Seconds(0.5f);
		Say($"menu built: {Shown("NewGame")}, {Shown("Map")}, {Shown("SoundOn")}, {Shown("Info")}");

		Host.Tap("Map(Clone)");
		Host.Tap("Continue(Clone)");
		Say($"map's Continue with no saved game: {Shown("NoPlay")}");
		Host.Tap("Back(Clone)");
		Say($"map closed: {Shown("NewGame")}, {Shown("SoundOn")}, map image {(GameObject.Find("MapImage(Clone)") ? "shown" : "gone")}");

		// Two seconds of settle time here; SlideShow is built in the scene, not as a prefab, so it
		// is found by its plain name.
		Host.Tap("NewGame(Clone)", 2);
		Say($"slide {GameObject.Find("SlideShow").guiTexture.texture}");
		Host.Tap("Skip", 1);

		GameObject annie = GameObject.FindWithTag("Player");
		Say($"Annie at {annie.transform.position}, health {AnnieHealth.health}, clip {annie.animation.current}; saved controls {PlayerPrefs.GetInt("controls")}, level {PlayerPrefs.GetInt("level")}, Intro {PlayerPrefs.GetInt("Intro")}");
		Vector2 pad = Host.On(GameObject.Find("Pad"));
		// Joystick steers right when the offset from the pad's centre is more than a sixth of the
		// pad's width, so 40 pixels presses right on any pad narrower than 240 pixels.
		var right = new Vector2(pad.x + 40, pad.y);
		Hold(right, 0.4f);
		Say($"pad held right: Annie at {annie.transform.position}, facing {annie.transform.localScale.x}, clip {annie.animation.current}");
		Host.Seconds(0.2f);

		Host.Tap(Host.On(GameObject.Find("Jump")));
		float top = 0;
		string rising = "";
		for (int i = 0; i < 40; i++)
		{
			Host.Frame();
			if (annie.transform.position.y > top)
			{
				top = annie.transform.position.y;
				rising = annie.animation.current;
			}
		}
		Say($"jump button tapped: Annie rose to y {top:F2} ({rising}) and came down to y {annie.transform.position.y:F2}");

		// Began comes first because Joystick only claims a finger on a Began touch; Stationary
		// then keeps her walking every frame.
		Host.Touch(right, TouchPhase.Began);
		Host.Frame();
		Host.Touch(right, TouchPhase.Stationary);
		while (annie && annie.transform.position.x < 3.2f)
		{
			Host.Frame();
			Report();
		}
		Host.Touch(right, TouchPhase.Ended);
		Host.Frame();
		Input.touches = new Touch[0];
		// Up to 250 frames; the loop stops as soon as Report's Say has noted that MainMenu loaded.
		for (int i = 0; i < 250 && scene != "MainMenu"; i++)
		{
			Host.Frame();
			Report();
		}
		Host.Seconds(0.5f);
		Say($"menu built: {Shown("NewGame")}, {Shown("Map")}; saved level {PlayerPrefs.GetInt("level")}");
		Host.Tap("Map(Clone)");
		Host.Tap("Continue(Clone)");
		Say("");
	}

	static void Hold(Vector2 at, float seconds)
	{
		Host.Touch(at, TouchPhase.Began);
		Host.Frame();
		Host.Touch(at, TouchPhase.Stationary);
		Host.Seconds(seconds);
		Host.Touch(at, TouchPhase.Ended);
		Host.Frame();
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// Engine.Clone adds (Clone) to copies, and prefabs stay out of the scene, so an element counts
	/// as shown only after a script has instantiated it.
	/// </summary>
	static string Shown(string name) => name + (GameObject.Find(name + "(Clone)") ? " shown" : " missing");

	static void Say(string line)
	{
		if (scene != Application.loadedLevelName)
		{
			scene = Application.loadedLevelName;
			Console.WriteLine($"[{Time.time,6:F2}s] scene {scene} loaded");
		}
		if (line != "")
		{
			Console.WriteLine($"[{Time.time,6:F2}s] {scene}: {line}");
		}
	}

	/// <summary>Prints what changed on Annie's way through the level.</summary>
	static void Report()
	{
		GameObject gem = GameObject.Find("SmallGem");
		GameObject action = GameObject.Find("Action");
		GameObject fade = GameObject.Find("Fade(Clone)");
		// The gem's Renderer sits on its mesh child, so it is looked up among the children; a gem
		// whose object is gone also counts as hidden.
		string now = $"small gem {(gem && ((Renderer)gem.GetComponentInChildren(typeof(Renderer))).enabled ? "shown" : "hidden")}, "
			+ $"saved Intro {PlayerPrefs.GetInt("Intro")} and level {PlayerPrefs.GetInt("level")}, "
			+ $"action button {(action && action.renderer.enabled ? "shown" : "hidden")}, "
			+ $"{(GemStart.endLevel || CameraController.endLevel ? "gem ending" : "playing")}, "
			+ $"camera {(fade && fade.animation.current == "fadeIn" ? "faded out" : "clear")}, "
			+ $"loading screen {(GameObject.Find("LevelLoading(Clone)") ? "shown" : "hidden")}";
		// Right after a load nothing is printed: the Say("") below records the new scene, and the
		// next frame prints if the state differs from seen.
		if (scene == Application.loadedLevelName && now != seen)
		{
			GameObject annie = GameObject.FindWithTag("Player");
			Say($"{now} (Annie at x {annie.transform.position.x:F2}, health {AnnieHealth.health}, clip {annie.animation.current})");
			seen = now;
		}
		Say("");
	}
}
