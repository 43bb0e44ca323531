// Stand-in for the Unity engine's player loop (UnityEngine): the scene's objects, the messages
// (Awake, OnEnable, Start, Update, LateUpdate, OnTriggerEnter/Exit, OnDisable, OnDestroy), coroutines,
// Instantiate as a deep copy, Destroy, scene loading and Resources.Load, run one fixed step a frame.
// The start (Play/) hands in the scenes and the prefabs; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FixedStep = 1.0f / 30.0f;
		// builds the objects of a scene by name (the start sets it)
		public static Action<string> SceneBuilder;
		// builds the prefab that Resources.Load asks for by path, or null (the start sets it)
		public static Func<string, Object> PrefabBuilder;
		public static Action<string> SceneLoaded;

		static List<GameObject> s_Objects = new List<GameObject>();
		static List<MonoBehaviour> s_Pending = new List<MonoBehaviour>();
		static List<KeyValuePair<Object, float>> s_Destroy = new List<KeyValuePair<Object, float>>();
		static List<Tuple<MonoBehaviour, string, float>> s_Invokes = new List<Tuple<MonoBehaviour, string, float>>();
		static HashSet<Tuple<Collider, Collider>> s_Touching = new HashSet<Tuple<Collider, Collider>>();
		static Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
		static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static int s_Defer, s_AssetDepth;
		static string s_PendingLevel;
		static bool s_PendingAdditive;

		public static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in s_Objects.ToArray()) if (!go.m_Destroyed) yield return go;
		}

		// clears everything, for a new run
		public static void Reset()
		{
			// what the last run left is gone, as it would be in a new process
			foreach (GameObject go in s_Objects) { go.m_Destroyed = true; foreach (Component c in go.m_Components) c.m_Destroyed = true; }
			s_Objects.Clear(); s_Pending.Clear(); s_Destroy.Clear(); s_Invokes.Clear(); s_Touching.Clear(); s_Assets.Clear();
			s_Defer = s_AssetDepth = 0; s_PendingLevel = null;
			Time.Reset(); Input.Clear(); Random.InitState(1);
		}

		internal static void Register(GameObject go)
		{
			if (s_AssetDepth > 0) return;
			go.m_InScene = true;
			s_Objects.Add(go);
		}

		internal static void Added(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || !c.gameObject.m_InScene) return;
			if (s_Defer > 0) s_Pending.Add(mb);
			else if (c.gameObject.m_Active) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.m_Destroyed || !mb.gameObject.m_Active || !mb.gameObject.m_InScene) return;
			if (!mb.m_Awoken) { mb.m_Awoken = true; Call(mb, "Awake", null); }
			if (mb.m_Enabled && !mb.m_Destroyed) Call(mb, "OnEnable", null);
		}

		public static void BeginDefer() { s_Defer++; }
		public static void EndDefer()
		{
			if (--s_Defer > 0) return;
			while (s_Pending.Count > 0)
			{
				MonoBehaviour[] pending = s_Pending.ToArray();
				s_Pending.Clear();
				foreach (MonoBehaviour mb in pending) if (!mb.m_Awoken) Wake(mb);
			}
		}

		internal static void ActiveChanged(GameObject go)
		{
			if (!go.m_InScene || s_Defer > 0) return;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null) continue;
				if (go.m_Active) Wake(mb);
				else if (mb.m_Awoken && mb.m_Enabled) Call(mb, "OnDisable", null);
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.gameObject.m_InScene || !mb.gameObject.m_Active || s_Defer > 0) return;
			if (!mb.m_Awoken) Wake(mb);
			else Call(mb, mb.m_Enabled ? "OnEnable" : "OnDisable", null);
		}

		internal static MethodInfo Find(Type type, string method)
		{
			string key = type.FullName + "." + method;
			MethodInfo m;
			if (s_Methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == method && mi.GetParameters().Length <= 1) { m = mi; break; }
			s_Methods[key] = m;
			return m;
		}

		// calls a message on a behaviour, as Unity does by name; false where it has none
		public static bool Call(Component c, string method, object arg)
		{
			MethodInfo m = Find(c.GetType(), method);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
			object result;
			try { result = m.Invoke(c, args); }
			catch (TargetInvocationException e) { Debug.Log("Exception in " + c.GetType().Name + "." + method + ": " + e.InnerException); return true; }
			if (result is IEnumerator) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			return true;
		}

		internal static void Step(MonoBehaviour mb, Coroutine co)
		{
			if (!co.m_Routine.MoveNext()) { mb.m_Coroutines.Remove(co); return; }
			// Only a WaitForSeconds delays the next step. Any other yielded value resumes on the
			// next frame, including a Coroutine returned by StartCoroutine, whereas Unity makes a
			// yield of another coroutine wait until that coroutine has finished.
			WaitForSeconds wait = co.m_Routine.Current as WaitForSeconds;
			co.m_WaitUntil = wait != null ? Time.time + wait.m_Seconds : Time.time;
		}

		internal static void Later(MonoBehaviour mb, string method, float time) { s_Invokes.Add(Tuple.Create(mb, method, Time.time + time)); }

		static bool Live(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Enabled && mb.gameObject.m_Active && mb.m_Awoken; }

		// one frame of the player loop at the fixed step
		public static void Frame()
		{
			Time.Advance();
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
				foreach (Component c in go.m_Components) if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			foreach (MonoBehaviour mb in all)
				if (!mb.m_Started && Live(mb)) { mb.m_Started = true; Call(mb, "Start", null); }
			foreach (MonoBehaviour mb in all) if (mb.m_Started && Live(mb)) Call(mb, "Update", null);
			foreach (var inv in s_Invokes.ToArray())
				if (inv.Item3 <= Time.time) { s_Invokes.Remove(inv); if (!inv.Item1.m_Destroyed) Call(inv.Item1, inv.Item2, null); }
			// Coroutines of an inactive object are only skipped here and carry on once it is
			// active again. Unity stops every coroutine of a behaviour whose game object is
			// deactivated.
			foreach (MonoBehaviour mb in all)
				foreach (Coroutine co in mb.m_Coroutines.ToArray())
					if (!mb.m_Destroyed && mb.gameObject.m_Active && co.m_WaitUntil <= Time.time && mb.m_Coroutines.Contains(co)) Step(mb, co);
			foreach (MonoBehaviour mb in all) if (mb.m_Started && Live(mb)) Call(mb, "LateUpdate", null);
			// Trigger messages come after LateUpdate here, whereas Unity sends them from its
			// physics step, which runs before Update.
			Triggers();
			foreach (var d in s_Destroy.ToArray())
				if (d.Value <= Time.time) { s_Destroy.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
			if (s_PendingLevel != null)
			{
				string level = s_PendingLevel;
				s_PendingLevel = null;
				LoadScene(level, s_PendingAdditive);
			}
		}

		static void Triggers()
		{
			// A pair counts when either collider is a trigger, with no Rigidbody needed on either
			// object. Unity sends trigger messages only when at least one of the two has a
			// Rigidbody.
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in SceneObjects())
				if (go.m_Active) foreach (Component c in go.m_Components) if (c is Collider && ((Collider)c).enabled) colliders.Add((Collider)c);
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && !Within(a.transform, b.transform) && !Within(b.transform, a.transform) && a.bounds.Intersects(b.bounds)) now.Add(Tuple.Create(a, b));
				}
			foreach (var pair in now)
				if (!s_Touching.Contains(pair)) Touch(pair, "OnTriggerEnter");
			foreach (var pair in s_Touching)
				if (!now.Contains(pair) && !pair.Item1.m_Destroyed && !pair.Item2.m_Destroyed) Touch(pair, "OnTriggerExit");
			s_Touching = now;
		}

		// an object's colliders and its children's are one body, which does not touch itself
		static bool Within(Transform t, Transform root)
		{
			for (; t != null; t = t.parent) if (t == root) return true;
			return false;
		}

		static void Touch(Tuple<Collider, Collider> pair, string message)
		{
			foreach (Component c in pair.Item1.gameObject.m_Components.ToArray()) if (c is MonoBehaviour && Live((MonoBehaviour)c)) Call(c, message, pair.Item2);
			foreach (Component c in pair.Item2.gameObject.m_Components.ToArray()) if (c is MonoBehaviour && Live((MonoBehaviour)c)) Call(c, message, pair.Item1);
		}

		internal static void QueueDestroy(Object obj, float t)
		{
			if (obj.m_DestroyQueued) return;
			obj.m_DestroyQueued = true;
			s_Destroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray()) if (!(c is Transform)) DestroyNow(c);
				if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
				go.transform.m_Destroyed = true;
				go.m_Destroyed = true;
				s_Objects.Remove(go);
				return;
			}
			Component comp = (Component)obj;
			MonoBehaviour mb = comp as MonoBehaviour;
			if (mb != null && mb.m_Awoken)
			{
				if (mb.m_Enabled && mb.gameObject.m_Active) Call(mb, "OnDisable", null);
				Call(mb, "OnDestroy", null);
			}
			comp.m_Destroyed = true;
			comp.gameObject.m_Components.Remove(comp);
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The thing you want to instantiate is null.");
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			BeginDefer();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values) if (o is Component && !(o is Transform)) Relink(o, map);
			if (position.HasValue) copy.transform.localPosition = position.Value;
			if (rotation.HasValue) copy.transform.localRotation = rotation.Value;
			EndDefer();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name);
			map[source] = go;
			map[source.transform] = go.transform;
			go.tag = source.tag; go.layer = source.layer; go.m_Active = source.m_Active;
			Transform t = go.transform, st = source.transform;
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				// Copy clones every field, private and non-serialized ones included, and Relink
				// gives the copy its own arrays and generic lists only, so other reference fields
				// stay shared with the source. Unity's Instantiate carries over only serialized
				// fields.
				Component n = (Component)c.Copy();
				n.m_GameObject = go; n.m_DestroyQueued = false;
				MonoBehaviour mb = n as MonoBehaviour;
				if (mb != null) { mb.m_Awoken = mb.m_Started = false; mb.m_Coroutines = new List<Coroutine>(); }
				go.m_Components.Add(n);
				map[c] = n;
				Added(n);
			}
			foreach (Transform child in st.m_Children) CloneTree(child.gameObject, t, map);
			return go;
		}

		// points the copy's references into the copied tree and gives it its own arrays and lists
		static void Relink(Object o, Dictionary<Object, Object> map)
		{
			for (Type type = o.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.DeclaringType.Namespace == "UnityEngine" && f.Name.StartsWith("m_")) continue;
					object v = f.GetValue(o);
					if (v is Object && map.ContainsKey((Object)v)) f.SetValue(o, map[(Object)v]);
					else if (v is Array)
					{
						Array a = (Array)((Array)v).Clone();
						for (int i = 0; i < a.Length; i++) { Object e = a.GetValue(i) as Object; if (e != null && map.ContainsKey(e)) a.SetValue(map[e], i); }
						f.SetValue(o, a);
					}
					else if (v is IList && v.GetType().IsGenericType)
					{
						IList l = (IList)Activator.CreateInstance(v.GetType());
						foreach (object e in (IList)v) l.Add(e is Object && map.ContainsKey((Object)e) ? map[(Object)e] : e);
						f.SetValue(o, l);
					}
				}
		}

		internal static Object Load(string path, Type type)
		{
			Object asset;
			if (!s_Assets.TryGetValue(path, out asset))
			{
				s_AssetDepth++;
				try { asset = PrefabBuilder != null ? PrefabBuilder(path) : null; }
				finally { s_AssetDepth--; }
				s_Assets[path] = asset;
			}
			if (asset != null && type != null && !type.IsInstanceOfType(asset)) return null;
			return asset;
		}

		// a blank object that is not in the scene, as a prefab is
		public static GameObject Prefab(string name)
		{
			s_AssetDepth++;
			try { return new GameObject(name); }
			finally { s_AssetDepth--; }
		}

		internal static void RequestLevel(string name, bool additive) { s_PendingLevel = name; s_PendingAdditive = additive; }

		public static void LoadScene(string name, bool additive)
		{
			if (!additive)
			{
				foreach (GameObject go in SceneObjects())
					if (go.transform.m_Parent == null && !go.m_Keep) DestroyNow(go);
				s_Destroy.RemoveAll(d => d.Key.m_Destroyed);
				s_Touching.Clear();
				Application.m_LoadedLevelName = name;
				Time.LevelLoaded();
			}
			BeginDefer();
			try { if (SceneBuilder != null) SceneBuilder(name); }
			finally { EndDefer(); }
			if (SceneLoaded != null) SceneLoaded(name);
		}
	}
}
