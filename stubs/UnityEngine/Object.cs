// Stand-in for the Unity engine: UnityEngine.Object, the base of every engine object. A destroyed
// object equals null and is false in `if (obj)`, as in Unity.
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		/// <summary>Clones the object's GameObject with its children and components; Awake runs at once.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, position, rotation);
		}

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		/// <summary>Destroys the object t seconds of game time from now; null is ignored.</summary>
		public static void Destroy(Object obj, float t)
		{
			Engine.ScheduleDestroy(obj, t);
		}

		/// <summary>Keeps the object's root through Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go)
			{
				go.transform.root.gameObject.kept = true;
			}
		}

		/// <summary>The components of that type on the active objects of the scene.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.ActiveComponents<Component>().Where(type.IsInstanceOfType).ToArray();
		}

		public static implicit operator bool(Object obj) => !(obj is null) && !obj.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a;
			bool bNull = !b;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name;
	}

	/// <summary>Blank named placeholders for art, fonts and sounds, which the scenes do not carry.</summary>
	public class Texture : Object
	{
		public Texture(string name)
		{
			this.name = name;
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}
}
