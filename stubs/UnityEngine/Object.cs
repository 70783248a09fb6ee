// Stand-in for Unity's UnityEngine object model: Object, GameObject, Component, MonoBehaviour,
// Transform and RectTransform, with the lifecycle the game's scripts rely on.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed or missing object tests false and equals null, as Unity's does.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		internal Object Copy() { return (Object)MemberwiseClone(); }

		// Destroyed at the end of the frame.
		public static void Destroy(Object obj)
		{
			// Only a GameObject can be passed to Destroy here. A component throws
			// InvalidCastException, unlike Unity, which removes just that component.
			Host.destroying.Add((GameObject)obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			Host.DestroyNow((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Host.Clone((GameObject)original);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Refresh(copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal bool keep;
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public GameObject gameObject { get { return this; } }

		public GameObject(string name, params System.Type[] components)
		{
			this.name = name;
			Attach(System.Array.IndexOf(components, typeof(RectTransform)) < 0 ? new Transform() : new RectTransform());
			foreach (System.Type type in components)
				if (type != typeof(RectTransform))
					Attach((Component)System.Activator.CreateInstance(type));
			Host.objects.Add(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is Transform)
				transform = (Transform)c;
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			Host.Refresh(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			Host.Refresh(this);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		// Reaches every MonoBehaviour here whatever the method's visibility.
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				received |= Host.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// This compares the whole name only, unlike Unity, which reads a name containing '/' as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null here (or an empty array below), unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] found = FindGameObjectsWithTag(tag);
			return found.Length > 0 ? found[0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Host.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		// Unity 4's shortcuts to a sibling component.
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, value, options);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started, enabledNow;

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		public void StartCoroutine(string methodName, object value = null)
		{
			Begin(new Host.Routine { owner = this, routine = (IEnumerator)Host.Run(this, methodName, value), method = methodName });
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Begin(new Host.Routine { owner = this, routine = routine });
		}

		// Stops those of this object started by that name.
		public void StopCoroutine(string methodName)
		{
			Host.routines.RemoveAll(r => r.owner == this && r.method == methodName);
		}

		// Runs at once up to its first yield, then on later frames.
		static void Begin(Host.Routine r)
		{
			Host.routines.Add(r);
			Host.Step(r);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		internal Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent { get { return parentTransform; } }

		public Vector3 position
		{
			get { return parent ? parent.position + parent.rotation * localPosition : localPosition; }
			set { localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value; }
		}

		public Quaternion rotation
		{
			get { return parent ? parent.rotation * localRotation : localRotation; }
			set { localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		/// <summary>
		/// worldPositionStays is ignored, so the local values are kept and the world position moves
		/// with the new parent. Unity, given true, keeps the world values instead. A null parent
		/// throws here, where Unity would detach.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (parent)
				parent.children.Remove(this);
			parentTransform = p;
			p.children.Add(this);
		}

		public Transform Find(string n)
		{
			// This searches only direct children by their whole name, unlike Unity's
			// Transform.Find, which also accepts a path.
			return children.Find(c => c.gameObject.name == n);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
	}
}
