// Stand-ins for Unity's built-in components: Camera (orthographic only), AudioSource, Animation,
// Renderer and Collider/BoxCollider. Sounds and clips are logged when they start.
using System;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public float aspect = 9f / 16f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public int cullingMask = -1;

		/// <summary>
		/// The first active camera tagged "MainCamera".
		/// </summary>
		public static Camera main {
			get { return All.FirstOrDefault(c => c.gameObject.tag == "MainCamera"); }
		}

		internal static Camera[] All {
			get { return Engine.objects.SelectMany(o => o.components.OfType<Camera>()).Where(c => c.Running).ToArray(); }
		}

		public Vector3 WorldToViewportPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2f * orthographicSize) + 0.5f, p.z - c.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - 0.5f) * 2f * orthographicSize * aspect, c.y + (p.y - 0.5f) * 2f * orthographicSize, c.z + p.z);
		}
	}

	/// <summary>
	/// A sound of a set length; one that does not loop stops by itself after it.
	/// </summary>
	public class AudioSource : Behaviour {
		public float length = 1f;
		public bool loop;
		public bool playOnAwake;
		private bool playing;
		private float played;

		public bool isPlaying {
			get { return playing; }
		}

		public void Play() {
			playing = true;
			played = 0f;
			Debug.Log("sound started: " + gameObject.name);
		}

		public void Stop() {
			playing = false;
		}

		private void Awake() {
			if (playOnAwake) Play();
		}

		private void Update() {
			played += Time.deltaTime;
			if (playing && !loop && played >= length) playing = false;
		}
	}

	public class AnimationClip {
		public string name;
		public float length;
		public bool loop;

		public AnimationClip(string name, float length, bool loop) {
			this.name = name; this.length = length; this.loop = loop;
		}
	}

	/// <summary>
	/// Plays named clips; the first clip plays by itself when the object wakes.
	/// </summary>
	public class Animation : Behaviour {
		public AnimationClip[] clips = new AnimationClip[0];
		private AnimationClip current;
		private float played;

		public bool isPlaying {
			get { return current != null && (current.loop || played < current.length); }
		}

		public bool Play(string animation) {
			current = clips.FirstOrDefault(c => c.name == animation);
			played = 0f;
			if (current != null) Debug.Log("animation started: " + animation + " on " + gameObject.name);
			return current != null;
		}

		public void Stop() {
			current = null;
		}

		/// <summary>
		/// The clip now set to play, for the host; null when stopped.
		/// </summary>
		public string Playing {
			get { return current != null ? current.name : null; }
		}

		private void Awake() {
			if (clips.Length > 0) Play(clips[0].name);
		}

		private void Update() {
			played += Time.deltaTime;
		}
	}

	/// <summary>
	/// Bounds centred on the object, with a size the host sets.
	/// </summary>
	public class Renderer : Component {
		public Vector3 size;
		public string sortingLayerName = "Default";
		public int sortingOrder;

		public Bounds bounds {
			get { return new Bounds(transform.position, size); }
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		public Bounds bounds {
			get { return new Bounds(transform.position + center, size); }
		}
	}

	public class BoxCollider : Collider {
	}
}
