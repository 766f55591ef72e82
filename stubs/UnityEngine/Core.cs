// Stand-in for the Unity engine (UnityEngine.CoreModule): Object, GameObject, Component, Transform,
// Behaviour and MonoBehaviour with the engine's object model (hierarchy, activation, lifecycle
// messages by reflection, Instantiate, Destroy, Unity-style null for destroyed objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		static int s_nextId = 1;
		internal bool m_destroyed;
		internal int m_id = s_nextId++;
		string m_name;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		internal static bool IsNull(Object o)
		{
			return (object)o == null || o.m_destroyed;
		}

		internal virtual Object CloneAsset()
		{
			var o = (Object)MemberwiseClone();
			o.m_id = s_nextId++;
			return o;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && m_destroyed;
		}

		public override int GetHashCode()
		{
			return m_id;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
		{
			// worldPositionStays is ignored: the copy keeps the original's local position,
			// rotation and scale under the new parent, whereas Unity, given true, keeps its world
			// placement.
			return (T)Engine.Clone(original, parent, null, null);
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original, null, null, null);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (!IsNull(obj))
			{
				Engine.s_destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			}
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
		{
			// allowDestroyingAssets is ignored and assets are destroyed too, whereas Unity refuses
			// to destroy an asset unless it is true.
			Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.transform.root.gameObject.m_dontDestroy = true;
			}
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return FindObjectsOfType<T>().FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return (T[])FindObjectsOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Engine.s_objects.ToArray())
			{
				if (!go.m_destroyed && go.activeInHierarchy)
				{
					if (type.IsInstanceOfType(go))
					{
						found.Add(go);
					}
					found.AddRange(go.m_components.Where(c => type.IsInstanceOfType(c)));
				}
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
			{
				result.SetValue(found[i], i);
			}
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_placeholder;
		internal bool m_dontDestroy;
		internal bool m_asset;
		internal Transform m_transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			// Every GameObject gets a RectTransform, so GetComponent finds one on any object,
			// whereas Unity gives a GameObject made this way a plain Transform.
			m_transform = new RectTransform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			Engine.s_objects.Add(this);
		}

		public Transform transform
		{
			get { return m_transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public int layer { get; set; }

		public bool activeSelf
		{
			get { return m_activeSelf; }
		}

		public bool activeInHierarchy
		{
			get { return m_activeSelf && !m_destroyed && !m_asset && (m_transform.m_parent == null || m_transform.m_parent.m_gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf != value)
			{
				Engine.ChangeHierarchy(this, () => m_activeSelf = value);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform) || type == typeof(RectTransform))
			{
				return m_transform;
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			m_components.Add(c);
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (!req.m_Type0.IsAbstract && GetComponent(req.m_Type0) == null)
				{
					AddComponent(req.m_Type0);
				}
			}
			if (m_placeholder)
			{
				Engine.FillPlaceholder(c);
			}
			if (activeInHierarchy)
			{
				Engine.Activate(c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		internal Component Peek(Type type)
		{
			return m_components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.m_destroyed);
		}

		public Component GetComponent(Type type)
		{
			if (!typeof(Component).IsAssignableFrom(type) && !type.IsInterface)
			{
				throw new ArgumentException("GetComponent requires that the requested component '" + type.Name + "' derives from MonoBehaviour or Component or is an interface.");
			}
			Component found = Peek(type);
			if (found != null)
			{
				return found;
			}
			// On a placeholder, a missing concrete component is added and returned, unlike Unity,
			// whose GetComponent never adds a component and returns null.
			if (m_placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !m_destroyed)
			{
				return AddComponent(type);
			}
			if (m_placeholder && !m_destroyed && EnginePlayer.PrefabComponents.TryGetValue(name, out Type carried) && type.IsAssignableFrom(carried))
			{
				return AddComponent(carried);
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			return m_components.Where(c => c is T && !c.m_destroyed).Cast<T>().ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			T[] found = Engine.InChildren(this, typeof(T), includeInactive).Cast<T>().ToArray();
			// When nothing is found on a placeholder, GetComponent adds one to the object itself,
			// so the array is not empty, whereas Unity would return an empty array.
			return found.Length == 0 && m_placeholder && GetComponent<T>() is T added ? new[] { added } : found;
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = m_transform; t != null; t = t.m_parent)
			{
				if (t.m_gameObject.activeInHierarchy || m_asset)
				{
					if (t.m_gameObject.Peek(typeof(T)) is T c)
					{
						return c;
					}
				}
			}
			// When no ancestor holds one, the object's own GetComponent decides, so a placeholder
			// gains the component instead of giving null as Unity does.
			return GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			// The options argument is ignored: with no receiver nothing happens, whereas Unity
			// logs an error under RequireReceiver.
			foreach (Component c in m_components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					Engine.Call(c, methodName, value == null ? new object[0] : new[] { value });
				}
			}
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				GameObject root = Engine.s_objects.FirstOrDefault(g => !g.m_destroyed && !g.m_asset && g.m_transform.m_parent == null && g.name == parts[0]);
				Transform t = root == null ? null : root.m_transform.Find(parts[1]);
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return Engine.s_objects.FirstOrDefault(g => !g.m_destroyed && g.name == name && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool m_awoken, m_started;

		public GameObject gameObject
		{
			get { return m_gameObject; }
		}

		public Transform transform
		{
			get { return m_gameObject == null ? null : m_gameObject.m_transform; }
		}

		public override string name
		{
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return m_gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return m_gameObject.GetComponents<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return m_gameObject.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return m_gameObject.GetComponentsInChildren<T>(includeInactive);
		}

	}

	public class Behaviour : Component
	{
		[SerializeField] internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
				{
					return;
				}
				m_Enabled = value;
				if (m_gameObject != null && m_gameObject.activeInHierarchy && Engine.Awoken(this))
				{
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && m_gameObject != null && m_gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, value != null);
			object routine = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			return Engine.StartCoroutine(this, (IEnumerator)routine, methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutines(c => c.m_owner == this && c.m_methodName == methodName);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(c => c.m_owner == this);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.s_invokes.Add(new Engine.Invocation { m_owner = this, m_method = methodName, m_at = Time.time + time, m_repeat = -1f });
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		[SerializeField] internal Vector3 m_LocalPosition;
		[SerializeField] internal Quaternion m_LocalRotation = Quaternion.identity;
		[SerializeField] internal Vector3 m_LocalScale = Vector3.one;

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value); }
		}

		public Transform root
		{
			get { return m_parent == null ? this : m_parent.root; }
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return m_LocalRotation.eulerAngles; }
			set { m_LocalRotation = Quaternion.Euler(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_LocalRotation : m_parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return m_parent == null ? m_LocalScale : Vector3.Scale(m_parent.lossyScale, m_LocalScale); }
		}

		public Vector3 position
		{
			get { return m_parent == null ? m_LocalPosition : m_parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * Vector3.Scale(lossyScale, p);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale;
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public void Rotate(float x, float y, float z)
		{
			m_LocalRotation = m_LocalRotation * Quaternion.Euler(x, y, z);
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == m_parent)
			{
				return;
			}
			Vector3 world = position;
			Engine.ChangeHierarchy(m_gameObject, () =>
			{
				if (m_parent != null)
				{
					m_parent.m_children.Remove(this);
				}
				m_parent = parent;
				if (parent != null)
				{
					parent.m_children.Add(this);
				}
			});
			if (worldPositionStays)
			{
				position = world;
			}
		}

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = t.m_children.FirstOrDefault(c => c.name == part && !c.m_destroyed);
				// A placeholder makes a blank child for a name it lacks, unlike Unity, where Find
				// returns null; that child is itself a placeholder, so deeper parts of the path
				// are made too.
				if (next == null && t.m_gameObject.m_placeholder)
				{
					next = Engine.BlankChild(t.m_gameObject, part).m_transform;
				}
				if (next == null)
				{
					return null;
				}
				t = next;
			}
			return t;
		}

		public Transform FindChild(string n)
		{
			return Find(n);
		}

		public void SetSiblingIndex(int index)
		{
			if (m_parent != null)
			{
				m_parent.m_children.Remove(this);
				m_parent.m_children.Insert(Mathf.Clamp(index, 0, m_parent.m_children.Count), this);
			}
		}

		public void SetAsFirstSibling()
		{
			SetSiblingIndex(0);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		public IEnumerator GetEnumerator()
		{
			return m_children.ToList().GetEnumerator();
		}
	}

	public sealed class RectTransform : Transform
	{
		[SerializeField] Vector2 m_SizeDelta = new Vector2(100f, 100f);
		[SerializeField] Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		[SerializeField] Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		[SerializeField] Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { return new Vector2(m_LocalPosition.x, m_LocalPosition.y); }
			set { m_LocalPosition = new Vector3(value.x, value.y, m_LocalPosition.z); }
		}

		public Vector3 anchoredPosition3D
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Vector2 sizeDelta
		{
			get { return m_SizeDelta; }
			set { m_SizeDelta = value; }
		}

		public Vector2 anchorMin
		{
			get { return m_AnchorMin; }
			set { m_AnchorMin = value; }
		}

		public Vector2 anchorMax
		{
			get { return m_AnchorMax; }
			set { m_AnchorMax = value; }
		}

		public Vector2 pivot
		{
			get { return m_Pivot; }
			set { m_Pivot = value; }
		}

		public Rect rect
		{
			get { return new Rect(-m_Pivot.x * m_SizeDelta.x, -m_Pivot.y * m_SizeDelta.y, m_SizeDelta.x, m_SizeDelta.y); }
		}
	}

	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}

		public AddComponentMenu(string menuName, int order)
		{
		}
	}

	public sealed class DisallowMultipleComponent : Attribute
	{
	}
}
