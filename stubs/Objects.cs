// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform): plain objects and components, with copies made by Instantiate.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		readonly int id = ++nextId;
		internal bool gone;
		internal virtual bool Gone { get { return gone; } }
		public virtual string name { get; set; }

		public int GetInstanceID() { return id; }

		public static GameObject Instantiate(GameObject original)
		{
			return Loop.Clone(original, original.transform.position, original.transform.rotation);
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			return Loop.Clone(original, position, rotation);
		}

		/// <summary>
		/// Unity's Destroy also takes a component and removes only that component; this stub casts
		/// to GameObject, so passing a component throws.
		/// </summary>
		public static void Destroy(Object obj) { Loop.Destroy((GameObject)obj); }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.Gone, bNull = (object)b == null || b.Gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object obj) { return obj != null; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			Loop.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !gone && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			List<MonoBehaviour> before = Loop.ActiveBehaviours(this);
			active = value;
			Loop.ActivityChanged(this, before);
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.Attach(this);
			components.Add(c);
			if (inScene && Loop.frame > 0 && activeInHierarchy)
				Loop.Wake(c as MonoBehaviour);
			return c;
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
				if (found == null && child.gameObject.activeInHierarchy)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		public static GameObject Find(string name)
		{
			return Loop.scene.Find(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Loop.scene.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; private set; }
		internal void Attach(GameObject owner) { gameObject = owner; }
		internal override bool Gone { get { return gameObject.Gone; } }
		internal virtual void Tick() { }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly Dictionary<string, System.Delegate> handlers = new Dictionary<string, System.Delegate>();

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Loop.invokes.Add(new Loop.Repeat { owner = this, method = methodName, due = Loop.time + time, rate = repeatRate });
		}

		public void StartCoroutine(IEnumerator routine) { Loop.StartCoroutine(this, routine); }

		public void StopAllCoroutines() { Loop.StopCoroutines(this); }

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Loop.Method(GetType(), methodName).Invoke(this, null));
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get { return parentTransform; } }

		/// <summary>The child keeps its localPosition, so it follows the parent from then on.</summary>
		public void SetParent(Transform newParent)
		{
			// Unity's SetParent(Transform) keeps the world position and changes localPosition;
			// this stub does the opposite.
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}

		public Vector3 position
		{
			// Only the parent's position is added; unlike Unity, the parent's rotation and scale
			// do not affect the child's world position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		/// <summary>
		/// Unlike Unity's Translate, which moves along the object's own axes by default, this moves
		/// along world axes.
		/// </summary>
		public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }
	}
}
