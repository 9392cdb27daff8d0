// Stand-in for the Unity engine: GameObject, with its components, children, tag, layer and active
// state, the component shortcuts, SendMessage and Find/FindWithTag over the active objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		/// <summary>A prefab is a template the host made with Engine.Prefab: it is not in the scene.</summary>
		internal bool prefab;
		/// <summary>Set by DontDestroyOnLoad on a root.</summary>
		internal bool kept;

		public string tag = "Untagged";

		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];

		public bool active
		{
			get => activeSelf;
			set
			{
				activeSelf = value;
				Engine.Activated(this);
			}
		}

		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children)
			{
				child.gameObject.SetActiveRecursively(state);
			}
			Engine.Activated(this);
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		/// <summary>Adds the component, with those its RequireComponent attributes name; a MonoBehaviour wakes.</summary>
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(require.m_Type0) is null)
				{
					AddComponent(require.m_Type0);
				}
			}
			var component = (Component)Activator.CreateInstance(componentType);
			Attach(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.Added(behaviour);
			}
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>Depth first through this object and its active children.</summary>
		public Component GetComponentInChildren(Type type) => GetComponentsInChildren(type).FirstOrDefault();

		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			Collect(type, found);
			return found.ToArray();
		}

		void Collect(Type type, List<Component> found)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			found.AddRange(components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));
			foreach (Transform child in transform.children)
			{
				child.gameObject.Collect(type, found);
			}
		}

		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Camera camera => GetComponent<Camera>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

		/// <summary>
		/// Calls the method of that name (any visibility, exact case, with the argument or without
		/// one) on each MonoBehaviour of this active object; a method that returns IEnumerator runs
		/// as a coroutine. The host delivers physics, mouse and visibility messages through it.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Live(this) || !activeInHierarchy)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				if (!behaviour.destroyed)
				{
					Engine.Invoke(behaviour, methodName, value);
				}
			}
		}

		public static GameObject Find(string name) => Engine.Active().FirstOrDefault(go => go.name == name);

		public static GameObject FindWithTag(string tag) => Engine.Active().FirstOrDefault(go => go.tag == tag);
	}
}
