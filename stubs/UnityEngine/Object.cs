// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public partial class Object
	{
		static int s_NextID = 1;
		internal bool m_Destroyed;
		internal bool m_KeepOnLoad;
		readonly int m_InstanceID = s_NextID++;
		string m_Name = "";

		public virtual string name { get { return m_Name; } set { m_Name = value ?? ""; } }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return m_InstanceID; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t)
		{
			if (IsNull(o)) return;
			if (t > 0f) { Host.DestroyLater(o, Time.time + t); return; }
			Host.QueueDestroy(o);
		}
		public static void DestroyImmediate(Object o) { if (!IsNull(o)) Host.DestroyNow(o); }
		/// <summary>
		/// The allowAssets argument is ignored in this stub, unlike Unity, which refuses to destroy
		/// assets unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object o, bool allowAssets) { DestroyImmediate(o); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
			// Unity honours DontDestroyOnLoad only for root objects and warns for any other; this
			// stub instead marks the root of whatever hierarchy the object belongs to.
			if (go != null) go.transform.root.gameObject.m_KeepOnLoad = true;
			else if (o != null) o.m_KeepOnLoad = true;
		}
		public static Object Instantiate(Object original) { return Host.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original, null, null); }
		public static T FindObjectOfType<T>() where T : Object { foreach (GameObject go in Host.AllObjects()) { T c = go.GetComponent<T>(); if (c != null) return c; } return null; }
		public static Object FindObjectOfType(Type t) { foreach (GameObject go in Host.AllObjects()) { Component c = go.GetComponent(t); if (c != null) return c; } return null; }
		public static Object[] FindObjectsOfType(Type t)
		{
			List<Object> l = new List<Object>();
			foreach (GameObject go in Host.AllObjects()) { if (t == typeof(GameObject)) l.Add(go); else l.AddRange(go.GetComponents(t)); }
			return l.ToArray();
		}

		// a fresh instance for Instantiate; engine types copy all their fields
		internal virtual void CopyFieldsTo(Object dst, Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsLiteral || f.Name == "m_GameObject") continue;
					bool engine = t.Namespace == "UnityEngine";
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (!engine && f.GetCustomAttribute<NonSerializedAttribute>() != null) continue;
					f.SetValue(dst, Host.Remap(f.GetValue(this), map, engine));
				}
			dst.name = name;
		}
	}

	public sealed partial class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_IsPrefab;
		Transform m_Transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, new Type[0]) { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			Host.Register(this);
			foreach (Type t in components) AddComponent(t);
		}
		internal GameObject(string name, bool noTransform) { this.name = name; Host.Register(this); }

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_ActiveSelf; } }
		public bool activeInHierarchy
		{
			get { for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.m_ActiveSelf || t.gameObject.m_IsPrefab) return false; return !m_Destroyed; }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			// Turning an object off only clears the flag here, while Unity calls OnDisable on its
			// active behaviours.
			if (value && activeInHierarchy) Host.AwakeTree(this);
		}
		/// <summary>
		/// This is a plain string comparison in this stub, while Unity reports an error for a tag
		/// that is not defined.
		/// </summary>
		public bool CompareTag(string t) { return tag == t; }

		public Component AddComponent(Type t)
		{
			if (t == typeof(Transform)) return m_Transform;
			Component c = (Component)Activator.CreateInstance(t, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (activeInHierarchy) Host.AwakeComponent(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Host.FindType(className)); }
		internal void AttachTransform(Transform t) { m_Transform = t; t.m_GameObject = this; m_Components.Insert(0, t); }

		public Component GetComponent(Type t)
		{
			foreach (Component c in m_Components) if (!c.m_Destroyed && t.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() { foreach (Component c in m_Components) if (!c.m_Destroyed && c is T) return (T)(object)c; return default(T); }
		public Component GetComponent(string type) { Type t = Host.FindType(type); return t == null ? null : GetComponent(t); }
		public Component[] GetComponents(Type t) { List<Component> l = new List<Component>(); foreach (Component c in m_Components) if (!c.m_Destroyed && t.IsInstanceOfType(c)) l.Add(c); return l.ToArray(); }
		public T[] GetComponents<T>() { List<T> l = new List<T>(); foreach (Component c in m_Components) if (!c.m_Destroyed && c is T) l.Add((T)(object)c); return l.ToArray(); }
		public T GetComponentInChildren<T>() { foreach (Transform t in transform.AllInTree()) if (t.gameObject.activeInHierarchy) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; } return default(T); }
		public Component GetComponentInChildren(Type type) { foreach (Transform t in transform.AllInTree()) if (t.gameObject.activeInHierarchy) { Component c = t.gameObject.GetComponent(type); if (c != null) return c; } return null; }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> l = new List<T>();
			foreach (Transform t in transform.AllInTree()) if (includeInactive || t.gameObject.activeInHierarchy) l.AddRange(t.gameObject.GetComponents<T>());
			return l.ToArray();
		}
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> l = new List<Component>();
			foreach (Transform t in transform.AllInTree()) if (includeInactive || t.gameObject.activeInHierarchy) l.AddRange(t.gameObject.GetComponents(type));
			return l.ToArray();
		}
		public T GetComponentInParent<T>() { for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; } return default(T); }

		public void SendMessage(string method, object value)
		{
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour && !c.m_Destroyed) Host.Call(c, method, value);
		}

		public static GameObject Find(string name) { return Host.Find(name); }
		public static GameObject FindGameObjectWithTag(string tag) { foreach (GameObject go in Host.AllObjects()) if (go.tag == tag && go.activeInHierarchy) return go; return null; }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}

	public partial class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject == null ? null : m_GameObject.transform; } }
		public override string name { get { return m_GameObject != null ? m_GameObject.name : base.name; } set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }
		public bool CompareTag(string t) { return m_GameObject.tag == t; }
		public Component GetComponent(Type t) { return m_GameObject.GetComponent(t); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(string t) { return m_GameObject.GetComponent(t); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public Component GetComponentInChildren(Type t) { return m_GameObject.GetComponentInChildren(t); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public Component[] GetComponentsInChildren(Type t) { return m_GameObject.GetComponentsInChildren(t); }
		public Component[] GetComponentsInChildren(Type t, bool includeInactive) { return m_GameObject.GetComponentsInChildren(t, includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }

		public Renderer renderer { get { return m_GameObject.renderer; } }
		public Animation animation { get { return m_GameObject.animation; } }
		public AudioSource audio { get { return m_GameObject.audio; } }
		public Collider collider { get { return m_GameObject.collider; } }
		public Camera camera { get { return m_GameObject.camera; } }
		public Light light { get { return m_GameObject.light; } }
		public Rigidbody rigidbody { get { return m_GameObject.rigidbody; } }
		public GUIText guiText { get { return m_GameObject.guiText; } }
		public ParticleEmitter particleEmitter { get { return m_GameObject.particleEmitter; } }
	}

	public partial class Behaviour : Component
	{
		internal bool m_Enabled = true;
		/// <summary>
		/// Setting enabled only stores the flag in this stub, while Unity calls OnEnable or
		/// OnDisable on a behaviour of an active object when the value changes.
		/// </summary>
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public partial class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started;
		internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
		internal readonly List<KeyValuePair<string, float>> m_Invokes = new List<KeyValuePair<string, float>>();

		public Coroutine StartCoroutine(IEnumerator routine) { Coroutine c = new Coroutine(this, routine); m_Coroutines.Add(c); c.Step(); return c; }
		public Coroutine StartCoroutine(string method) { return StartCoroutine((IEnumerator)Host.Call(this, method, null)); }
		public Coroutine StartCoroutine(string method, object value) { return StartCoroutine((IEnumerator)Host.Call(this, method, value)); }
		public void Invoke(string method, float time) { m_Invokes.Add(new KeyValuePair<string, float>(method, Time.time + time)); }
		internal override void CopyFieldsTo(Object dst, Dictionary<Object, Object> map)
		{
			base.CopyFieldsTo(dst, map);
			((MonoBehaviour)dst).m_Enabled = m_Enabled;
		}
	}

	public sealed partial class WaitForSeconds
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed partial class WaitForEndOfFrame { }
	public sealed partial class WaitForFixedUpdate { }

	public sealed partial class Coroutine
	{
		readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		readonly MonoBehaviour m_Owner;
		internal bool m_Done;
		object m_Wait;
		float m_WaitUntil;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			if (routine != null) m_Stack.Push(routine); else m_Done = true;
		}
		internal bool IsDone { get { return m_Done; } }

		// one step: resumes when what it waits for is over
		internal void Step()
		{
			while (!m_Done)
			{
				if (m_Wait is WaitForSeconds && Time.time < m_WaitUntil) return;
				if (m_Wait is WWW && !((WWW)m_Wait).isDone) return;
				if (m_Wait is AsyncOperation && !((AsyncOperation)m_Wait).isDone) return;
				if (m_Wait is Coroutine && !((Coroutine)m_Wait).m_Done) return;
				m_Wait = null;
				if (m_Owner == null) { m_Done = true; return; }
				IEnumerator e = m_Stack.Peek();
				if (!e.MoveNext())
				{
					m_Stack.Pop();
					if (m_Stack.Count == 0) m_Done = true;
					continue;
				}
				object cur = e.Current;
				if (cur is IEnumerator) { m_Stack.Push((IEnumerator)cur); continue; }
				// A yielded null, WaitForEndOfFrame or WaitForFixedUpdate is held only until the
				// next Step call, unlike Unity, which waits for the end of the frame or the next
				// fixed update.
				m_Wait = cur;
				if (cur is WaitForSeconds) m_WaitUntil = Time.time + ((WaitForSeconds)cur).m_Seconds;
				return;
			}
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
