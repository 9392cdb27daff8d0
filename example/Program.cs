using System;
using UnityEngine;

/// <summary>
/// The start: plays one session on the engine stand-in, doing the host's part (scenes, touches,
/// ground and trigger contacts), and prints a line for each thing that happened.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Host.Seconds(0.5f);
		Say($"menu built: {Shown("NewGame(Clone)")}, {Shown("Map(Clone)")}, {Shown("SoundOn(Clone)")}, {Shown("Info(Clone)")}");

		Host.Tap(Host.On(GameObject.Find("Map(Clone)")));
		Host.Seconds(0.2f);
		Host.Tap(Host.On(GameObject.Find("Continue(Clone)")));
		Host.Seconds(0.3f);
		Say($"map's Continue with no saved game: {Shown("NoPlay(Clone)")}");
		Host.Tap(Host.On(GameObject.Find("Back(Clone)")));
		Host.Seconds(0.5f);
		Say($"map closed: {Shown("NewGame(Clone)")}");

		Host.Tap(Host.On(GameObject.Find("NewGame(Clone)")));
		Host.Seconds(2);
		Say($"slide {GameObject.Find("SlideShow").GetComponent<GUITexture>().texture}");
		Host.Tap(Host.On(GameObject.Find("Skip")));
		Host.Seconds(1);

		GameObject annie = GameObject.FindWithTag("Player");
		Say($"Annie at {annie.transform.position}, health {AnnieHealth.health}, clip {annie.animation.current}");
		Vector2 pad = Host.On(GameObject.Find("Pad"));
		Host.Touch(new Vector2(pad.x + 40, pad.y), TouchPhase.Began);
		Host.Frame();
		Host.Touch(new Vector2(pad.x + 40, pad.y), TouchPhase.Stationary);
		Host.Seconds(0.4f);
		Say($"pad held right: Annie at {annie.transform.position}, facing {annie.transform.localScale.x}, clip {annie.animation.current}");
		Host.Touch(new Vector2(pad.x + 40, pad.y), TouchPhase.Ended);
		Host.Frame();
		Input.touches = new Touch[0];
		Host.Seconds(0.2f);

		Host.Tap(Host.On(GameObject.Find("Jump")));
		float top = 0;
		for (int i = 0; i < 40; i++)
		{
			Host.Frame();
			top = Math.Max(top, annie.transform.position.y);
		}
		Say($"jump: Annie rose to y {top:F2} and came down to y {annie.transform.position.y:F2}, clip {annie.animation.current}");

		Host.Touch(new Vector2(pad.x + 40, pad.y), TouchPhase.Began);
		Host.Frame();
		Host.Touch(new Vector2(pad.x + 40, pad.y), TouchPhase.Stationary);
		while (annie.transform.position.x < 3.2f && Engine.frameCount < 10000)
		{
			Host.Frame();
			Report();
		}
		Host.Touch(new Vector2(pad.x + 40, pad.y), TouchPhase.Ended);
		Host.Frame();
		Input.touches = new Touch[0];
		for (int i = 0; i < 500 && Application.loadedLevelName != "MainMenu"; i++)
		{
			Host.Frame();
			Report();
		}
		Say($"scene {Application.loadedLevelName}, saved level {PlayerPrefs.GetInt("level")}");
		Host.Seconds(0.5f);
		Host.Tap(Host.On(GameObject.Find("Map(Clone)")));
		Host.Seconds(0.2f);
		Host.Tap(Host.On(GameObject.Find("Continue(Clone)")));
		Host.Seconds(0.3f);
		Say($"Continue loads {Application.loadedLevelName}");
	}

	static string Shown(string name) => GameObject.Find(name) ? name.Replace("(Clone)", "") + " shown" : name.Replace("(Clone)", "") + " missing";

	static void Say(string line)
	{
		Console.WriteLine($"[{Time.time,6:F2}s] {Application.loadedLevelName}: {line}");
	}

	static string lastSeen = "";

	/// <summary>Prints what changed on the way through the level.</summary>
	static void Report()
	{
		GameObject gem = GameObject.Find("SmallGem");
		GameObject action = GameObject.Find("Action");
		string seen = $"small gem {(gem && ((Renderer)gem.GetComponentInChildren(typeof(Renderer))).enabled ? "shown" : "hidden")}; Intro {PlayerPrefs.GetInt("Intro")}; "
			+ $"action button {(action && action.GetComponent<Renderer>().enabled ? "shown" : "hidden")}; ending {GemStart.endLevel || CameraController.endLevel}; "
			+ $"loading {(GameObject.Find("LevelLoading(Clone)") ? "shown" : "hidden")}";
		if (seen != lastSeen)
		{
			GameObject annie = GameObject.FindWithTag("Player");
			Say(seen + (annie ? $" (Annie at x {annie.transform.position.x:F2}, clip {annie.animation.current})" : ""));
			lastSeen = seen;
		}
	}
}
