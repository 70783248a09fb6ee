// Stand-in for Unity's engine services and plain components that the game's scripts call: time,
// input, saved prefs, the application, logging, resources, physics, rendering and sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }
	public enum TouchPhase { Moved }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	// Set by the host for one frame.
	public static class Input
	{
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static Touch[] touches = new Touch[0];

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return HasKey(key) && values[key] is int ? (int)values[key] : 0; }
		public static string GetString(string key) { return HasKey(key) ? values[key] as string ?? "" : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Loaded at the end of the frame.
		public static void LoadLevel(string name)
		{
			Host.levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Host.quit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// No resources are shipped here.
	public static class Resources
	{
		public static Object Load(string path) { return null; }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool freezeRotation;
	}

	public class Collider : Component
	{
	}

	public class Camera : Component
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;

		// Each renderer gets its own material the first time it is read.
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public SortedDictionary<string, Color> colors = new SortedDictionary<string, Color>();

		public void SetColor(string name, Color value) { colors[name] = value; }
	}

	// Missing art: a blank placeholder known by its name.
	public class Sprite : Object
	{
	}

	// Sound is a device: the stand-in plays nothing.
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool playOnAwake = true;

		public void Play() { }
	}

	public class AudioListener : Component
	{
		public static bool pause;
	}
}
