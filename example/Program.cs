// The host's part: starts the game at its first scene, runs the frames and takes a player's input as
// commands typed one a line (README lists them), printing what the player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program
{
	// How far apart the two fingers of a pinch are.
	static float spread = 100;

	static void Main(string[] args)
	{
		// The store the game is built for: Google Play, or the one named.
		if (args.Length > 0)
			Scenes.market = (Market)Enum.Parse(typeof(Market), args[0]);
		Host.sceneBuilder = Scenes.Build;
		Host.LoadScene("splash");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			try
			{
				Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				Console.WriteLine("? " + line + ": " + e.Message);
			}
	}

	static void Command(string[] w)
	{
		switch (w.Length == 0 ? "" : w[0])
		{
			case "":
				return;
			case "wait":
				for (float t = 0; t < Number(w[1]) && !Host.quit; t += Host.frameTime)
					Host.Frame();
				return;
			case "send":
				Send(Named(w[1]), w[2], w.Length > 3 ? w[3] : null);
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
				// An interstitial on the screen takes the back key and closes.
				if (key != KeyCode.Escape || !Chartboost.CloseInterstitial())
					Host.Key(key);
				return;
			case "press":
				Named(w[1]).GetComponent<DialogButton>().Press();
				break;
			case "enter":
				GameObject place = Named(w[1]);
				GameObject car = GameObject.FindGameObjectWithTag("Player");
				car.transform.position = place.transform.position;
				place.SendMessage("OnTriggerEnter", car.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
				break;
			case "tap":
				GameObject tapped = Named(w[1]);
				if (tapped.GetComponent<Collider>())
					tapped.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
				break;
			case "drag":
				PointerEventData drag = new PointerEventData { delta = new Vector2(Number(w[2]), Number(w[3])) };
				GameObject control = Named(w[1]);
				control.GetComponent<IPointerDownHandler>().OnPointerDown(drag);
				control.GetComponent<IDragHandler>().OnDrag(drag);
				break;
			case "release":
				Named(w[1]).GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
				break;
			case "touch":
				Host.Touches(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(Number(w[1]), Number(w[2])) });
				return;
			case "pinch":
				float d = Number(w[1]) / 2;
				spread += 2 * d;
				Host.Touches(Finger(-spread / 2, -d), Finger(spread / 2, d));
				return;
			case "show":
				if (w.Length > 1)
					Show(Named(w[1], true));
				else
					Screen();
				return;
			case "prefs":
				foreach (KeyValuePair<string, object> pref in Host.Prefs)
					Console.WriteLine(pref.Key + " = " + pref.Value);
				return;
			default:
				throw new ArgumentException("unknown command");
		}
		Host.Frame();
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static Touch Finger(float x, float dx)
	{
		return new Touch { phase = TouchPhase.Moved, position = new Vector2(x, 0), deltaPosition = new Vector2(dx, 0) };
	}

	// An object by name, or by path as Parent/Child; an inactive one only when asked.
	static GameObject Named(string path, bool inactiveToo = false)
	{
		string[] names = path.Split('/');
		GameObject go = Host.Objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == names[0]);
		for (int i = 1; go && i < names.Length; i++)
			go = go.transform.Find(names[i]) ? go.transform.Find(names[i]).gameObject : null;
		if (!go || !(inactiveToo || go.activeInHierarchy))
			throw new KeyNotFoundException("no object " + path + " on the screen");
		return go;
	}

	// Presses a button wired to the method, when it is interactable; a dialog's button is pressed on its dialog.
	static void Send(GameObject go, string method, string arg)
	{
		Button button = go.GetComponent<Button>();
		if (button && !button.interactable)
			Console.WriteLine(go.name + " is not interactable");
		else if (Host.Objects.Any(o => o.GetComponent<DialogButton>()?.method == method))
			Console.WriteLine(method + " is pressed on its dialog");
		else
			go.SendMessage(method, Arg(go, method, arg));
	}

	// The button's argument as the method takes it: a number, a flag, a string or an object.
	static object Arg(GameObject go, string method, string arg)
	{
		if (arg == null)
			return null;
		foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
			foreach (MethodInfo m in b.GetType().GetMethods())
				if (m.Name == method && m.GetParameters().Length == 1)
				{
					Type type = m.GetParameters()[0].ParameterType;
					return type == typeof(Transform) ? Named(arg).transform : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
				}
		return arg;
	}

	// The scene and the controls on the screen, each with its text.
	static void Screen()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + (Time.timeScale < 1 ? ", game held" : "") + (AudioListener.pause ? ", sound paused" : ""));
		foreach (GameObject go in Host.Objects)
			if (!go.transform.parent)
				Screen(go.transform, "  ");
	}

	static void Screen(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf)
			return;
		if (t is RectTransform)
			Console.WriteLine(indent + t.gameObject.name + State(t.gameObject, false));
		foreach (Transform child in t)
			Screen(child, indent + "  ");
	}

	static void Show(GameObject go)
	{
		Transform t = go.transform;
		Console.WriteLine(go.name + (go.activeInHierarchy ? " active" : " inactive") + " position " + t.position + " rotation " + t.eulerAngles + " scale " + t.localScale + State(go, true));
	}

	// Its controls' state; the colours in full only.
	static string State(GameObject go, bool full)
	{
		string s = "";
		foreach (Component c in go.GetComponents<Component>())
			if (c is Text text)
				s += " \"" + text.text + "\"" + (full ? " " + text.color : "");
			else if (c is Image image)
				s += " image " + (image.sprite ? image.sprite.name : "none") + (full ? " " + image.color : "");
			else if (c is Button button)
				s += " interactable " + button.interactable;
			else if (c is Toggle toggle)
				s += " ticked " + toggle.isOn;
			else if (c is Renderer renderer)
				s += " renderer " + (renderer.enabled ? "on" : "off") + string.Concat(renderer.material.colors.Select(p => " " + p.Key + " " + p.Value));
		return s;
	}
}
