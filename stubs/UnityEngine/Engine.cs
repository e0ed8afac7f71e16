// Stand-in for the Unity engine, not Unity's code: the player loop and the host's members. The host
// registers scenes and prefabs, then runs frames of 1/60 s in Unity's order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int frame; }

		class Repeat { public MonoBehaviour owner; public string method; public double at; public float rate; }

		internal static readonly List<GameObject> all = new List<GameObject>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<string, GameObject> resources = new Dictionary<string, GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Repeat> invokes = new List<Repeat>();
		static readonly List<(Object obj, double at)> destroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loading, buildingPrefab;
		static int? pendingLoad;
		static double time, fixedTime;
		static int frame;

		/// <summary>Registers a scene in build order, with the builder that creates its objects.</summary>
		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		/// <summary>Builds a prefab out of the scene; a name makes it Resources.Load's.</summary>
		public static GameObject AddPrefab(string resourceName, Func<GameObject> build)
		{
			buildingPrefab = true;
			GameObject prefab;
			try {
				prefab = build();
			}
			finally {
				buildingPrefab = false;
			}
			if (resourceName != null) {
				resources[resourceName] = prefab;
			}
			return prefab;
		}

		/// <summary>Destroys every object and forgets the scenes, prefabs, time and input.</summary>
		public static void Reset()
		{
			all.Where(g => g.transform.parent == null).ToList().ForEach(Remove);
			all.Clear();
			scenes.Clear();
			resources.Clear();
			routines.Clear();
			invokes.Clear();
			destroys.Clear();
			pendingLoad = null;
			time = fixedTime = 0;
			frame = 0;
			Time.timeScale = 1;
			Application.loadedLevel = -1;
			Application.loadedLevelName = string.Empty;
			Input.Reset();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--) {
				Frame();
			}
		}

		/// <summary>
		/// Every frame advances a fixed 1/60 s, whereas Unity measures the real time between
		/// frames. Time.deltaTime also keeps this frame value inside FixedUpdate, where Unity
		/// returns Time.fixedDeltaTime.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.unscaledDeltaTime = 1 / 60f;
			Time.deltaTime = Time.timeScale * Time.unscaledDeltaTime;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started && Live(b)) {
					b.started = true;
					Call(b, "Start");
				}
			}
			for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime) {
				Broadcast("FixedUpdate");
			}
			Broadcast("Update");
			foreach (Routine r in routines.ToList()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) {
					routines.Remove(r);
				}
				else if (frame >= r.frame && time >= r.at - 1e-4) {
					Step(r);
				}
			}
			foreach (Repeat i in invokes.ToList()) {
				if (!i.owner) {
					invokes.Remove(i);
				}
				else if (invokes.Contains(i) && time >= i.at - 1e-4) {
					i.at += i.rate;
					Call(i.owner, i.method);
				}
			}
			Broadcast("LateUpdate");
			// OnGUI runs once per frame here, while Unity calls it at least twice a frame, for
			// layout and repaint, and again for each input event.
			Broadcast("OnGUI");
			foreach (var d in destroys.ToList()) {
				if (time >= d.at - 1e-4) {
					destroys.Remove(d);
					Remove(d.obj);
				}
			}
			if (pendingLoad is int index) {
				pendingLoad = null;
				Load(index);
			}
			Input.EndFrame();
		}

		static List<MonoBehaviour> Behaviours() => Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		static void Broadcast(string method)
		{
			foreach (MonoBehaviour b in Behaviours()) {
				if (b.started && Live(b)) {
					Call(b, method);
				}
			}
		}

		internal static void Register(GameObject go)
		{
			go.isPrefab = buildingPrefab;
			all.Add(go);
		}

		internal static List<GameObject> Scene() => all.Where(g => !g.isPrefab && !g.destroyed && g.activeInHierarchy).ToList();

		internal static bool Live(Component c) =>
			!c.destroyed && !c.gameObject.isPrefab && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

		// Awake once, then OnEnable, for what has just become active (not while a scene is built).
		internal static void Wake(GameObject go)
		{
			foreach (GameObject g in go.Subtree()) {
				g.components.ToList().ForEach(Wake);
			}
		}

		internal static void Wake(Component c)
		{
			if (loading || !Live(c)) {
				return;
			}
			if (!c.awoken) {
				c.awoken = true;
				Call(c, "Awake");
			}
			Call(c, "OnEnable");
		}

		internal static void Disable(GameObject go) => go.components.ToList().ForEach(Disable);

		internal static void Disable(Component c)
		{
			if (c.awoken && Live(c)) {
				Call(c, "OnDisable");
			}
		}

		// Finds the message by name, public or not; an exception is logged and the loop goes on.
		internal static void Call(Component c, string method, object arg = null)
		{
			if (!(c is MonoBehaviour)) {
				return;
			}
			var key = (c.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType) {
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				}
				methods[key] = m;
			}
			try {
				m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (Exception e) {
				Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

		static void Step(Routine r)
		{
			bool more;
			try {
				more = r.body.MoveNext();
			}
			catch (Exception e) {
				Debug.LogException(e);
				more = false;
			}
			routines.Remove(r);
			if (more) {
				// Only WaitForSeconds delays a coroutine here; any other yielded value, a nested
				// IEnumerator included, just waits one frame, unlike Unity, which runs a yielded
				// IEnumerator as a nested coroutine to its end first.
				r.at = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
				r.frame = frame + 1;
				routines.Add(r);
			}
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float delay, float rate) =>
			invokes.Add(new Repeat { owner = owner, method = method, at = time + delay, rate = rate });

		internal static void CancelInvoke(MonoBehaviour owner, string method) =>
			invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && i.method == method);

		internal static void Destroy(Object obj, float delay) => destroys.Add((obj, time + delay));

		// OnDisable and OnDestroy are sent; a GameObject goes with its children.
		static void Remove(Object obj)
		{
			if (!obj) {
				return;
			}
			if (obj is Component component) {
				Leave(component);
				component.gameObject.components.Remove(component);
				return;
			}
			var go = (GameObject)obj;
			foreach (GameObject g in go.Subtree().ToList()) {
				g.components.ToList().ForEach(Leave);
				g.destroyed = true;
				all.Remove(g);
			}
			go.transform.parent = null;
		}

		static void Leave(Component c)
		{
			Disable(c);
			if (c.awoken) {
				Call(c, "OnDestroy");
			}
			c.destroyed = true;
		}

		internal static void LoadLevel(string name)
		{
			int index = scenes.FindIndex(s => s.name == name);
			if (index < 0) {
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			}
			else {
				pendingLoad = index;
			}
		}

		/// <summary>
		/// Unlike Unity, which logs an error for an index outside the build list, this keeps any
		/// index, and Load at the frame's end then throws on scenes[index].
		/// </summary>
		internal static void LoadLevel(int index) => pendingLoad = index;

		// Everything not kept by DontDestroyOnLoad goes; the builder runs, then Awake and OnEnable.
		static void Load(int index)
		{
			all.Where(g => !g.isPrefab && g.transform.parent == null && !g.keep).ToList().ForEach(Remove);
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].name;
			int first = all.Count;
			loading = true;
			try {
				scenes[index].build();
			}
			finally {
				loading = false;
			}
			foreach (GameObject g in all.Skip(first).ToList()) {
				g.components.ToList().ForEach(Wake);
			}
		}

		internal static Object Resource(string name) => resources.TryGetValue(name, out GameObject prefab) ? prefab : null;
	}
}
