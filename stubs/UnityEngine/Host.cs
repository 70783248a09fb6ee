// The host's part of the Unity engine stand-in: what the player around the scripts does (frames,
// scene loading, input, the saved prefs), used by the example and the tests only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Stands in for Unity's player loop: LoadScene destroys root objects not kept and builds the
	/// named scene, and each Frame advances a fixed clock, runs Start, FixedUpdate, Update, due
	/// Invokes and coroutines, then destroys, clears that frame's input and loads any level asked
	/// for.
	/// </summary>
	public static class Host
	{
		public const float frameTime = 1f / 32;
		// Builds the objects of the named scene, as Unity loads them from the scene file.
		public static Action<string> sceneBuilder;
		public static bool quit;

		internal class Invocation { public MonoBehaviour owner; public string method; public float due; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public string method; public float due; public int frame; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroying = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> routines = new List<Routine>();
		internal static string levelToLoad;
		static bool loading;
		static int frame;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.values; } }

		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.parent && !go.keep)
					DestroyNow(go);
			Application.loadedLevelName = name;
			Time.timeSinceLevelLoad = 0;
			loading = true;
			sceneBuilder(name);
			loading = false;
			foreach (GameObject go in objects.ToArray())
				Refresh(go);
			StartNew();
		}

		// A built object that stays out of the scene, for Instantiate to copy.
		public static GameObject Prefab(GameObject go)
		{
			foreach (Transform child in go.transform)
				Prefab(child.gameObject);
			objects.Remove(go);
			return go;
		}

		public static void Frame()
		{
			frame++;
			// The frame time is a fixed 1/32 s scaled by timeScale, unlike Unity, which measures
			// each frame.
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			StartNew();
			// FixedUpdate runs exactly once a frame here, just before Update; Unity runs it on its
			// own fixed step, zero or more times a frame.
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in Running())
					if (b.enabledNow)
						Call(b, message, null);
			foreach (Invocation i in invokes.ToArray())
				if (Time.time >= i.due && invokes.Remove(i) && i.owner)
					Call(i.owner, i.method, null);
			foreach (Routine r in routines.ToArray())
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.due)
					Step(r);
			foreach (GameObject go in destroying.ToArray())
				DestroyNow(go);
			destroying.Clear();
			Input.keysDown.Clear();
			Input.keysUp.Clear();
			Input.touches = new Touch[0];
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				LoadScene(name);
			}
		}

		// A key pressed for one frame and released the next.
		public static void Key(KeyCode key)
		{
			Input.keysDown.Add(key);
			Frame();
			Input.keysUp.Add(key);
			Frame();
		}

		public static void Touches(params Touch[] touches)
		{
			Input.touches = touches;
			Frame();
		}

		// Start comes before the first Update, so a loaded scene is started before it is shown.
		static void StartNew()
		{
			foreach (MonoBehaviour b in Running())
				if (!b.started && b.enabledNow)
				{
					b.started = true;
					object routine = Run(b, "Start", null);
					if (routine is IEnumerator)
						b.StartCoroutine((IEnumerator)routine);
				}
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					running.AddRange(go.GetComponents<MonoBehaviour>());
			return running;
		}

		// Awake the first time an object is active, then OnEnable or OnDisable as it turns on or off.
		internal static void Refresh(GameObject go)
		{
			if (loading)
				return;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
			{
				bool on = go.activeInHierarchy && !go.destroyed;
				if (on && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake", null);
					on = !go.destroyed;
				}
				if (on != b.enabledNow)
				{
					b.enabledNow = on;
					Call(b, on ? "OnEnable" : "OnDisable", null);
				}
			}
			foreach (Transform child in go.transform)
				Refresh(child.gameObject);
		}

		internal static void DestroyNow(GameObject go)
		{
			if (go.destroyed)
				return;
			go.destroyed = true;
			Refresh(go);
			foreach (Transform child in go.transform)
				DestroyNow(child.gameObject);
			foreach (Component c in go.components)
				c.destroyed = true;
			if (go.transform.parentTransform)
				go.transform.parentTransform.children.Remove(go.transform);
			objects.Remove(go);
		}

		internal static GameObject Clone(GameObject original)
		{
			GameObject copy = (GameObject)original.Copy();
			copy.components = new List<Component>();
			copy.keep = false;
			foreach (Component c in original.components)
			{
				Component k = (Component)c.Copy();
				if (k is MonoBehaviour)
					((MonoBehaviour)k).awoken = ((MonoBehaviour)k).started = ((MonoBehaviour)k).enabledNow = false;
				if (k is Transform)
				{
					((Transform)k).children = new List<Transform>();
					((Transform)k).parentTransform = null;
				}
				copy.Attach(k);
			}
			objects.Add(copy);
			foreach (Transform child in original.transform)
				Clone(child.gameObject).transform.SetParent(copy.transform, false);
			return copy;
		}

		/// <summary>
		/// Only WaitForSeconds delays a coroutine here; any other yielded value resumes it next
		/// frame, unlike Unity's other yield instructions.
		/// </summary>
		internal static void Step(Routine r)
		{
			r.frame = frame;
			if (!r.routine.MoveNext())
				routines.Remove(r);
			else
				r.due = Time.time + (r.routine.Current is WaitForSeconds ? ((WaitForSeconds)r.routine.Current).seconds : 0);
		}

		// Calls a method of any visibility with the value or with none; false when there is none.
		internal static bool Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Method(b.GetType(), name, value);
			if (m == null)
				return false;
			Run(b, m, value);
			return true;
		}

		internal static object Run(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Method(b.GetType(), name, value);
			return m == null ? null : Run(b, m, value);
		}

		// An exception in a script is printed and the game goes on, as in Unity.
		static object Run(MonoBehaviour b, MethodInfo m, object value)
		{
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + m.Name + ")");
				return null;
			}
		}

		static MethodInfo Method(Type type, string name, object value)
		{
			string key = type.FullName + "." + name + "/" + (value == null ? "" : value.GetType().FullName);
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					ParameterInfo[] p = m.GetParameters();
					if (m.Name == name && (p.Length == 0 || (p.Length == 1 && value != null && p[0].ParameterType.IsInstanceOfType(value))))
						found = m;
				}
			return methods[key] = found;
		}
	}
}
