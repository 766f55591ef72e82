// Stand-in for the Unity engine's player loop: object registry, lifecycle messages by reflection,
// coroutines, Invoke, deferred Destroy, Instantiate (copy of serialized fields) and the
// placeholders that stand in for prefabs (see DESIGN.md, "The start").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour m_owner;
			public string m_method;
			public float m_at;
			public float m_repeat;
		}

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> s_destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Invocation> s_invokes = new List<Invocation>();
		internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		static readonly HashSet<Type> s_filling = new HashSet<Type>();
		const BindingFlags kAll = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// A message method as Unity finds it: the most derived one of that name, with one parameter
		// when an argument is given (else without), public or not.
		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + withArg;
			if (!s_methods.TryGetValue(key, out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					found = t.GetMethods(kAll).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (withArg ? 1 : 0) && !m.IsGenericMethodDefinition);
				}
				s_methods[key] = found ?? (withArg ? FindMethod(type, name, false) : null);
			}
			return s_methods[key];
		}

		internal static void Call(Component c, string name, params object[] args)
		{
			MethodInfo m = FindMethod(c.GetType(), name, args.Length > 0);
			if (m == null)
			{
				return;
			}
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator routine && c is MonoBehaviour mb && name == "Start")
				{
					StartCoroutine(mb, routine, null);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}

		internal static bool Awoken(Component c)
		{
			return c.m_awoken;
		}

		internal static void Activate(Component c)
		{
			if (!(c is MonoBehaviour mb) || c.m_destroyed)
			{
				return;
			}
			if (!c.m_awoken)
			{
				c.m_awoken = true;
				Call(c, "Awake");
			}
			if (mb.m_Enabled && !c.m_destroyed && c.m_gameObject.activeInHierarchy)
			{
				Call(c, "OnEnable");
			}
		}

		static void Deactivate(Component c)
		{
			if (c is MonoBehaviour mb && c.m_awoken && mb.m_Enabled && !c.m_destroyed)
			{
				Call(c, "OnDisable");
			}
			StopCoroutines(r => r.m_owner == c);
		}

		internal static void ChangeHierarchy(GameObject go, Action change)
		{
			bool was = go.activeInHierarchy;
			change();
			bool now = go.activeInHierarchy;
			if (was != now)
			{
				Propagate(go, now, true);
			}
		}

		static void Propagate(GameObject go, bool active, bool root)
		{
			if (!root && !go.m_activeSelf)
			{
				return;
			}
			foreach (Component c in go.m_components.ToArray())
			{
				if (go.activeInHierarchy != active)
				{
					return;
				}
				if (active)
				{
					Activate(c);
				}
				else
				{
					Deactivate(c);
				}
			}
			foreach (Transform child in go.m_transform.m_children.ToArray())
			{
				Propagate(child.m_gameObject, active, false);
			}
		}

		internal static IEnumerable<Component> InChildren(GameObject go, Type type, bool includeInactive)
		{
			for (Transform t = go.m_transform; t != null && !includeInactive; t = t.m_parent)
			{
				if (!t.m_gameObject.m_activeSelf)
				{
					yield break;
				}
			}
			foreach (Component c in go.m_components.ToArray())
			{
				if (type.IsInstanceOfType(c) && !c.m_destroyed)
				{
					yield return c;
				}
			}
			foreach (Transform child in go.m_transform.m_children.ToArray())
			{
				foreach (Component c in InChildren(child.m_gameObject, type, includeInactive))
				{
					yield return c;
				}
			}
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.m_transform.m_children.ToArray())
			{
				foreach (GameObject g in Tree(child.m_gameObject))
				{
					yield return g;
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj))
			{
				return;
			}
			if (obj is GameObject go)
			{
				GameObject[] tree = Tree(go).ToArray();
				foreach (GameObject g in tree.Where(g => g.activeInHierarchy).ToArray())
				{
					foreach (Component c in g.m_components.ToArray())
					{
						Deactivate(c);
					}
				}
				foreach (GameObject g in tree.Reverse())
				{
					foreach (Component c in g.m_components.ToArray())
					{
						Kill(c);
					}
					g.m_destroyed = true;
				}
				s_objects.RemoveAll(g => g.m_destroyed);
				if (go.m_transform.m_parent != null)
				{
					go.m_transform.m_parent.m_children.Remove(go.m_transform);
				}
			}
			else if (obj is Component c)
			{
				if (c is Transform)
				{
					// Destroying a Transform does nothing and logs nothing, whereas Unity logs an
					// error and leaves the component in place.
					return;
				}
				if (c.m_gameObject.activeInHierarchy)
				{
					Deactivate(c);
				}
				Kill(c);
				c.m_gameObject.m_components.Remove(c);
			}
			else
			{
				obj.m_destroyed = true;
			}
		}

		static void Kill(Component c)
		{
			if (c.m_awoken && c is MonoBehaviour)
			{
				Call(c, "OnDestroy");
			}
			c.m_destroyed = true;
			s_invokes.RemoveAll(i => i.m_owner == c);
			StopCoroutines(r => r.m_owner == c);
		}

		// Instantiate: copies the tree with its components; serialized fields are copied and
		// references inside the copied tree point at the copies, as Unity does.
		internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
		{
			if (Object.IsNull(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject ?? (original as Component)?.m_gameObject;
			if (source == null)
			{
				// Assets are copied member by member, so a reference field such as a byte array is
				// shared with the original, whereas Unity's copy gets its own serialized data.
				Object asset = original.CloneAsset();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, map);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
			{
				if (pair.Key is Component from)
				{
					CopyFields(from, (Component)pair.Value, map);
				}
			}
			if (parent != null)
			{
				copy.m_transform.m_parent = parent;
				parent.m_children.Add(copy.m_transform);
			}
			if (position.HasValue)
			{
				copy.m_transform.position = position.Value;
				copy.m_transform.rotation = rotation.Value;
			}
			if (copy.activeInHierarchy)
			{
				Propagate(copy, true, true);
			}
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name);
			go.m_activeSelf = source.m_activeSelf;
			go.m_placeholder = source.m_placeholder;
			go.layer = source.layer;
			map[source] = go;
			map[source.m_transform] = go.m_transform;
			foreach (Component c in source.m_components)
			{
				if (!(c is Transform) && !c.m_destroyed)
				{
					var n = (Component)Activator.CreateInstance(c.GetType(), true);
					n.m_gameObject = go;
					go.m_components.Add(n);
					map[c] = n;
				}
			}
			foreach (Transform child in source.m_transform.m_children)
			{
				GameObject sub = CopyTree(child.m_gameObject, map);
				sub.m_transform.m_parent = go.m_transform;
				go.m_transform.m_children.Add(sub.m_transform);
			}
			return go;
		}

		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != typeof(Component) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(kAll))
				{
					if (!f.IsStatic && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))
						&& !typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						yield return f;
					}
				}
			}
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in SerializedFields(from.GetType()))
			{
				f.SetValue(to, CopyValue(f.GetValue(from), map));
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
			{
				return map.TryGetValue(o, out Object mapped) ? mapped : o;
			}
			if (value is Events.UnityEventBase e)
			{
				var copy = (Events.UnityEventBase)Activator.CreateInstance(value.GetType(), true);
				copy.m_PersistentCalls.AddRange(e.m_PersistentCalls.Select(p => new KeyValuePair<Component, string>((Component)CopyValue(p.Key, map), p.Value)));
				return copy;
			}
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
				{
					copy.SetValue(CopyValue(copy.GetValue(i), map), i);
				}
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
				{
					copy.Add(CopyValue(item, map));
				}
				return copy;
			}
			// Any other value is returned as it stands, so an instance of a serializable class is
			// shared by the original and the copy, whereas Unity's Instantiate gives the copy an
			// instance of its own.
			return value;
		}

		// A component asked of a placeholder is the one its prefab would carry: its serialized
		// fields are given what deserializing would give, and each component or GameObject field
		// a blank placeholder child.
		internal static void FillPlaceholder(Component c)
		{
			Type type = c.GetType();
			if (!s_filling.Add(type))
			{
				return;
			}
			try
			{
				foreach (FieldInfo f in SerializedFields(type))
				{
					string key = f.DeclaringType.Name + "." + f.Name;
					bool counted = EnginePlayer.ListLengths.TryGetValue(c.m_gameObject.name + "/" + key, out int count) || EnginePlayer.ListLengths.TryGetValue(key, out count);
					// The prefab's list replaces a list the field starts with, where the host names its count.
					if (f.GetValue(c) == null || f.GetValue(c) is Object o && Object.IsNull(o) || counted && f.GetValue(c) is ICollection items && items.Count == 0)
					{
						f.SetValue(c, Blank(c, f.FieldType, f.Name, counted ? count : kPlaceholderListLength));
						if (EnginePlayer.Inactive.Contains(key) && f.GetValue(c) is Component inactive)
						{
							inactive.gameObject.SetActive(false);
						}
						if (EnginePlayer.ButtonHandlers.TryGetValue(key, out string handler) && f.GetValue(c) is UI.Button button)
						{
							button.onClick.m_PersistentCalls.Add(new KeyValuePair<Component, string>(c, handler));
						}
					}
				}
				if (EnginePlayer.PrefabLinks.TryGetValue(type.Name, out Action<Component> link))
				{
					link(c);
				}
				// As the editor does when a selectable is added: its target graphic is the image beside it.
				if (c is UI.Selectable s && s.image == null)
				{
					s.image = c.gameObject.GetComponent<UI.Image>();
				}
			}
			finally
			{
				s_filling.Remove(type);
			}
		}

		// How many blank elements a serialized array or list of objects gets unless the host names
		// the prefab's count (EnginePlayer.ListLengths): code indexes such lists by grade, symbol
		// and the like.
		const int kPlaceholderListLength = 10;

		static bool Blankable(Type type)
		{
			return type == typeof(GameObject) || typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && !s_filling.Contains(type)
				&& (typeof(Component).IsAssignableFrom(type) || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null);
		}

		static object Blank(Component owner, Type type, string name, int count)
		{
			if (type == typeof(string))
			{
				return "";
			}
			if (typeof(Component).IsAssignableFrom(type) && s_filling.Contains(type))
			{
				// A link back to the component being filled above: the screen that holds this view.
				for (Transform t = owner.m_gameObject.m_transform; t != null; t = t.m_parent)
				{
					if (t.m_gameObject.Peek(type) is Component up)
					{
						return up;
					}
				}
				return null;
			}
			if (Blankable(type))
			{
				if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
				{
					var asset = (Object)Activator.CreateInstance(type, true);
					asset.name = name;
					return asset;
				}
				GameObject child = BlankChild(owner.m_gameObject, name);
				return type == typeof(GameObject) ? (object)child : child.GetComponent(type);
			}
			bool list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
			if (type.IsArray || list)
			{
				Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				count = Blankable(element) ? count : 0;
				IList items = type.IsArray ? Array.CreateInstance(element, count) : (IList)Activator.CreateInstance(type);
				for (int i = 0; i < count; i++)
				{
					object item = Blank(owner, element, name + i, 0);
					if (type.IsArray)
					{
						items[i] = item;
					}
					else
					{
						items.Add(item);
					}
				}
				return items;
			}
			if (typeof(Object).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface || typeof(Delegate).IsAssignableFrom(type))
			{
				return null;
			}
			if (typeof(Events.UnityEventBase).IsAssignableFrom(type)
				|| type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null)
			{
				return Activator.CreateInstance(type);
			}
			return null;
		}

		internal static GameObject BlankChild(GameObject parent, string name)
		{
			var child = new GameObject(name);
			child.m_placeholder = true;
			child.m_transform.m_parent = parent.m_transform;
			parent.m_transform.m_children.Add(child.m_transform);
			return child;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (routine == null)
			{
				return null;
			}
			if (owner == null || !owner.m_gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the game object '" + owner?.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
			s_coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(Predicate<Coroutine> match)
		{
			foreach (Coroutine co in s_coroutines.Where(c => match(c)).ToArray())
			{
				co.m_done = true;
				s_coroutines.Remove(co);
			}
		}

		static void Step(Coroutine co)
		{
			co.m_wait = null;
			co.m_frame = Time.frameCount;
			co.m_endOfFrame = false;
			bool more;
			try
			{
				more = co.m_routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				more = false;
			}
			if (!more)
			{
				Finish(co);
				return;
			}
			object current = co.m_routine.Current;
			if (current is WaitForSeconds wait)
			{
				co.m_resumeAt = Time.time + wait.m_Seconds;
			}
			else if (current is WaitForEndOfFrame)
			{
				co.m_endOfFrame = true;
			}
			else if (current is Coroutine inner)
			{
				co.m_wait = inner;
			}
			else if (current is IEnumerator nested && !(current is CustomYieldInstruction))
			{
				co.m_wait = StartCoroutine(co.m_owner, nested, null);
			}
			else
			{
				co.m_wait = current;
			}
			if (co.m_wait is Coroutine c && c.m_done)
			{
				co.m_wait = null;
			}
			co.m_resumeAt = current is WaitForSeconds ? co.m_resumeAt : 0f;
		}

		static void Finish(Coroutine co)
		{
			co.m_done = true;
			s_coroutines.Remove(co);
			foreach (Coroutine waiter in s_coroutines.Where(w => w.m_wait == co).ToArray())
			{
				if (!waiter.m_done)
				{
					Step(waiter);
				}
			}
		}

		static bool Ready(Coroutine co, bool endOfFrame)
		{
			if (co.m_done || co.m_endOfFrame != endOfFrame || !endOfFrame && co.m_frame >= Time.frameCount || Time.time < co.m_resumeAt)
			{
				return false;
			}
			switch (co.m_wait)
			{
				case Coroutine inner:
					return inner.m_done;
				case CustomYieldInstruction custom:
					return !custom.keepWaiting;
				case AsyncOperation op:
					return op.isDone;
				default:
					return true;
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (Ready(co, endOfFrame))
				{
					Step(co);
				}
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (!go.m_destroyed && go.activeInHierarchy)
				{
					foreach (Component c in go.m_components.ToArray())
					{
						if (c is MonoBehaviour mb && mb.m_Enabled && !mb.m_destroyed && go.activeInHierarchy)
						{
							yield return mb;
						}
					}
				}
			}
		}

		internal static void Frame(float seconds)
		{
			Time.Advance(seconds);
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (!mb.m_started && mb.m_awoken)
				{
					mb.m_started = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.m_started)
				{
					Call(mb, "Update");
				}
			}
			foreach (Animator animator in s_objects.ToArray().Where(g => !g.m_destroyed && g.activeInHierarchy).SelectMany(g => g.m_components.ToArray().OfType<Animator>()).ToArray())
			{
				if (animator.isActiveAndEnabled)
				{
					animator.Advance(Time.deltaTime);
				}
			}
			foreach (Invocation inv in s_invokes.ToArray())
			{
				if (inv.m_at <= Time.time && s_invokes.Contains(inv))
				{
					if (inv.m_repeat > 0f)
					{
						inv.m_at += inv.m_repeat;
					}
					else
					{
						s_invokes.Remove(inv);
					}
					Call(inv.m_owner, inv.m_method);
				}
			}
			RunCoroutines(false);
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.m_started)
				{
					Call(mb, "LateUpdate");
				}
			}
			RunCoroutines(true);
			foreach (KeyValuePair<Object, float> entry in s_destroyQueue.ToArray())
			{
				if (entry.Value <= Time.time)
				{
					s_destroyQueue.Remove(entry);
					DestroyNow(entry.Key);
				}
			}
			SceneManagement.SceneManager.LoadPending();
			Input.EndFrame();
		}

		internal static void SendToAll(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in Behaviours().ToArray())
			{
				Call(mb, message, args);
			}
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal string m_methodName;
		internal object m_wait;
		internal float m_resumeAt;
		internal int m_frame;
		internal bool m_endOfFrame;
		internal bool m_done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }

		public object Current
		{
			get { return null; }
		}

		public bool MoveNext()
		{
			return keepWaiting;
		}

		public virtual void Reset()
		{
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_done;

		public bool isDone
		{
			get { return m_done; }
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get; set; } = 1f;

		internal static void Advance(float seconds)
		{
			frameCount++;
			unscaledDeltaTime = seconds;
			// This advances by the simulated frame length, not by wall-clock time as in Unity, so
			// it only moves when a frame runs.
			realtimeSinceStartup += seconds;
			// No cap is applied, unlike Unity, where deltaTime is limited by
			// Time.maximumDeltaTime, a third of a second by default.
			deltaTime = seconds * timeScale;
			time += deltaTime;
		}
	}
}
