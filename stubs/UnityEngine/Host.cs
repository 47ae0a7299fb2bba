// Stand-in for the Unity engine: the player loop, the object registry and scene loading that Unity does
// itself. The host (example/, tests) registers a builder per scene and steps frames through this class.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Host
	{
		/// <summary>
		/// Holds the live objects and runs one frame per Step: time advances, then Start, Update,
		/// due Invoke calls and coroutines, LateUpdate and IFrameUpdate components, and then due
		/// destroys are flushed and queued scene loads are built. Awake is held back while a build
		/// runs. Clone copies a tree while recording original-to-copy pairs in a map.
		/// </summary>
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly List<KeyValuePair<Object, float>> s_DestroyLater = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<string, AsyncOperation>> s_PendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
		static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
		static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static readonly List<Component> s_PendingAwake = new List<Component>();
		static bool s_Building;

		// what the host prints of Debug.Log; the example and tests may replace it
		public static Action<string> Log = s => Console.WriteLine(s);
		public static bool QuitRequested { get; internal set; }

		public static void AddScene(string name, Action build) { s_Scenes[name] = build; }
		public static bool HasScene(string name) { return s_Scenes.ContainsKey(name); }

		// everything back to a fresh start: no objects, time 0, no input
		public static void Reset()
		{
			Log = s => Console.WriteLine(s);
			// the scene's objects first, then those kept across scenes (as a scene unload, then the quit)
			foreach (GameObject go in s_Objects.ToArray()) if (go.transform.parent == null && !go.m_KeepOnLoad) DestroyNow(go);
			foreach (GameObject go in s_Objects.ToArray()) if (go.transform.parent == null && !go.m_Destroyed) DestroyNow(go);
			s_Objects.Clear(); s_DestroyQueue.Clear(); s_PendingAwake.Clear(); s_Building = false; s_DestroyLater.Clear(); s_PendingLoads.Clear();
			Time.Reset(); Input.Reset(); QuitRequested = false;
			Random.seed = 0;
			Application.s_LoadedLevelName = "";
		}

		// loads a scene now, as the first scene of a run
		public static void Load(string name) { LoadScene(name, false); }

		public static void Step()
		{
			Time.Advance();
			foreach (AsyncOperation op in Application.s_Operations.ToArray()) { op.m_IsDone = op.m_Started; op.m_Started = true; }
			Application.s_Operations.RemoveAll(o => o.isDone);
			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour b in all)
				if (Runs(b) && !b.m_Started) { b.m_Started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in all) if (Runs(b) && b.m_Started) Call(b, "Update", null);
			foreach (MonoBehaviour b in all)
			{
				if (b.m_Destroyed) continue;
				foreach (KeyValuePair<string, float> kv in b.m_Invokes.ToArray())
					if (Time.time >= kv.Value) { b.m_Invokes.Remove(kv); Call(b, kv.Key, null); }
				if (!b.gameObject.activeInHierarchy) continue;
				foreach (Coroutine c in b.m_Coroutines.ToArray()) c.Step();
				b.m_Coroutines.RemoveAll(c => c.IsDone);
			}
			foreach (MonoBehaviour b in all) if (Runs(b) && b.m_Started) Call(b, "LateUpdate", null);
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && go.activeInHierarchy)
					foreach (Component c in go.m_Components.ToArray()) if (c is IFrameUpdate) ((IFrameUpdate)c).FrameUpdate(Time.deltaTime);
			foreach (KeyValuePair<Object, float> kv in s_DestroyLater.ToArray())
				if (Time.time >= kv.Value) { s_DestroyLater.Remove(kv); QueueDestroy(kv.Key); }
			FlushDestroy();
			while (s_PendingLoads.Count > 0)
			{
				KeyValuePair<string, AsyncOperation> l = s_PendingLoads[0];
				s_PendingLoads.RemoveAt(0);
				LoadScene(l.Key, l.Value != null && l.Value.m_Additive);
				if (l.Value != null) l.Value.m_Started = true;
			}
		}

		static bool Runs(MonoBehaviour b) { return !b.m_Destroyed && b.m_Enabled && b.m_Awoken && b.gameObject.activeInHierarchy; }
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> l = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed) foreach (Component c in go.m_Components) if (c is MonoBehaviour) l.Add((MonoBehaviour)c);
			return l;
		}

		internal static void RequestLoad(string name, AsyncOperation op) { s_PendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op)); }

		static void LoadScene(string name, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject go in s_Objects.ToArray())
					if (!go.m_Destroyed && go.transform.parent == null && !go.m_KeepOnLoad) DestroyNow(go);
				Application.s_LoadedLevelName = name;
			}
			Action build;
			if (s_Scenes.TryGetValue(name, out build)) Build(build);
			else Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
		}

		// as Unity does on a scene load: every object of the scene exists, with its fields set, before any Awake
		public static void Build(Action build)
		{
			bool outer = !s_Building;
			s_Building = true;
			try { build(); }
			finally { if (outer) s_Building = false; }
			if (!outer) return;
			while (s_PendingAwake.Count > 0)
			{
				Component c = s_PendingAwake[0];
				s_PendingAwake.RemoveAt(0);
				if (!c.m_Destroyed && c.gameObject.activeInHierarchy) AwakeComponent(c);
			}
		}

		// a prefab: an asset object tree outside the scene (not found, not updated, never awake); Instantiate makes live copies
		public static GameObject NewPrefab(string name)
		{
			GameObject go = new GameObject(name);
			MakePrefab(go);
			return go;
		}
		public static void MakePrefab(GameObject go)
		{
			foreach (Transform t in go.transform.AllInTree()) { t.gameObject.m_IsPrefab = true; s_Objects.Remove(t.gameObject); }
		}

		internal static void Register(GameObject go) { s_Objects.Add(go); }
		internal static IEnumerable<GameObject> AllObjects() { foreach (GameObject go in s_Objects.ToArray()) if (!go.m_Destroyed) yield return go; }

		internal static GameObject Find(string path)
		{
			bool rooted = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			foreach (GameObject go in s_Objects)
			{
				if (go.m_Destroyed || go.name != parts[parts.Length - 1] || !go.activeInHierarchy) continue;
				Transform t = go.transform; bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.parent; ok = t != null && t.name == parts[i]; }
				if (ok && (!rooted || t.parent == null)) return go;
			}
			return null;
		}

		internal static Type FindType(string name)
		{
			Type t;
			if (s_Types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) break;
			}
			return s_Types[name] = t;
		}

		// calls a message method (private or not, declared anywhere up the class tree)
		internal static object Call(Component c, string method, object arg)
		{
			Type type = c.GetType();
			string key = type.FullName + ":" + method + ":" + (arg != null);
			MethodInfo m;
			if (!s_Methods.TryGetValue(key, out m))
			{
				for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == method && mi.GetParameters().Length == (arg != null ? 1 : 0)) { m = mi; break; }
				if (m == null && arg != null) return Call(c, method, null);
				s_Methods[key] = m;
			}
			if (m == null) return null;
			try { return m.Invoke(c, arg != null ? new object[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		internal static void AwakeComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.m_Awoken || c.gameObject.m_IsPrefab) return;
			if (s_Building) { if (!s_PendingAwake.Contains(c)) s_PendingAwake.Add(c); return; }
			b.m_Awoken = true;
			Call(b, "Awake", null);
		}
		internal static void AwakeTree(GameObject root)
		{
			foreach (Transform t in root.transform.AllInTree())
				if (t.gameObject.activeInHierarchy)
					foreach (Component c in t.gameObject.m_Components.ToArray()) if (!c.m_Destroyed) AwakeComponent(c);
		}

		internal static void QueueDestroy(Object o) { if (!s_DestroyQueue.Contains(o)) s_DestroyQueue.Add(o); }
		internal static void DestroyLater(Object o, float at) { s_DestroyLater.Add(new KeyValuePair<Object, float>(o, at)); }
		static void FlushDestroy()
		{
			while (s_DestroyQueue.Count > 0)
			{
				Object o = s_DestroyQueue[0];
				s_DestroyQueue.RemoveAt(0);
				if (!o.m_Destroyed) DestroyNow(o);
			}
		}
		internal static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform c in go.transform.m_Children.ToArray()) DestroyNow(c.gameObject);
				foreach (Component c in go.m_Components.ToArray()) DestroyNow(c);
				go.m_Destroyed = true;
				go.transform.SetParentKeepLocal(null);
				s_Objects.Remove(go);
				return;
			}
			Component comp = o as Component;
			if (comp != null && !comp.m_Destroyed)
			{
				if (comp is MonoBehaviour && ((MonoBehaviour)comp).m_Awoken) Call(comp, "OnDestroy", null);
				comp.m_Destroyed = true;
				if (comp.gameObject != null && !(comp is Transform)) comp.gameObject.m_Components.Remove(comp);
				return;
			}
			o.m_Destroyed = true;
		}

		// Instantiate: the whole tree with its components' field values; references inside the tree point at the copies
		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (src == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				original.CopyFieldsTo(copy, new Dictionary<Object, Object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject dst = CloneTree(src, null, map);
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component) kv.Key.CopyFieldsTo(kv.Value, map);
			dst.name = src.name + "(Clone)";
			if (pos.HasValue) dst.transform.position = pos.Value;
			if (rot.HasValue) dst.transform.rotation = rot.Value;
			if (dst.activeInHierarchy) AwakeTree(dst);
			return original is Component ? map[original] : dst;
		}
		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject dst = new GameObject(src.name);
			dst.m_ActiveSelf = src.m_ActiveSelf; dst.tag = src.tag; dst.layer = src.layer;
			map[src] = dst; map[src.transform] = dst.transform;
			dst.transform.SetParentKeepLocal(parent);
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_GameObject = dst; dst.m_Components.Add(n); map[c] = n;
			}
			foreach (Transform ch in src.transform.m_Children) CloneTree(ch.gameObject, dst.transform, map);
			return dst;
		}
		internal static object Remap(object v, Dictionary<Object, Object> map, bool engine)
		{
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array c = (Array)a.Clone();
				if (c.Rank == 1) for (int i = 0; i < c.Length; i++) c.SetValue(Remap(c.GetValue(i), map, engine), i);
				return c;
			}
			if (engine && v is System.Collections.IList && v.GetType().IsGenericType)
			{
				// Elements of a generic list are not looked up in map, so a list entry that refers
				// into the copied tree still refers to the original, whereas Unity's Instantiate
				// points such references at the copies.
				System.Collections.IList src = (System.Collections.IList)v, dst = (System.Collections.IList)Activator.CreateInstance(v.GetType());
				foreach (object e in src) dst.Add(e is ICloneable ? ((ICloneable)e).Clone() : e);
				return dst;
			}
			return v;
		}
	}

	// engine components that change with time (animations, sounds) step through this after LateUpdate
	internal interface IFrameUpdate { void FrameUpdate(float dt); }
}
