// Stand-in for the Unity engine: Animation (it keeps the clip now playing, so a run can read what
// the player would see), audio, renderers with their own material, particle emitters and the
// GUITexture/GUIText screen elements. No art is drawn and no sound is heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	public enum QueueMode
	{
		CompleteOthers = 0,
		PlayNow = 2
	}

	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public enum AnimationBlendMode
	{
		Blend,
		Additive
	}

	public sealed class AnimationState
	{
		internal List<Transform> mixingTransforms = new List<Transform>();

		public string name;
		/// <summary>Seconds the clip lasts; the clips carry no data here, so 1 unless the host sets it.</summary>
		public float length = 1;
		public float time;
		public float speed = 1;
		public float weight = 1;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;

		public float normalizedTime
		{
			get => time / length;
			set => time = value * length;
		}

		public void AddMixingTransform(Transform mix)
		{
			mixingTransforms.Add(mix);
		}

		internal AnimationState Copy()
		{
			var copy = (AnimationState)MemberwiseClone();
			copy.mixingTransforms = new List<Transform>();
			return copy;
		}
	}

	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		AnimationState playing;
		string queued;

		public WrapMode wrapMode;

		/// <summary>The base-layer clip the player sees now: the one playing, or the last one, held at its end.</summary>
		public string current => playing?.name;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
				{
					states[name] = state = new AnimationState { name = name };
				}
				return state;
			}
		}

		public bool IsPlaying(string name) => states.TryGetValue(name, out AnimationState state) && state.enabled;

		public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);

		public bool Play(string animation, PlayMode mode)
		{
			AnimationState state = this[animation];
			foreach (AnimationState other in states.Values)
			{
				if (other != state && (mode == PlayMode.StopAll || other.layer == state.layer))
				{
					other.enabled = false;
				}
			}
			state.enabled = true;
			state.time = 0;
			if (state.layer == 0)
			{
				playing = state;
			}
			return true;
		}

		/// <summary>Like Play, but a clip that is already playing goes on; there is no blend to show.</summary>
		public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer)
		{
			if (!IsPlaying(animation))
			{
				Play(animation, mode);
			}
		}

		/// <summary>Plays the clip once the clip now playing has ended, or at once if none plays.</summary>
		public AnimationState PlayQueued(string animation, QueueMode queue = QueueMode.CompleteOthers)
		{
			if (queue == QueueMode.PlayNow || playing is null || !playing.enabled)
			{
				Play(animation);
			}
			else
			{
				queued = animation;
			}
			return this[animation];
		}

		public void Stop()
		{
			foreach (AnimationState state in states.Values)
			{
				state.enabled = false;
			}
			playing = null;
			queued = null;
		}

		/// <summary>Advances the enabled clips; one that does not loop ends at its length and lets the queued one play.</summary>
		internal void Tick(float deltaTime)
		{
			foreach (AnimationState state in states.Values.Where(s => s.enabled).ToList())
			{
				state.time += deltaTime * state.speed;
				WrapMode wrap = state.wrapMode == WrapMode.Default ? wrapMode : state.wrapMode;
				if (state.time >= state.length && (wrap == WrapMode.Default || wrap == WrapMode.Once))
				{
					state.enabled = false;
					if (state == playing && queued != null)
					{
						string next = queued;
						queued = null;
						Play(next);
					}
				}
			}
		}

		internal void AfterCopy()
		{
			states = states.ToDictionary(pair => pair.Key, pair => pair.Value.Copy());
			playing = playing is null ? null : states[playing.name];
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public float volume = 1;

		/// <summary>True from Play until Stop.</summary>
		public bool isPlaying { get; private set; }

		/// <summary>The clip that PlayOneShot played last.</summary>
		public AudioClip lastOneShot { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			lastOneShot = clip;
		}
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }

		public static float volume { get; set; } = 1;
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		internal Material Copy()
		{
			var copy = (Material)MemberwiseClone();
			copy.colors = new Dictionary<string, Color>(colors);
			copy.offsets = new Dictionary<string, Vector2>(offsets);
			return copy;
		}

		public Color color
		{
			get => GetColor("_Color");
			set => SetColor("_Color", value);
		}

		public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : new Color(1, 1, 1, 1);

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}

		public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero;

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}
	}

	public class Renderer : Component
	{
		Material ownMaterial;

		public bool enabled = true;

		/// <summary>This renderer's own material, made on first use.</summary>
		public Material material
		{
			get => ownMaterial ??= new Material { name = gameObject.name + " (Instance)" };
			set => ownMaterial = value;
		}

		internal void AfterCopy()
		{
			ownMaterial = ownMaterial?.Copy();
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class GUIElement : Behaviour { }

	/// <summary>A screen image: its rectangle is pixelInset offset by transform.position times the screen size.</summary>
	public class GUITexture : GUIElement
	{
		public Rect pixelInset;

		public Texture texture;

		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		/// <summary>Whether the screen point lies in this element's rectangle.</summary>
		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public class GUIText : GUIElement
	{
		public string text = "";

		public Font font;

		public Vector2 pixelOffset;
	}
}
