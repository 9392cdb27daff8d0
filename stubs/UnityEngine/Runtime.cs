// Stand-in for the Unity engine: time, screen, input (set by the host), saved preferences, level
// loading, device settings, render settings and the editor-only Gizmos.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Seconds of the current frame, scaled by timeScale; fixedDeltaTime inside FixedUpdate.</summary>
		public static float deltaTime { get; internal set; }

		public static float smoothDeltaTime => deltaTime;

		/// <summary>Game time since the start, scaled by timeScale.</summary>
		public static float time => (float)Engine.clock;

		public static float timeScale { get; set; } = 1;

		/// <summary>Game time between two FixedUpdate steps.</summary>
		public static float fixedDeltaTime { get; set; } = 0.02f;

		internal static void Reset()
		{
			deltaTime = 0;
			timeScale = 1;
			fixedDeltaTime = 0.02f;
		}
	}

	/// <summary>The screen size in pixels, 480x320 unless the host sets it.</summary>
	public static class Screen
	{
		public static int width { get; set; } = 480;

		public static int height { get; set; } = 320;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	/// <summary>What the player's fingers, keys and tilt give; the host sets it before each frame.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttons = new HashSet<string>();

		public static Touch[] touches { get; set; } = new Touch[0];

		public static int touchCount => touches.Length;

		public static Vector3 acceleration { get; set; }

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

		public static bool GetButton(string buttonName) => buttons.Contains(buttonName);

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void SetButton(string buttonName, bool down)
		{
			if (down)
			{
				buttons.Add(buttonName);
			}
			else
			{
				buttons.Remove(buttonName);
			}
		}

		internal static void Reset()
		{
			axes.Clear();
			buttons.Clear();
			touches = new Touch[0];
			acceleration = Vector3.zero;
		}
	}

	/// <summary>Saved values, kept for the run; a missing key reads as 0.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) => prefs.TryGetValue(key, out object value) && value is int i ? i : 0;

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static float GetFloat(string key) => prefs.TryGetValue(key, out object value) && value is float f ? f : 0;

		public static void SetFloat(string key, float value)
		{
			prefs[key] = value;
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>
		/// At the end of the frame (at once outside a frame) destroys every object that
		/// DontDestroyOnLoad did not keep, then builds the level through the builder that the host
		/// registered with Engine.Scene; with none the level stays empty.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.LoadLevel(name);
		}
	}

	public enum iPhoneGeneration
	{
		Unknown,
		iPhone,
		iPhone3G
	}

	public static class iPhoneSettings
	{
		public static iPhoneGeneration generation { get; set; }
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait { get; set; } = true;
		public static bool autorotateToPortraitUpsideDown { get; set; } = true;
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1);
	}

	/// <summary>Gizmos draw in the editor only, so in play these do nothing.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; }

		public static void DrawIcon(Vector3 center, string name) { }

		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
