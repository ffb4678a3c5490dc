// Stand-in for Unity's engine: the host that drives frames, scenes, lifecycle calls, coroutines, Invoke, Destroy, Instantiate, input and dialogs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>
		/// Every frame advances time by exactly this step, unlike Unity, whose deltaTime follows
		/// the real frame time.
		/// </summary>
		public const float DeltaTime = 1f / 60f;
		const BindingFlags All = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		// ---- knobs the host sets ----
		public static int ScreenWidth { get; set; } = 1920;
		public static int ScreenHeight { get; set; } = 1080;
		public static SystemLanguage SystemLanguage { get; set; } = SystemLanguage.English;
		public static NetworkReachability InternetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string DeviceName { get; set; } = "Stand-in Device";
		public static string DeviceUniqueIdentifier { get; set; } = "5f2b1c0e9a7d4e3b8c6a1f0d2e4b7a93";
		public static void SeedRandom(int seed) => Random.rng = new System.Random(seed);
		// File that keeps PlayerPrefs; setting it loads the file (missing file = empty). null = in memory only.
		public static string PlayerPrefsPath { get => PlayerPrefs.Path; set => PlayerPrefs.Path = value; }

		// ---- what the host and tests read ----
		public static int FrameCount { get; private set; }
		public static bool Building { get; private set; }
		public static bool QuitRequested { get; set; }
		public static readonly List<Exception> Exceptions = new List<Exception>();
		public static readonly List<string> OpenedUrls = new List<string>();
		// Per-frame hook for plug-in stand-ins (tweens, animations): called once a frame with deltaTime,
		// after Update, coroutines, Invoke and scene loading, before LateUpdate. Survives Reset.
		public static event Action<float> Frame;
		// Called at the end of Reset so plug-in stand-ins can clear their own state. Survives Reset.
		public static event Action Resetting;

		// ---- state ----
		static readonly List<GameObject> gos = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static string levelName = "";
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Object> destroys = new List<Object>();
		static readonly List<Dialog> dialogs = new List<Dialog>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool stepping;

		internal static void Register(GameObject g) => gos.Add(g);
		internal static void RegisterBehaviour(MonoBehaviour b) => behaviours.Add(b);

		// ---- frames ----
		public static void Step()
		{
			// A frame calls Start, Update and LateUpdate on behaviours, besides coroutines, Invoke
			// and loads; FixedUpdate and OnGUI are not called anywhere here, unlike Unity.
			if (stepping) throw new InvalidOperationException("Host.Step called from inside a frame");
			stepping = true;
			try
			{
				FrameCount++;
				Time.now += DeltaTime;
				Input.Deliver();
				foreach (var b in behaviours.ToArray())
					if (!b.started && b.awoken && b.enabled && !b.destroyed && !b.destroyPending && !b.go.destroyPending && b.go.activeInHierarchy)
					{
						b.started = true;
						CallByName(b, "Start");
					}
				foreach (var b in behaviours.ToArray()) if (Live(b)) CallByName(b, "Update");
				RunRoutines();
				RunInvokes();
				AdvanceLoads();
				var h = Frame;
				if (h != null)
					foreach (Action<float> d in h.GetInvocationList())
						try { d(DeltaTime); } catch (Exception e) { ReportException(e); }
				foreach (var b in behaviours.ToArray()) if (Live(b)) CallByName(b, "LateUpdate");
				ProcessDestroys();
				Input.EndFrame();
			}
			finally { stepping = false; }
		}
		static bool Live(MonoBehaviour b) => b.started && b.enabled && !b.destroyed && b.go.activeInHierarchy;
		public static void RunFrames(int frames) { for (int i = 0; i < frames; i++) Step(); }
		public static void RunSeconds(float seconds) => RunFrames((int)Math.Ceiling(seconds / DeltaTime - 1e-3));

		// ---- input for the next frame ----
		public static void SetMousePosition(float x, float y) => Input.mouse = new Vector3(x, y, 0);
		public static void MouseDown(int button = 0) => Input.pendingDown[button] = true;
		public static void MouseUp(int button = 0) => Input.pendingUp[button] = true;
		public static void KeyDown(KeyCode key) => Input.pendingKeys.Add(key);

		// ---- application messages ----
		public static void SendFocus(bool focus) => Broadcast("OnApplicationFocus", focus);
		public static void SendPause(bool pause) => Broadcast("OnApplicationPause", pause);
		/// <summary>
		/// Quit only sets the flag and sends OnApplicationQuit, so objects stay alive, whereas
		/// Unity then tears them down with OnDisable and OnDestroy.
		/// </summary>
		public static void Quit() { QuitRequested = true; Broadcast("OnApplicationQuit"); }
		static void Broadcast(string method, params object[] args)
		{
			foreach (var b in behaviours.ToArray())
				if (b.awoken && !b.destroyed && b.go.activeInHierarchy) CallByName(b, method, args);
		}

		// ---- objects ----
		public static GameObject Prefab(GameObject g) { g.isPrefab = true; return g; }
		// Live scene objects (not prefabs), active or not, in creation order.
		public static IReadOnlyList<GameObject> AllObjects
		{
			get { var l = new List<GameObject>(); foreach (var g in SceneObjects()) l.Add(g); return l; }
		}
		public static GameObject FindObject(string nameOrPath) => FindByPath(nameOrPath, true);
		public static List<GameObject> FindAll(string name)
		{
			var l = new List<GameObject>();
			foreach (var g in SceneObjects()) if (g.name == name) l.Add(g);
			return l;
		}
		internal static IEnumerable<GameObject> SceneObjects()
		{
			for (int i = 0; i < gos.Count; i++)
			{
				var g = gos[i];
				if (!g.destroyed && !g.isPrefab) yield return g;
			}
		}
		internal static GameObject FindByPath(string path, bool includeInactive)
		{
			if (string.IsNullOrEmpty(path)) return null;
			bool rooted = path.StartsWith("/");
			var parts = path.Trim('/').Split('/');
			foreach (var g in SceneObjects())
			{
				if (g.name != parts[parts.Length - 1] || (!includeInactive && !g.activeInHierarchy)) continue;
				var t = g.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--)
				{
					t = t.parentRaw;
					ok = !ReferenceEquals(t, null) && t.go.name == parts[i];
				}
				if (ok && rooted && !ReferenceEquals(t.parentRaw, null)) ok = false;
				if (ok) return g;
			}
			return null;
		}
		internal static Object[] FindObjectsOfType(Type type)
		{
			var l = new List<Object>();
			foreach (var g in SceneObjects())
			{
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType(g)) l.Add(g);
				foreach (var c in g.components) if (type.IsInstanceOfType(c)) l.Add(c);
			}
			Array arr = typeof(Object).IsAssignableFrom(type) ? Array.CreateInstance(type, l.Count) : new Object[l.Count];
			for (int i = 0; i < l.Count; i++) arr.SetValue(l[i], i);
			return (Object[])arr;
		}
		internal static bool TypeMatchesName(Type t, string n)
		{
			for (var x = t; x != null; x = x.BaseType) if (x.Name == n || x.FullName == n) return true;
			foreach (var i in t.GetInterfaces()) if (i.Name == n || i.FullName == n) return true;
			return false;
		}
		static List<GameObject> Subtree(GameObject g)
		{
			var l = new List<GameObject> { g };
			for (int i = 0; i < l.Count; i++) foreach (var c in l[i].transform.children) l.Add(c.go);
			return l;
		}

		// ---- lifecycle ----
		public static void ReportException(Exception e)
		{
			Exceptions.Add(e);
			Debug.LogException(e);
		}
		internal static MethodInfo FindMethod(Type type, string name, int paramCount)
		{
			string key = type.AssemblyQualifiedName + ":" + name + "/" + paramCount;
			if (methods.TryGetValue(key, out var found)) return found;
			for (var t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
				foreach (var m in t.GetMethods(All))
					if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == paramCount) { found = m; break; }
			methods[key] = found;
			return found;
		}
		internal static void CallByName(Object target, string name, params object[] args)
		{
			var m = FindMethod(target.GetType(), name, args == null ? 0 : args.Length);
			if (m == null) return;
			try
			{
				var r = m.Invoke(target, args == null || args.Length == 0 ? null : args);
				// Any message that returns an IEnumerator becomes a coroutine here, Update and
				// LateUpdate included, unlike Unity, which refuses per-frame messages such as
				// Update as coroutines.
				if (r is IEnumerator e && target is MonoBehaviour mb) StartRoutine(mb, e);
			}
			catch (TargetInvocationException ex) { ReportException(ex.InnerException ?? ex); }
		}

		// Brings a behaviour in line with its object's state: Awake once when first active, OnEnable/OnDisable
		// as it turns on or off; coroutines stop when the object goes inactive. Waits while a scene is built.
		internal static void Refresh(MonoBehaviour b)
		{
			if (b.destroyed || ReferenceEquals(b.go, null)) return;
			var go = b.go;
			if (go.activeInHierarchy && !go.isPrefab)
			{
				if (!b.awoken)
				{
					if (Building) return;
					b.awoken = true;
					CallByName(b, "Awake");
					if (b.destroyed) return;
				}
				bool want = b.enabled && go.activeInHierarchy;
				if (want && !b.enableCalled) { b.enableCalled = true; CallByName(b, "OnEnable"); }
				else if (!want && b.enableCalled) { b.enableCalled = false; CallByName(b, "OnDisable"); }
			}
			else
			{
				if (b.enableCalled) { b.enableCalled = false; CallByName(b, "OnDisable"); }
				if (!go.activeInHierarchy) StopRoutines(b);
			}
		}
		internal static void RefreshTree(GameObject g)
		{
			var list = new List<MonoBehaviour>();
			foreach (var x in Subtree(g)) foreach (var c in x.components) if (c is MonoBehaviour mb) list.Add(mb);
			foreach (var b in list) Refresh(b);
		}
		// Awake for all, then OnEnable for all (as after a scene load or Instantiate).
		static void WakeAll(IList<MonoBehaviour> list)
		{
			foreach (var b in list)
				if (!b.destroyed && !b.awoken && b.go.activeInHierarchy && !b.go.isPrefab) { b.awoken = true; CallByName(b, "Awake"); }
			foreach (var b in list) Refresh(b);
		}

		// ---- serialization defaults ----
		static bool IsSerializableClass(Type t) =>
			t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
			&& !typeof(Delegate).IsAssignableFrom(t) && t.Assembly != typeof(object).Assembly && !(t.Namespace ?? "").StartsWith("System");
		static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

		// Public (and [SerializeField]) fields left null become "", an empty list/array or a new [Serializable] instance.
		internal static void ApplyDefaults(object o, Type stopAt, int depth)
		{
			for (var t = o.GetType(); t != null && t != stopAt && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(All))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
					var ft = f.FieldType;
					object v = f.GetValue(o);
					if (v != null)
					{
						// Nesting stops at depth 7, whereas Unity's serializer goes down to a
						// depth of 10.
						if (depth < 7 && IsSerializableClass(v.GetType())) ApplyDefaults(v, typeof(object), depth + 1);
						continue;
					}
					if (ft == typeof(string)) v = "";
					else if (ft.IsArray && ft.GetArrayRank() == 1) v = Array.CreateInstance(ft.GetElementType(), 0);
					else if (IsList(ft)) v = Activator.CreateInstance(ft);
					else if (depth < 7 && IsSerializableClass(ft) && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
					{
						v = Activator.CreateInstance(ft, true);
						ApplyDefaults(v, typeof(object), depth + 1);
					}
					if (v != null) f.SetValue(o, v);
				}
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("Instantiate: no original");
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			if (!(original is GameObject) && !(original is Component))
			{
				var copy = (Object)CopyValue(original, map, 0, true);
				copy.id = Object.NewId();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var srcRoot = original as GameObject ?? ((Component)original).gameObject;
			var pairs = new List<KeyValuePair<Component, Component>>();
			var fresh = new List<MonoBehaviour>();
			var root = CopyGo(srcRoot, null, map, pairs, fresh);
			foreach (var p in pairs) CopyFields(p.Key, p.Value, p.Key.GetType(), typeof(Component), map, 0);
			root.name = srcRoot.name + "(Clone)";
			root.transform.position = position ?? srcRoot.transform.position;
			root.transform.rotation = rotation ?? srcRoot.transform.rotation;
			if (!Building) WakeAll(fresh);
			return original is GameObject ? root : (Object)map[original];
		}
		static GameObject CopyGo(GameObject src, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs, List<MonoBehaviour> fresh)
		{
			var g = new GameObject(src.name) { tag = src.tag };
			g.activeSelfField = src.activeSelfField;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localScale = src.transform.localScale;
			g.transform.rotation = src.transform.rotation;
			if (parent != null) g.transform.AttachRaw(parent);
			foreach (var c in src.components)
			{
				if (c is Transform) continue;
				var d = (Component)Activator.CreateInstance(c.GetType(), true);
				d.go = g;
				g.components.Add(d);
				map[c] = d;
				pairs.Add(new KeyValuePair<Component, Component>(c, d));
				if (d is MonoBehaviour mb) { RegisterBehaviour(mb); fresh.Add(mb); }
			}
			foreach (var ch in src.transform.children) CopyGo(ch.go, g.transform, map, pairs, fresh);
			return g;
		}
		// Copies instance fields (public and private); delegates, readonly, [NonSerialized] fields and
		// dictionaries/sets keep the new object's own values. References into the copied hierarchy are remapped.
		static void CopyFields(object src, object dst, Type type, Type stopAt, Dictionary<object, object> map, int depth)
		{
			// Private fields without [SerializeField] are copied too, unlike Unity's Instantiate,
			// which copies only serialized fields and leaves the rest at the new object's
			// defaults.
			for (var t = type; t != null && t != stopAt && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(All))
				{
					if (f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					var ft = f.FieldType;
					if (typeof(Delegate).IsAssignableFrom(ft)) continue;
					if (ft.IsGenericType && ft.Namespace == "System.Collections.Generic" && !IsList(ft)) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map, depth, false));
				}
		}
		static object CopyValue(object v, Dictionary<object, object> map, int depth, bool force)
		{
			if (v == null) return null;
			if (map.TryGetValue(v, out var mapped)) return mapped;
			if (v is Object && !force) return v;
			var t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (v is Array a && t.GetArrayRank() == 1)
			{
				var na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, depth, false), i);
				return na;
			}
			if (IsList(t))
			{
				var nl = (IList)Activator.CreateInstance(t);
				foreach (var e in (IList)v) nl.Add(CopyValue(e, map, depth, false));
				return nl;
			}
			if (force || (depth < 7 && IsSerializableClass(t)))
			{
				var n = memberwiseClone.Invoke(v, null);
				map[v] = n;
				CopyFields(v, n, t, force ? typeof(Object) : typeof(object), map, depth + 1);
				return n;
			}
			return v;
		}
		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		// ---- Destroy ----
		internal static void Destroy(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			obj.destroyPending = true;
			if (obj is GameObject g)
				foreach (var x in Subtree(g)) { x.destroyPending = true; foreach (var c in x.components) c.destroyPending = true; }
			destroys.Add(obj);
		}
		static void ProcessDestroys()
		{
			for (int guard = 0; guard < 100 && destroys.Count > 0; guard++)
			{
				var due = destroys.ToArray();
				destroys.Clear();
				foreach (var d in due) DestroyNow(d);
			}
		}
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject g)
			{
				var tree = Subtree(g);
				foreach (var x in tree) { x.destroyPending = true; foreach (var c in x.components) c.destroyPending = true; }
				foreach (var x in tree)
					foreach (var c in x.components.ToArray())
						if (c is MonoBehaviour b && b.enableCalled) { b.enableCalled = false; CallByName(b, "OnDisable"); }
				foreach (var x in tree)
					foreach (var c in x.components.ToArray())
						if (c is MonoBehaviour b && b.awoken && !b.destroyed) CallByName(b, "OnDestroy");
				var tr = g.transform;
				if (!ReferenceEquals(tr.parentRaw, null)) { tr.parentRaw.children.Remove(tr); tr.parentRaw = null; }
				foreach (var x in tree)
				{
					x.destroyed = true;
					foreach (var c in x.components) { c.destroyed = true; if (c is MonoBehaviour b) Forget(b); }
				}
				gos.RemoveAll(x => x.destroyed);
				behaviours.RemoveAll(x => x.destroyed);
			}
			else if (obj is Transform)
			{
				Debug.LogError("Destroy: a Transform goes only with its GameObject");
			}
			else if (obj is Component comp)
			{
				comp.destroyPending = true;
				if (comp is MonoBehaviour b)
				{
					if (b.enableCalled) { b.enableCalled = false; CallByName(b, "OnDisable"); }
					if (b.awoken) CallByName(b, "OnDestroy");
					Forget(b);
					behaviours.Remove(b);
				}
				comp.go.components.Remove(comp);
				comp.destroyed = true;
			}
			else
			{
				if (obj is ScriptableObject) CallByName(obj, "OnDestroy");
				obj.destroyed = true;
			}
		}
		static void Forget(MonoBehaviour b)
		{
			StopRoutines(b);
			CancelInvokes(b);
		}

		// ---- coroutines ----
		internal sealed class Routine
		{
			internal MonoBehaviour owner;
			internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			internal Coroutine handle;
			internal bool done;
			internal int lastFrame;
			internal double waitUntil = double.MinValue;
			internal Coroutine waitRoutine;
			internal AsyncOperation waitOp;
		}
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e)
		{
			if (e == null) return null;
			if (owner.destroyed || !owner.go.activeInHierarchy || owner.go.isPrefab)
			{
				Debug.LogError("StartCoroutine: '" + owner.name + "' is not active");
				return null;
			}
			var r = new Routine { owner = owner };
			r.handle = new Coroutine { routine = r };
			r.stack.Push(e);
			routines.Add(r);
			Advance(r);
			return r.handle;
		}
		static void Advance(Routine r)
		{
			r.lastFrame = FrameCount;
			r.waitUntil = double.MinValue;
			r.waitRoutine = null;
			r.waitOp = null;
			while (!r.done)
			{
				var top = r.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception ex) { ReportException(ex); r.done = true; break; }
				if (r.done) break;
				if (!moved)
				{
					r.stack.Pop();
					if (r.stack.Count == 0) { r.done = true; break; }
					continue;
				}
				object cur = top.Current;
				if (cur is IEnumerator inner) { r.stack.Push(inner); continue; }
				if (cur is WaitForSeconds w) { r.waitUntil = Time.now + w.seconds; break; }
				if (cur is Coroutine c) { if (c.routine == null || c.routine.done) continue; r.waitRoutine = c; break; }
				if (cur is AsyncOperation op) { r.waitOp = op; break; }
				// Any other yielded value, WaitForEndOfFrame and WaitForFixedUpdate included, just
				// waits for the next frame's coroutine pass, unlike Unity, which resumes those at
				// the end of the same frame or after a physics step.
				break;
			}
		}
		static bool Ready(Routine r) =>
			r.lastFrame < FrameCount && Time.now >= r.waitUntil - 1e-6
			&& (r.waitRoutine == null || r.waitRoutine.routine.done)
			&& (r.waitOp == null || r.waitOp.isDone);
		static void RunRoutines()
		{
			foreach (var r in routines.ToArray())
			{
				if (r.done) continue;
				if (r.owner.destroyed) { r.done = true; continue; }
				if (Ready(r)) Advance(r);
			}
			routines.RemoveAll(r => r.done);
		}
		internal static void StopRoutines(MonoBehaviour owner)
		{
			foreach (var r in routines) if (ReferenceEquals(r.owner, owner)) r.done = true;
		}

		// ---- Invoke ----
		sealed class InvokeEntry
		{
			internal MonoBehaviour owner;
			internal MethodInfo method;
			internal double due;
			internal bool cancelled;
		}
		internal static void AddInvoke(MonoBehaviour owner, string name, float time)
		{
			var m = string.IsNullOrEmpty(name) ? null : FindMethod(owner.GetType(), name, 0);
			if (m == null)
			{
				Debug.LogError("Invoke: " + owner.GetType().Name + " has no method " + name);
				return;
			}
			invokes.Add(new InvokeEntry { owner = owner, method = m, due = Time.now + Math.Max(0f, time) });
		}
		// Every pending call of owner, or only those of one method.
		internal static void CancelInvokes(MonoBehaviour owner, string name = null)
		{
			foreach (var i in invokes) if (ReferenceEquals(i.owner, owner) && (name == null || i.method.Name == name)) i.cancelled = true;
			invokes.RemoveAll(i => i.cancelled);
		}
		static void RunInvokes()
		{
			var due = invokes.FindAll(i => i.due <= Time.now + 1e-6);
			due.Sort((a, b) => a.due.CompareTo(b.due));
			foreach (var i in due)
			{
				if (i.cancelled || i.owner.destroyed) { i.cancelled = true; continue; }
				i.cancelled = true;
				try { i.method.Invoke(i.owner, null); }
				catch (TargetInvocationException ex) { ReportException(ex.InnerException ?? ex); }
			}
			invokes.RemoveAll(i => i.cancelled);
		}

		// ---- scenes ----
		public static void RegisterScene(string name, Action builder) => scenes[name] = builder;
		public static bool HasScene(string name) => name != null && scenes.ContainsKey(name);
		// Loads a scene at once (for the start): unloads the current one, runs the builder, wakes the new objects.
		public static void LoadFirstScene(string name)
		{
			if (!HasScene(name)) { Debug.LogError("LoadFirstScene: no scene '" + name + "'"); return; }
			LoadNow(name);
		}
		internal static AsyncOperation QueueLoad(string name)
		{
			if (!HasScene(name))
			{
				Debug.LogError("LoadLevelAsync: no scene '" + name + "'");
				return null;
			}
			var op = new AsyncOperation { scene = name };
			loads.Add(op);
			return op;
		}
		static void AdvanceLoads()
		{
			if (loads.Count == 0) return;
			var op = loads[0];
			// Progress rises by a fixed 0.3 a frame up to 0.9, and activation happens on a later
			// frame once allowSceneActivation holds, unlike Unity, where progress follows the real
			// load.
			if (op.progress < 0.9f - 1e-4f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
			else if (op.allowSceneActivation)
			{
				loads.RemoveAt(0);
				LoadNow(op.scene);
				op.progress = 1f;
				op.isDone = true;
			}
		}
		static void LoadNow(string name)
		{
			foreach (var g in AllObjects)
			{
				if (g.destroyed || !ReferenceEquals(g.transform.parentRaw, null)) continue;
				// A root is kept when any object in its subtree is marked, unlike Unity, where
				// DontDestroyOnLoad works only on root objects.
				if (!Subtree(g).Exists(x => x.dontDestroy)) DestroyNow(g);
			}
			levelName = name;
			Building = true;
			try { scenes[name](); }
			catch (Exception e) { ReportException(e); }
			finally { Building = false; }
			WakeAll(behaviours.ToArray());
		}

		// ---- dialogs (used by the native plug-in stand-in) ----
		public sealed class Dialog
		{
			public string Title { get; internal set; }
			public string Message { get; internal set; }
			public string[] Buttons { get; internal set; }
			public Action<int> OnAnswer { get; internal set; }
		}
		public static IReadOnlyList<Dialog> OpenDialogs => dialogs;
		public static Dialog ShowDialog(string title, string message, string[] buttons, Action<int> onAnswer)
		{
			var d = new Dialog { Title = title ?? "", Message = message ?? "", Buttons = buttons ?? new string[0], OnAnswer = onAnswer };
			var line = "Dialog: " + d.Title + " | " + d.Message;
			for (int i = 0; i < d.Buttons.Length; i++) line += " [" + i + ":" + d.Buttons[i] + "]";
			Console.WriteLine(line);
			dialogs.Add(d);
			return d;
		}
		// Answers the oldest open dialog; false (and a line) when none is open or it has no such button.
		public static bool AnswerDialog(int button)
		{
			if (dialogs.Count == 0) { Console.WriteLine("Dialog answer: no dialog is open"); return false; }
			var d = dialogs[0];
			if (button < 0 || button >= Math.Max(1, d.Buttons.Length)) { Console.WriteLine("Dialog answer: '" + d.Title + "' has no button " + button); return false; }
			dialogs.RemoveAt(0);
			Console.WriteLine("Dialog answer: " + d.Title + " -> [" + button + ":" + (button < d.Buttons.Length ? d.Buttons[button] : "") + "]");
			try { d.OnAnswer?.Invoke(button); } catch (Exception e) { ReportException(e); }
			return true;
		}

		// ---- reset (tests) ----
		// Destroys every object (scene, DontDestroyOnLoad and prefabs; OnDisable/OnDestroy run), forgets scenes,
		// and puts time, input, PlayerPrefs (in memory, empty), knobs, dialogs and Exceptions back to the start.
		public static void Reset()
		{
			foreach (var g in gos.ToArray()) if (!g.destroyed && ReferenceEquals(g.transform.parentRaw, null)) DestroyNow(g);
			gos.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear(); loads.Clear();
			scenes.Clear(); dialogs.Clear(); OpenedUrls.Clear(); Exceptions.Clear();
			levelName = "";
			Time.now = 0;
			FrameCount = 0; Building = false; QuitRequested = false;
			Input.Clear();
			PlayerPrefs.ResetMemory();
			Random.rng = new System.Random(0);
			ScreenWidth = 1920; ScreenHeight = 1080;
			SystemLanguage = SystemLanguage.English;
			InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			DeviceName = "Stand-in Device"; DeviceUniqueIdentifier = "5f2b1c0e9a7d4e3b8c6a1f0d2e4b7a93";
			Application.targetFrameRate = -1;
			var h = Resetting;
			if (h != null)
				foreach (Action d in h.GetInvocationList())
					try { d(); } catch (Exception e) { Debug.LogException(e); }
		}
	}
}
