// Stand-in for the Unity player (the device): host/ drives it frame by frame and plays it with
// typed commands. Show prints the texts of the active UI; there is no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class EnginePlayer
	{
		// Text assets: Resources.Load<TextAsset>("a/b") and asset bundle assets read DataPath/a/b
		// with the first of these extensions that exists.
		internal static readonly string[] TextExtensions = { ".xml", ".plist", ".txt", ".json", ".bytes", "" };

		public static string DataPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Data");
		public static string PersistentDataPath { get; set; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "WelriMexPlayer");
		public static float FrameSeconds { get; set; } = 1f / 30f;
		public static Dictionary<string, Action> Scenes { get; } = new Dictionary<string, Action>();
		// The component a prefab carries, by the prefab's name, where code asks it for an interface
		// or a base class that the placeholder can't pick by itself.
		public static Dictionary<string, Type> PrefabComponents { get; } = new Dictionary<string, Type>();
		// How many elements a prefab's serialized list or array holds, by "Type.field" (the type that
		// declares the field) or, for one prefab, "prefab/Type.field", where the code relies on the
		// count; others get a guess.
		public static Dictionary<string, int> ListLengths { get; } = new Dictionary<string, int>();
		// The serialized fields, by "Type.field", whose object the prefab holds inactive.
		public static HashSet<string> Inactive { get; } = new HashSet<string>();
		// The handler, by name, of the component declaring a serialized button field ("Type.field"),
		// that the prefab's button calls when clicked.
		public static Dictionary<string, string> ButtonHandlers { get; } = new Dictionary<string, string>();
		// What a prefab links beyond blank objects, by the name of the component's type: called with
		// the component once its serialized fields are filled.
		public static Dictionary<string, Action<Component>> PrefabLinks { get; } = new Dictionary<string, Action<Component>>();
		// What an animator controller asset holds, by "Type/state" (a component beside the animator,
		// and a state it plays): the events its clip raises at its end, and the state that follows
		// (the same one when it loops).
		public static Dictionary<string, string[]> AnimationEvents { get; } = new Dictionary<string, string[]>();
		public static Dictionary<string, string> AnimationNext { get; } = new Dictionary<string, string>();
		public static bool HasQuit { get; internal set; }

		public static void Frame()
		{
			Engine.Frame(FrameSeconds);
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames && !HasQuit; i++)
			{
				Frame();
			}
		}

		// The player shuts down: every scene object goes, those kept across scenes too, and time runs
		// at its normal speed again for the next start (a start left paused had stopped it).
		public static void Shutdown()
		{
			foreach (GameObject root in Engine.s_objects.Where(g => !g.m_asset && g.m_transform.m_parent == null).ToArray())
			{
				Engine.DestroyNow(root);
			}
			Time.timeScale = 1f;
			HasQuit = false;
		}

		// A blank GameObject that stands in for a scene object or prefab: components asked of it
		// are added on first request (see Resources.Load).
		public static GameObject Placeholder(string name)
		{
			var go = new GameObject(name);
			go.m_placeholder = true;
			return go;
		}

		public static string Execute(string command)
		{
			string[] words = (command ?? "").Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				return "";
			}
			string arg = words.Length > 1 ? words[1] : "";
			GameObject target = null;
			if (words[0] == "tap" || words[0] == "toggle" || words[0] == "fill")
			{
				target = FindActive(arg);
				if (target == null)
				{
					return "no active object named " + arg;
				}
			}
			switch (words[0])
			{
				case "tap":
					Tap(target);
					Frame();
					return "tapped " + arg;
				case "toggle":
					var toggle = (Toggle)target.Peek(typeof(Toggle));
					if (toggle == null)
					{
						return arg + " is not a toggle";
					}
					Tap(target);
					Frame();
					return arg + (toggle.isOn ? " on" : " off");
				case "fill":
					var input = (InputField)target.Peek(typeof(InputField));
					if (input == null)
					{
						return arg + " is not an input field";
					}
					input.text = words.Length > 2 ? words[2] : "";
					input.onEndEdit.Invoke(input.text);
					Frame();
					return arg + " = " + input.text;
				case "key":
					if (!Enum.TryParse(arg, true, out KeyCode key))
					{
						return "no key " + arg;
					}
					Input.Press(key);
					Frame();
					return "pressed " + key;
				case "pause":
					if (arg != "on" && arg != "off")
					{
						return "pause on|off";
					}
					// The app goes to the background (on) or comes back (off), as the player tells
					// every script.
					bool paused = arg == "on";
					Engine.SendToAll(paused ? "OnApplicationFocus" : "OnApplicationPause", false);
					Engine.SendToAll(paused ? "OnApplicationPause" : "OnApplicationFocus", true);
					Frame();
					return "paused " + arg;
				case "wait":
					int.TryParse(arg, out int n);
					Run(Math.Max(n, 1));
					return "";
				case "show":
					return Show();
				case "quit":
					Application.Quit();
					return "quit";
				default:
					return "commands: tap NAME, toggle NAME, fill NAME TEXT, key KEY, pause on|off, wait N, show, quit";
			}
		}

		public static string Show()
		{
			var sb = new StringBuilder();
			foreach (GameObject root in Engine.s_objects.Where(g => g.m_transform.m_parent == null && g.activeInHierarchy).ToArray())
			{
				foreach (GameObject go in Engine.Tree(root).Where(g => g.activeInHierarchy))
				{
					foreach (Component c in go.m_components)
					{
						if (c is Graphic g && g.enabled && c.GetType().GetProperty("text", typeof(string)) is PropertyInfo p)
						{
							string text = Regex.Replace((string)p.GetValue(c) ?? "", "<[^>]*>", "").Replace("\r", "").Replace('\n', ' ').Trim();
							Selectable s = SelectableAbove(go);
							if (text.Length > 0)
							{
								sb.AppendLine(s != null ? text + "  [" + s.name + "]" : text);
							}
						}
						else if (c is Selectable s && s.enabled && s.interactable && !Engine.InChildren(go, typeof(Text), false).Any())
						{
							sb.AppendLine("[" + go.name + "]");
						}
					}
				}
			}
			return sb.ToString().TrimEnd();
		}

		static Selectable SelectableAbove(GameObject go)
		{
			for (Transform t = go.m_transform; t != null; t = t.m_parent)
			{
				if (t.m_gameObject.Peek(typeof(Selectable)) is Selectable s)
				{
					return s;
				}
			}
			return null;
		}

		static GameObject FindActive(string name)
		{
			return Engine.s_objects.LastOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		internal static void Tap(GameObject go)
		{
			var data = new PointerEventData(EventSystem.current) { pointerPress = go, pointerEnter = go };
			Bubble<IPointerDownHandler>(go, h => h.OnPointerDown(data));
			Bubble<IPointerUpHandler>(go, h => h.OnPointerUp(data));
			Bubble<IPointerClickHandler>(go, h => h.OnPointerClick(data));
		}

		static void Bubble<T>(GameObject go, Action<T> send) where T : class
		{
			for (Transform t = go.m_transform; t != null; t = t.m_parent)
			{
				T[] handlers = t.m_gameObject.m_components.Where(c => c is T && !c.m_destroyed && (!(c is Behaviour b) || b.isActiveAndEnabled)).Cast<T>().ToArray();
				if (handlers.Length > 0)
				{
					foreach (T h in handlers)
					{
						try
						{
							send(h);
						}
						catch (Exception e)
						{
							Debug.LogException(e);
						}
					}
					return;
				}
			}
		}
	}
}
