// Stand-in for the game engine's player loop and scene loading: the objects of the scene, the
// lifecycle messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy), Invoke and coroutine
// timers, deferred Destroy, prefabs and Instantiate, and reloading the scene on LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		/// <summary>
		/// Every Step advances time by exactly this amount, so each frame in this stub lasts one
		/// thirtieth of a second, whereas Unity's frame time varies with the frame rate.
		/// </summary>
		public const float FrameTime = 1f / 30f;
		private static readonly List<GameObject> scene = new List<GameObject>();
		private static readonly List<GameObject> prefabObjects = new List<GameObject>();
		private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		private static readonly List<KeyValuePair<float, Action>> later = new List<KeyValuePair<float, Action>>();
		private static Action sceneBuilder;
		private static bool loading, reloadPending;
		private static int suppress;

		private class InvokeEntry { public MonoBehaviour target; public string method; public float due, repeat; }
		private class Routine
		{
			public MonoBehaviour owner; public Coroutine handle = new Coroutine();
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public float waitUntil; public Coroutine waitFor;
		}

		internal static void Register(GameObject go) { scene.Add(go); }
		internal static IEnumerable<GameObject> SceneObjects() { return scene.Where(g => !g.destroyed).ToList(); }

		/// <summary>
		/// Drops the scene there was, builds the new one with nothing woken, fills what a saved scene
		/// would hold, then wakes it.
		/// </summary>
		public static void LoadScene(Action build)
		{
			foreach (GameObject go in scene.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
			invokes.Clear();
			routines.Clear();
			later.Clear();
			pendingDestroy.Clear();
			sceneBuilder = build;
			loading = true;
			prefabs.Clear();
			prefabObjects.Clear();
			try { build(); SceneFields.Fill(scene.ToList(), prefabObjects.ToList()); }
			finally { loading = false; }
			foreach (GameObject go in scene.ToList())
				if (go.activeInHierarchy) WakeObject(go);
		}

		public static void RegisterPrefab(string name, GameObject go)
		{
			foreach (Transform t in go.transform.SelfAndDescendants()) { scene.Remove(t.gameObject); prefabObjects.Add(t.gameObject); }
			go.isPrefab = true;
			prefabs[name] = go;
		}
		internal static void MoveToPrefab(GameObject go) { scene.Remove(go); prefabObjects.Add(go); }
		internal static GameObject Prefab(string name) { return prefabs.TryGetValue(name, out GameObject go) ? go : null; }

		internal static void LoadLevel() { reloadPending = true; }

		internal static void ComponentAdded(Component c)
		{
			if (loading || suppress > 0 || !(c is MonoBehaviour mb) || !c.gameObject.activeInHierarchy) return;
			Wake(mb);
		}

		private static void WakeObject(GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				if (go.activeInHierarchy && !mb.destroyed) Wake(mb);
		}

		private static void Wake(MonoBehaviour mb)
		{
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
			if (mb.enabled && !mb.onEnableRan && mb.gameObject.activeInHierarchy) { mb.onEnableRan = true; Call(mb, "OnEnable", null); }
		}

		private static void Sleep(MonoBehaviour mb)
		{
			if (!mb.onEnableRan) return;
			mb.onEnableRan = false;
			// Coroutines end here whenever OnDisable runs, even when only the component's enabled
			// is turned off, unlike Unity, which stops them when the object is deactivated but
			// lets them run on when just the component is disabled.
			routines.RemoveAll(r => r.owner == mb);
			Call(mb, "OnDisable", null);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (loading || suppress > 0) return;
			foreach (Transform t in go.transform.SelfAndDescendants().ToArray())
			{
				if (nowActive && t.gameObject.activeInHierarchy) WakeObject(t.gameObject);
				if (!nowActive) foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToArray()) Sleep(mb);
			}
		}

		internal static void EnabledChanged(MonoBehaviour mb)
		{
			if (loading || suppress > 0 || !mb.gameObject.activeInHierarchy) return;
			if (mb.enabled) Wake(mb); else Sleep(mb);
		}

		/// <summary>Calls a method by name with no argument or one, as the engine's messages do.</summary>
		public static bool Call(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo m = FindMethod(mb.GetType(), methodName);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) };
			try
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator routine) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace); }
			return true;
		}

		private static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			try { return System.Convert.ChangeType(value is float f && type == typeof(int) ? Math.Round(f) : value, type); }
			catch (Exception) { return type.IsValueType ? Activator.CreateInstance(type) : null; }
		}

		private static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				if (found != null) break;
			}
			return methodCache[key] = found;
		}

		/// <summary>Runs one frame of FrameTime seconds.</summary>
		public static void Step()
		{
			Time.Advance(FrameTime);
			List<MonoBehaviour> live = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
				.Where(mb => mb.enabled && mb.awoken).ToList();
			foreach (MonoBehaviour mb in live)
				if (!mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) { mb.started = true; Call(mb, "Start", null); }
			foreach (MonoBehaviour mb in live)
				if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) { Call(mb, "Update", null); }
			foreach (InvokeEntry e in invokes.ToList())
			{
				if (e.due > Time.time + 1e-4f || !invokes.Contains(e)) continue;
				if (e.repeat > 0) e.due += e.repeat; else invokes.Remove(e);
				if (e.target) Call(e.target, e.method, null);
			}
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && Time.time + 1e-4f >= r.waitUntil && (r.waitFor == null || r.waitFor.done)) Resume(r);
			foreach (KeyValuePair<float, Action> l in later.ToList())
				if (l.Key <= Time.time + 1e-4f) { later.Remove(l); l.Value(); }
			foreach (KeyValuePair<Object, float> d in pendingDestroy.ToList())
				if (d.Value <= Time.time + 1e-4f) { pendingDestroy.Remove(d); DestroyNow(d.Key); }
			Input.EndFrame();
			if (reloadPending)
			{
				reloadPending = false;
				LoadScene(sceneBuilder);
			}
		}

		/// <summary>For the stand-ins of outside services: runs an answer that many seconds later.</summary>
		public static void Later(float seconds, Action action) { later.Add(new KeyValuePair<float, Action>(Time.time + seconds, action)); }

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat)
		{
			invokes.Add(new InvokeEntry { target = mb, method = method, due = Time.time + Math.Max(time, 0f), repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method) { invokes.RemoveAll(e => e.target == mb && (method == null || e.method == method)); }
		internal static bool IsInvoking(MonoBehaviour mb, string method) { return invokes.Any(e => e.target == mb && e.method == method); }

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			Routine r = new Routine { owner = mb };
			r.stack.Push(routine);
			routines.Add(r);
			Resume(r);
			return r.handle;
		}

		private static void Resume(Routine r)
		{
			r.waitFor = null;
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); more = false; r.stack.Clear(); }
				if (!more) { if (r.stack.Count > 0) r.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator inner) { r.stack.Push(inner); continue; }
				if (y is WaitForSeconds w) r.waitUntil = Time.time + w.seconds;
				else if (y is Coroutine c) r.waitFor = c;
				return;
			}
			r.handle.done = true;
			routines.Remove(r);
		}

		internal static void ScheduleDestroy(Object o, float t) { pendingDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + t)); }

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject go)
			{
				foreach (Transform t in go.transform.SelfAndDescendants().Reverse().ToArray())
				{
					foreach (Component c in t.gameObject.components.ToArray()) DestroyComponent(c);
					t.gameObject.destroyed = true;
					scene.Remove(t.gameObject);
				}
				go.transform.parent?.children.Remove(go.transform);
			}
			else if (o is Component c && !(c is Transform)) { DestroyComponent(c); c.gameObject.components.Remove(c); }
			else o.destroyed = true;
		}

		private static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				Sleep(mb);
				if (mb.awoken) Call(mb, "OnDestroy", null);
				invokes.RemoveAll(e => e.target == mb);
				routines.RemoveAll(r => r.owner == mb);
			}
			c.destroyed = true;
		}

		/// <summary>Copies a hierarchy with its components; references inside the copy point at the copy.</summary>
		internal static GameObject Clone(GameObject original, Transform parent)
		{
			suppress++;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy;
			try
			{
				copy = CloneObjects(original, parent, map);
				foreach (KeyValuePair<Object, Object> pair in map)
					if (pair.Key is Component from && !(from is Transform)) SceneFields.CopyFields(from, (Component)pair.Value, map);
			}
			finally { suppress--; }
			if (copy.activeInHierarchy) ActiveChanged(copy, true);
			return copy;
		}

		private static GameObject CloneObjects(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localRotation = original.transform.localRotation;
			if (parent != null) copy.transform.SetParent(parent);
			foreach (Component c in original.components)
				if (!(c is Transform)) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in original.transform.children.ToList()) CloneObjects(child.gameObject, copy.transform, map);
			return copy;
		}
	}
}
