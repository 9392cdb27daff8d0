// Stand-in for the Unity engine: its running core, which the host (the example or a test) drives.
// Not a Unity type. It keeps the objects of the scene, runs a frame per Step (Start, FixedUpdate,
// Update, coroutines, animation, LateUpdate, then pending destroys and level loads), clones objects
// for Instantiate and builds scenes through the builders that the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Unscaled seconds that one Step lasts.</summary>
		public static float frameTime = 0.02f;

		public static int frameCount { get; private set; }

		/// <summary>Exceptions that scripts threw; as in Unity they are logged and the frame goes on.</summary>
		public static readonly List<Exception> errors = new List<Exception>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
		static bool inFrame;
		static string pendingLevel;
		static double fixedClock;
		/// <summary>Scaled game time, the source of Time.time.</summary>
		internal static double clock;

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wakeAt;
			public int frame;
			public bool done;
		}

		/// <summary>Registers what Application.LoadLevel(name) builds.</summary>
		public static void Scene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>A template object for Instantiate; it and its children stay out of the scene.</summary>
		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		/// <summary>Empties the scene and sets the engine's state back to that of a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
			{
				go.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			doomed.Clear();
			scenes.Clear();
			errors.Clear();
			inFrame = false;
			pendingLevel = null;
			fixedClock = 0;
			clock = 0;
			frameCount = 0;
			frameTime = 0.02f;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.prefs.Clear();
			Screen.width = 480;
			Screen.height = 320;
			AudioListener.pause = false;
			AudioListener.volume = 1;
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
			iPhoneSettings.generation = iPhoneGeneration.Unknown;
			Application.loadedLevelName = "";
			Random.source = new System.Random(0);
		}

		static void Frame()
		{
			WakePending();
			inFrame = true;
			frameCount++;
			float dt = frameTime * Time.timeScale;
			clock += dt;
			RunStarts();
			fixedClock += dt;
			while (Time.fixedDeltaTime > 0 && fixedClock >= Time.fixedDeltaTime - 1E-06)
			{
				fixedClock -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (Rigidbody body in ActiveComponents<Rigidbody>())
				{
					if (!body.isKinematic)
					{
						body.transform.position += body.velocity * Time.fixedDeltaTime;
					}
				}
				Broadcast("FixedUpdate");
			}
			Time.deltaTime = dt;
			RunStarts();
			Broadcast("Update");
			RunCoroutines();
			foreach (Animation animation in ActiveComponents<Animation>())
			{
				animation.Tick(dt);
			}
			Broadcast("LateUpdate");
			foreach (var entry in doomed.ToList())
			{
				if (Due(entry.at))
				{
					doomed.Remove(entry);
					DestroyNow(entry.target);
				}
			}
			behaviours.RemoveAll(b => b.destroyed);
			inFrame = false;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		/// <summary>An object is in the scene when it is not destroyed and its root is no prefab.</summary>
		internal static bool Live(GameObject go) => !(go is null) && !go.destroyed && !go.transform.root.gameObject.prefab;

		internal static IEnumerable<GameObject> Active() => objects.Where(go => Live(go) && go.activeInHierarchy).ToList();

		/// <summary>The components of that kind on the active objects of the scene.</summary>
		internal static List<T> ActiveComponents<T>() where T : Component => Active().SelectMany(go => go.components.OfType<T>()).Where(c => !c.destroyed).ToList();

		static bool Running(MonoBehaviour b) => !b.destroyed && Live(b.gameObject) && b.gameObject.activeInHierarchy;

		internal static void Added(MonoBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			// Outside a frame the host is still building: Awake waits until its values are set.
			if (inFrame)
			{
				Wake(behaviour);
			}
		}

		internal static void Activated(GameObject go)
		{
			if (!inFrame)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in go.GetComponentsInChildren(typeof(MonoBehaviour)))
			{
				Wake(behaviour);
			}
		}

		static void Wake(MonoBehaviour behaviour)
		{
			if (!behaviour.awoken && Running(behaviour))
			{
				behaviour.awoken = true;
				Invoke(behaviour, "Awake", null);
			}
		}

		static void WakePending()
		{
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awoken).ToList())
			{
				Wake(behaviour);
			}
		}

		static void RunStarts()
		{
			List<MonoBehaviour> pending;
			while ((pending = behaviours.Where(b => !b.started && b.awoken && b.enabled && Running(b)).ToList()).Count > 0)
			{
				foreach (MonoBehaviour behaviour in pending)
				{
					behaviour.started = true;
					Invoke(behaviour, "Start", null);
				}
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToList())
			{
				if (behaviour.started && behaviour.enabled && Running(behaviour))
				{
					Invoke(behaviour, message, null);
				}
			}
		}

		/// <summary>Calls the named method with the argument, or without one, if the script has it.</summary>
		internal static void Invoke(MonoBehaviour behaviour, string name, object arg)
		{
			Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo[] found))
			{
				var list = new List<MethodInfo>();
				for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
				{
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
				}
				methods[(type, name)] = found = list.ToArray();
			}
			MethodInfo method = found.FirstOrDefault(m => m.GetParameters().Length == 1 && arg != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(arg))
				?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (method is null)
			{
				return;
			}
			try
			{
				object result = method.Invoke(behaviour, method.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine)
				{
					StartCoroutine(behaviour, routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, type.Name + "." + name);
			}
		}

		static void Report(Exception e, string where)
		{
			errors.Add(e);
			Console.Error.WriteLine($"{e.GetType().Name} in {where}: {e.Message}");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			Advance(routine);
			if (!routine.done)
			{
				routines.Add(routine);
			}
			return new Coroutine();
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Routine routine in routines.Where(r => r.owner == owner))
			{
				routine.done = true;
			}
		}

		static void Advance(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
				{
					routine.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				routine.done = true;
				Report(e, routine.owner.GetType().Name + " coroutine");
				return;
			}
			routine.frame = frameCount;
			// A routine waits at least for the next frame: null waits just that, WaitForSeconds its time.
			routine.wakeAt = routine.body.Current is WaitForSeconds wait ? clock + wait.seconds : clock;
		}

		static void RunCoroutines()
		{
			foreach (Routine routine in routines.ToList())
			{
				if (routine.done)
				{
					continue;
				}
				if (!Running(routine.owner))
				{
					routine.done = true;
				}
				else if (frameCount > routine.frame && Due(routine.wakeAt))
				{
					Advance(routine);
				}
			}
			routines.RemoveAll(r => r.done);
		}

		/// <summary>
		/// Whether game time has reached that moment, within rounding. The slack is scaled like
		/// the time, so a paused game's few scaled seconds still last their frames.
		/// </summary>
		static bool Due(double at) => clock >= at - 1E-05 * Time.timeScale;

		internal static void ScheduleDestroy(Object target, float t)
		{
			if (target)
			{
				doomed.Add((target, clock + t));
			}
		}

		static void DestroyNow(Object target)
		{
			if (!target)
			{
				return;
			}
			if (target is GameObject go)
			{
				DestroyTree(go);
				go.transform.parent = null;
			}
			target.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToList())
			{
				DestroyTree(child.gameObject);
			}
			foreach (Component component in go.components)
			{
				component.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove(go);
		}

		internal static void LoadLevel(string name)
		{
			if (inFrame)
			{
				pendingLevel = name;
				return;
			}
			Application.loadedLevelName = name;
			foreach (GameObject go in objects.ToList())
			{
				if (Live(go) && go.transform.parent is null && !go.kept)
				{
					DestroyNow(go);
				}
			}
			if (scenes.TryGetValue(name, out Action build))
			{
				build();
			}
			WakePending();
		}

		/// <summary>
		/// Instantiate: copies the hierarchy with its components. Public fields of scripts and the
		/// state of engine components are copied, and references into the original's own
		/// hierarchy point at the copy. Awake runs once the whole copy exists.
		/// </summary>
		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			if (!original)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
			{
				CopyFields((Component)pair.Key, (Component)pair.Value, map);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (MonoBehaviour behaviour in map.Values.OfType<MonoBehaviour>())
			{
				Wake(behaviour);
			}
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components.Skip(1).Where(c => !c.destroyed))
			{
				var clone = (Component)Activator.CreateInstance(component.GetType());
				copy.Attach(clone);
				map[component] = clone;
				if (clone is MonoBehaviour behaviour)
				{
					behaviours.Add(behaviour);
				}
			}
			foreach (Transform child in source.transform.children)
			{
				CopyTree(child.gameObject, map).transform.parent = copy.transform;
			}
			return copy;
		}

		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			bool script = source is MonoBehaviour;
			for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((field.IsPublic || !script) && !field.IsInitOnly)
					{
						object value = field.GetValue(source);
						field.SetValue(copy, value is Object o && map.TryGetValue(o, out Object mapped) ? mapped : value);
					}
				}
			}
			if (script)
			{
				((Behaviour)copy).enabled = ((Behaviour)source).enabled;
			}
			// The copy gets its own clip states and material rather than the original's.
			(copy as Animation)?.AfterCopy();
			(copy as Renderer)?.AfterCopy();
		}
	}
}
