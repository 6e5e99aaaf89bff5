// Stand-in for the Unity engine's player loop. Not a Unity API: the host (the example and the tests)
// registers the level builders and calls Frame or Run to drive a fixed-step loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>
		/// Each Frame adds this fixed 1/30 s to Time.time and sets deltaTime and smoothDeltaTime to
		/// it, however long the frame really takes, unlike Unity, where they follow the measured
		/// frame time.
		/// </summary>
		public const float Step = 1f / 30f;
		public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		private static readonly List<Action> nextFrame = new List<Action>();
		private static readonly HashSet<Collider[]> touching = new HashSet<Collider[]>(new PairComparer());
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static readonly List<Object> doomed = new List<Object>();
		private static string pendingLevel;
		private static int frameCount;

		internal static int FrameCount {
			get { return frameCount; }
		}

		private class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeTime;
			public int wakeFrame;
		}

		public static bool Quit { get; internal set; }

		/// <summary>
		/// Set by the host: while true, the ad and leaderboard stand-ins fail their loads and reports.
		/// </summary>
		public static bool Offline;

		/// <summary>
		/// The root objects of the scene, kept ones included, in creation order.
		/// </summary>
		public static IEnumerable<GameObject> Roots {
			get { return objects.Where(o => o.transform.parent == null); }
		}

		/// <summary>
		/// Clears the scene and every pending call, for a fresh start.
		/// </summary>
		public static void Reset() {
			foreach (GameObject o in objects.ToArray()) Unload(o);
			routines.Clear(); timers.Clear(); nextFrame.Clear(); touching.Clear(); doomed.Clear();
			pendingLevel = null; Quit = false; Offline = false; frameCount = 0;
			Time.time = 0f;
			Social.localUser = new LocalUser();
			Input.Clear();
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / Step); i > 0 && !Quit; i--) Frame();
		}

		/// <summary>
		/// One frame: Awake, OnEnable, Start, FixedUpdate, Update, coroutines, Invokes, triggers,
		/// Destroys, then a pending level load.
		/// </summary>
		public static void Frame() {
			frameCount++;
			Time.time += Step;
			Time.deltaTime = Time.smoothDeltaTime = Step;
			Action[] queued = nextFrame.ToArray();
			nextFrame.Clear();
			foreach (Action action in queued) action();
			foreach (GameObject o in objects.Where(o => !o.activeInHierarchy))
				foreach (Component c in o.components) c.enabledSeen = false;
			Behaviour[] all = Behaviours();
			foreach (Behaviour b in all.Where(b => !b.awoken && b.gameObject.activeInHierarchy)) Wake(b);
			foreach (Behaviour b in all.Where(b => !b.enabledSeen && b.Running)) Enable(b);
			foreach (Behaviour b in all.Where(b => !b.started && b.Running)) { b.started = true; Call(b, "Start", null); }
			foreach (Behaviour b in all.Where(b => b.started)) if (b.Running) Call(b, "FixedUpdate", null);
			foreach (Behaviour b in all.Where(b => b.started)) if (b.Running) Call(b, "Update", null);
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (frameCount >= r.wakeFrame && Time.time >= r.wakeTime - 1e-4f) Advance(r);
			}
			foreach (KeyValuePair<float, Action> timer in timers.Where(t => Time.time >= t.Key - 1e-4f).ToArray()) {
				timers.Remove(timer);
				timer.Value();
			}
			CheckTriggers();
			foreach (Object o in doomed.ToArray()) Unload(o);
			doomed.Clear();
			if (pendingLevel != null) Load();
		}

		internal static void Later(Action action) {
			nextFrame.Add(action);
		}

		internal static void After(float seconds, Action action) {
			timers.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));
		}

		internal static void DestroyLater(Object target, float seconds) {
			if (seconds <= 0f) doomed.Add(target);
			else After(seconds, () => doomed.Add(target));
		}

		internal static void LoadLevel(string name) {
			pendingLevel = name;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Advance(routine);
		}

		/// <summary>
		/// Runs Awake, then OnEnable, of every active behaviour of a fresh copy.
		/// </summary>
		internal static void WakeNow(GameObject root) {
			Behaviour[] fresh = root.transform.GetComponentsInChildren<Behaviour>();
			foreach (Behaviour b in fresh) Wake(b);
			foreach (Behaviour b in fresh.Where(b => b.Running)) Enable(b);
		}

		/// <summary>
		/// Calls a method by name on a component, private and inherited ones included. A method
		/// with one parameter gets value.
		/// </summary>
		internal static void Call(Component target, string name, object value) {
			string key = target.GetType().FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				for (Type type = target.GetType(); method == null && type != typeof(Component); type = type.BaseType)
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				methods[key] = method;
			}
			if (method == null) return;
			// An exception from a script method is rethrown with its own stack trace and ends the
			// rest of the frame, unlike Unity, which logs it and goes on with the other scripts.
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void SendToAll(string name) {
			foreach (Behaviour b in Behaviours()) Call(b, name, null);
		}

		private static Behaviour[] Behaviours() {
			return objects.ToArray().SelectMany(o => o.components.OfType<Behaviour>()).ToArray();
		}

		private static void Wake(Behaviour b) {
			if (b.awoken) return;
			b.awoken = true;
			Call(b, "Awake", null);
		}

		private static void Enable(Behaviour b) {
			b.enabledSeen = true;
			Call(b, "OnEnable", null);
		}

		private static void Advance(Routine r) {
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wakeFrame = frameCount + 1;
			r.wakeTime = Time.time + (wait != null ? wait.seconds : 0f);
		}

		/// <summary>
		/// Every pair of enabled colliders on active objects that starts to overlap gets
		/// OnTriggerEnter on both objects.
		/// </summary>
		private static void CheckTriggers() {
			Collider[] live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())
				.Where(c => c.enabled && !c.destroyed).ToArray();
			HashSet<Collider[]> now = new HashSet<Collider[]>(new PairComparer());
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
					if (live[i].gameObject != live[j].gameObject && live[i].bounds.Intersects(live[j].bounds))
						now.Add(new Collider[] { live[i], live[j] });
			// Only OnTriggerEnter is sent, for any two enabled overlapping colliders on different
			// objects, with no trigger flag or Rigidbody needed. Unity requires these and also
			// sends OnTriggerStay and OnTriggerExit.
			foreach (Collider[] pair in now.Where(p => !touching.Contains(p)).ToArray()) {
				pair[0].gameObject.SendMessage("OnTriggerEnter", pair[1]);
				pair[1].gameObject.SendMessage("OnTriggerEnter", pair[0]);
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		private static void Unload(Object target) {
			if (target.destroyed) return;
			GameObject gameObject = target as GameObject;
			if ((object)gameObject == null) {
				target.destroyed = true;
				((Component)target).gameObject.components.Remove((Component)target);
				return;
			}
			foreach (Transform child in gameObject.transform.children.ToArray()) Unload(child.gameObject);
			foreach (Component c in gameObject.components) c.destroyed = true;
			gameObject.destroyed = true;
			if (gameObject.transform.parent != null) gameObject.transform.parent.children.Remove(gameObject.transform);
			objects.Remove(gameObject);
		}

		private static void Load() {
			string level = pendingLevel;
			pendingLevel = null;
			foreach (GameObject root in Roots.Where(o => !o.kept).ToArray()) Unload(root);
			Debug.Log("level loaded: " + level);
			Levels[level]();
		}

		private class PairComparer : IEqualityComparer<Collider[]> {
			public bool Equals(Collider[] a, Collider[] b) {
				return ReferenceEquals(a[0], b[0]) && ReferenceEquals(a[1], b[1]);
			}

			public int GetHashCode(Collider[] pair) {
				return pair[0].GetHashCode() * 31 + pair[1].GetHashCode();
			}
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get; internal set; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public enum KeyCode {
		None = 0,
		Escape = 27
	}

	/// <summary>
	/// The host sets what the player does; a key release lasts one frame.
	/// </summary>
	public static class Input {
		public static Vector3 acceleration;
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		private static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		private static int releaseFrame = -1;

		public static bool GetKeyUp(KeyCode key) {
			return Engine.FrameCount == releaseFrame && released.Contains(key);
		}

		public static float GetAxis(string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static void SetAxis(string axisName, float value) {
			axes[axisName] = value;
		}

		/// <summary>
		/// The key counts as released during the next frame only.
		/// </summary>
		public static void ReleaseKey(KeyCode key) {
			released.Clear();
			released.Add(key);
			releaseFrame = Engine.FrameCount + 1;
		}

		internal static void Clear() {
			acceleration = Vector3.zero;
			axes.Clear();
			released.Clear();
		}
	}

	public enum RuntimePlatform {
		OSXEditor = 0,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void LoadLevel(string name) {
			Engine.LoadLevel(name);
		}

		public static void OpenURL(string url) {
			// Only logs the address, where Unity would open it.
			Debug.Log("URL opened: " + url);
		}

		/// <summary>
		/// Sends OnApplicationQuit to every behaviour and ends the run.
		/// </summary>
		public static void Quit() {
			Debug.Log("quit");
			Engine.SendToAll("OnApplicationQuit");
			Engine.Quit = true;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			// Writes to standard output with Time.time to two decimals in front, unlike Unity,
			// which writes to its own log.
			Console.WriteLine(Time.time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " " + message);
		}
	}

	public static class LayerMask {
		private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player", "Enemy", "Floor" };

		public static int NameToLayer(string layerName) {
			return Array.IndexOf(names, layerName);
		}
	}
}
