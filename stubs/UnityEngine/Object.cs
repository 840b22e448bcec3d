// Stand-in of the engine (Unity): objects, components and transforms, with only the members that
// the game's scripts, AutoFade, the example and the tests call. See README.md.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		/// <summary>
		/// As in the engine, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return base.Equals(o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static void Destroy (Object obj, float t = 0f) { Host.Destroy(obj, t); }

		/// <summary>
		/// The first component of that type on an active object, in creation order.
		/// </summary>
		public static Object FindObjectOfType (System.Type type)
		{
			foreach (GameObject o in Host.objects)
				foreach (Component c in o.components)
					if (type.IsInstanceOfType(c) && o.activeInHierarchy) return c;
			return null;
		}

		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		/// <summary>
		/// Copies the object that holds original, with its components and children, and returns
		/// the copy's counterpart of original.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = source.Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake(copy);
			if (original is GameObject) return (T)(Object)copy;
			return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Deactivating sends OnDisable to the behaviours that were running; activating wakes
		/// behaviours that never had Awake.
		/// </summary>
		public void SetActive (bool value)
		{
			if (value == active) return;
			if (!value) Host.Disable(this);
			active = value;
			if (value) Host.Wake(this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy && !Host.building) Host.Send((MonoBehaviour)(Component)c, "Awake");
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed) return c as T;
			return null;
		}

		public T GetComponentInChildren<T> () where T : class
		{
			if (!activeInHierarchy) return null;
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++)
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			return found;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		internal GameObject Copy (Transform parent)
		{
			GameObject copy = new GameObject(name + "(Clone)");
			copy.tag = tag;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			for (int i = 1; i < components.Count; i++) {
				Component c = components[i].Clone();
				c.gameObject = copy;
				copy.components.Add(c);
			}
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T>(); }

		internal virtual Component Clone () { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component Clone ()
		{
			MonoBehaviour b = (MonoBehaviour)base.Clone();
			b.awoken = b.started = false;
			return b;
		}

		/// <summary>
		/// Runs the routine at once to its first yield; the host resumes it each frame.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}
	}

	/// <summary>
	/// World position = parent's position + parent's world scale x local position; no rotation.
	/// </summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 lossyScale
		{
			get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set { localPosition = _parent == null ? value : Vector3.Divide(value - _parent.position, _parent.lossyScale); }
		}

		/// <summary>
		/// Setting the parent keeps the world position and scale.
		/// </summary>
		public Transform parent
		{
			get { return _parent; }
			set {
				if (value != null && value.destroyed) value = null;
				Vector3 world = position, scale = lossyScale;
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (_parent != null) _parent.children.Add(this);
				localScale = _parent == null ? scale : Vector3.Divide(scale, _parent.lossyScale);
				position = world;
			}
		}

		public Transform Find (string childName)
		{
			return children.Find(c => c.name == childName);
		}
	}
}
