// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): just the members the scripts call, plus what the host needs to drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		internal bool kept;

		/// <summary>
		/// A destroyed object compares equal to null, as in Unity.
		/// </summary>
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return (aNull || bNull) ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Deep-copies a GameObject hierarchy; references inside it point at the copies. The copy is a
		/// root named "X(Clone)" whose Awake and OnEnable run at once.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					foreach (FieldInfo field in CopiedFields(pair.Key.GetType()))
						field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
			Engine.WakeNow(copy);
			return copy;
		}

		public static void Destroy(Object obj) {
			Engine.DestroyLater(obj, 0f);
		}

		public static void Destroy(Object obj, float t) {
			Engine.DestroyLater(obj, t);
		}

		public static void DontDestroyOnLoad(Object target) {
			target.kept = true;
		}

		private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(source.name);
			copy.layer = source.layer;
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) {
				copy.transform.parent = parent;
				copy.transform.localPosition = source.transform.localPosition;
				copy.transform.localRotation = source.transform.localRotation;
			}
			foreach (Component component in source.components)
				if (!(component is Transform))
					map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>
		/// The fields a copy takes over: all but the engine's own bookkeeping.
		/// </summary>
		private static IEnumerable<FieldInfo> CopiedFields(Type type) {
			for (; type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return field;
		}

		/// <summary>
		/// A reference into the copied hierarchy becomes one to the copy; others stay.
		/// </summary>
		private static object Remap(object value, Dictionary<Object, Object> map) {
			Object mapped;
			return value is Object && map.TryGetValue((Object)value, out mapped) ? mapped : value;
		}
	}

	public class GameObject : Object {
		public int layer;
		public string tag = "Untagged";
		internal bool activeSelfField = true;
		internal readonly List<Component> components = new List<Component>();
		private readonly Transform transformField;

		public GameObject(string name) {
			this.name = name;
			transformField = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		public Transform transform {
			get { return transformField; }
		}

		public Animation animation {
			get { return GetComponent<Animation>(); }
		}

		public bool activeSelf {
			get { return activeSelfField; }
			internal set { activeSelfField = value; }
		}

		public bool activeInHierarchy {
			get { return activeSelfField && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelfField = value;
		}

		/// <summary>
		/// Finds an active object by name.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component {
			return (T)Attach((Component)Activator.CreateInstance(typeof(T), true));
		}

		public T GetComponent<T>() where T : class {
			return components.FirstOrDefault(c => c is T && !c.destroyed) as T;
		}

		/// <summary>
		/// Calls the named method, private ones included, on every behaviour of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (Component component in components.ToArray())
				if (component is Behaviour && !component.destroyed)
					Engine.Call(component, methodName, value);
		}

		internal Component Attach(Component component) {
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		internal bool awoken, enabledSeen, started;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer>(); }
		}

		public Animation animation {
			get { return GetComponent<Animation>(); }
		}

		public T GetComponent<T>() where T : class {
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>() where T : class {
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		/// <summary>
		/// Searches this object and its descendants, active ones only.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : class {
			List<T> found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		private static void Collect<T>(Transform node, List<T> found) where T : class {
			if (!node.gameObject.activeInHierarchy)
				return;
			found.AddRange(node.gameObject.components.OfType<T>());
			foreach (Transform child in node.children)
				Collect(child, found);
		}
	}

	public class Behaviour : Component {
		private bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				isEnabled = value;
				if (!value) enabledSeen = false;
			}
		}

		internal bool Running {
			get { return isEnabled && !destroyed && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Runs the routine to its first yield at once; it stops when this object goes inactive.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Engine.StartRoutine(this, routine);
		}

		public void Invoke(string methodName, float time) {
			Engine.After(time, () => { if (!destroyed) Engine.Call(this, methodName, null); });
		}
	}
}
