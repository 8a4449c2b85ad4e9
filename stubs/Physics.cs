// Stand-in for the game engine's physics: sphere colliders that report contacts and triggers, and
// rays; no forces and no gravity.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		/// <summary>The collider is a sphere of this radius centred on its object.</summary>
		public float radius = 0.5f;
	}

	[Flags]
	public enum RigidbodyConstraints { FreezePositionZ = 8, FreezeRotation = 112 }

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public bool freezeRotation;
	}

	public struct ContactPoint
	{
		public Collider otherCollider;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> pairs = new HashSet<(Collider, Collider)>();

		static List<Collider> Active()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in Loop.scene)
				if (go.activeInHierarchy && go.GetComponent<Collider>() is Collider c)
					list.Add(c);
			return list;
		}

		/// <summary>
		/// Finds the overlapping pairs where one side has a Rigidbody or is a trigger: a new solid
		/// pair gets OnCollisionEnter, a lasting one OnCollisionStay, a new trigger pair
		/// OnTriggerEnter, on both objects while they stay active.
		/// </summary>
		internal static void Step()
		{
			Collider[] order = Active().ToArray();
			int n = order.Length;
			float[] left = new float[n];
			for (int i = 0; i < n; i++)
				left[i] = order[i].transform.position.x - order[i].radius;
			Array.Sort(left, order);
			Vector3[] at = new Vector3[n];
			bool[] body = new bool[n];
			for (int i = 0; i < n; i++)
			{
				at[i] = order[i].transform.position;
				body[i] = order[i].isTrigger || order[i].GetComponent<Rigidbody>() != null;
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> found = new List<(Collider, Collider)>();
			for (int i = 0; i < n; i++)
			{
				float reach = at[i].x + order[i].radius;
				for (int j = i + 1; j < n && left[j] <= reach; j++)
				{
					if (!body[i] && !body[j])
						continue;
					Vector3 d = at[i] - at[j];
					float r = order[i].radius + order[j].radius;
					if (d.x * d.x + d.y * d.y + d.z * d.z <= r * r)
						found.Add(order[i].GetInstanceID() < order[j].GetInstanceID() ? (order[i], order[j]) : (order[j], order[i]));
				}
			}
			foreach ((Collider a, Collider b) in found)
			{
				now.Add((a, b));
				bool lasting = pairs.Contains((a, b));
				if (a.isTrigger || b.isTrigger)
				{
					if (!lasting)
					{
						Tell(a, "OnTriggerEnter", b);
						Tell(b, "OnTriggerEnter", a);
					}
				}
				else
				{
					string message = lasting ? "OnCollisionStay" : "OnCollisionEnter";
					Tell(a, message, Contact(b));
					Tell(b, message, Contact(a));
				}
			}
			pairs = now;
		}

		static Collision Contact(Collider other)
		{
			return new Collision { gameObject = other.gameObject, contacts = new[] { new ContactPoint { otherCollider = other } } };
		}

		static void Tell(Collider to, string message, object argument)
		{
			if (!to.gameObject.activeInHierarchy)
				return;
			List<Component> components = to.gameObject.components;
			for (int i = 0; i < components.Count; i++)
				if (components[i] is MonoBehaviour mb && mb.started && mb.enabled && to.gameObject.activeInHierarchy)
					Loop.Send(mb, message, argument);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray, out hitInfo, maxDistance, ~0);
		}

		/// <summary>The nearest active solid collider the ray meets within maxDistance, on a layer the mask allows.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = ray.direction * (1 / ray.direction.magnitude);
			float best = float.MaxValue;
			foreach (Collider c in Active())
			{
				if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				Vector3 oc = c.transform.position - ray.origin;
				float along = oc.x * d.x + oc.y * d.y + oc.z * d.z;
				float off = oc.magnitude * oc.magnitude - along * along;
				if (off > c.radius * c.radius)
					continue;
				float half = (float)Math.Sqrt(c.radius * c.radius - off);
				float t = along - half >= 0 ? along - half : along + half;
				if (t >= 0 && t <= maxDistance && t < best)
				{
					best = t;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>() is Camera cam)
						return cam;
				return null;
			}
		}

		/// <summary>A screen point maps one to one onto world x and y at the camera's z; the ray points along +z.</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			return new Ray(new Vector3(pos.x, pos.y, transform.position.z), new Vector3(0, 0, 1));
		}
	}
}
