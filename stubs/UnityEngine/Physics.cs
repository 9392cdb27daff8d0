// Stand-in for the Unity engine: colliders, rigidbodies, the character controller, cameras and
// Physics.Raycast against box and sphere bounds. Contacts are not simulated: the host delivers
// OnTriggerEnter/Stay/Exit and OnCollisionEnter through SendMessage, and gives the ground height.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance) => origin + direction * distance;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public class Collision
	{
		public Collider collider;

		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public GameObject gameObject => collider.gameObject;
	}

	public class Collider : Component
	{
		public bool enabled = true;

		public bool isTrigger;

		/// <summary>The distance along the ray at which it enters this collider, if it does.</summary>
		internal virtual bool Intersect(Ray ray, out float distance)
		{
			distance = 0;
			return false;
		}

		internal Vector3 WorldCenter(Vector3 center) => transform.position + Vector3.Scale(transform.lossyScale, center);

		internal Vector3 AbsScale
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;

		public Vector3 size = Vector3.one;

		internal override bool Intersect(Ray ray, out float distance)
		{
			Vector3 c = WorldCenter(center);
			Vector3 half = Vector3.Scale(AbsScale, size) / 2;
			float near = float.NegativeInfinity;
			float far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { c.x - half.x, c.y - half.y, c.z - half.z };
			float[] max = { c.x + half.x, c.y + half.y, c.z + half.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1E-09f)
				{
					if (o[i] < min[i] || o[i] > max[i])
					{
						distance = 0;
						return false;
					}
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i];
				float t2 = (max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far && near >= 0;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;

		public float radius = 0.5f;

		internal override bool Intersect(Ray ray, out float distance)
		{
			Vector3 s = AbsScale;
			float r = radius * Math.Max(s.x, Math.Max(s.y, s.z));
			Vector3 toCenter = WorldCenter(center) - ray.origin;
			float along = Vector3.Dot(toCenter, ray.direction);
			float miss = toCenter.magnitude * toCenter.magnitude - along * along;
			distance = along - (float)Math.Sqrt(Math.Max(0, r * r - miss));
			return miss <= r * r && distance >= 0;
		}
	}

	/// <summary>Moves by what it is given and stops at the ground, as Unity's stops at colliders; isGrounded tells whether that move met it.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded;

		public float height = 2;

		public Vector3 center;

		/// <summary>Height of the ground under the controller, which the host gives.</summary>
		public float ground = float.NegativeInfinity;

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= ground;
			transform.position = new Vector3(p.x, isGrounded ? ground : p.y, p.z);
		}
	}

	/// <summary>A body that is not kinematic moves by its velocity on each FixedUpdate step.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public bool isKinematic;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) => Raycast(ray, out hitInfo, distance, -1);

		/// <summary>The nearest enabled box or sphere collider on an active object of the mask's layers.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			foreach (Collider collider in Engine.ActiveComponents<Collider>())
			{
				if ((layerMask & (1 << collider.gameObject.layer)) != 0 && collider.enabled && collider.Intersect(ray, out float d) && d <= distance)
				{
					distance = d;
					hitInfo = new RaycastHit { collider = collider, point = ray.GetPoint(d), distance = d };
					found = true;
				}
			}
			return found;
		}
	}

	/// <summary>An orthographic camera looking along its forward (+z unless rotated).</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public Ray ScreenPointToRay(Vector3 position)
		{
			float halfHeight = orthographicSize;
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			var local = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, 0);
			return new Ray(transform.position + transform.rotation * local, transform.rotation * Vector3.forward);
		}
	}
}
