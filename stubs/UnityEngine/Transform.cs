// Stand-in for Unity's Transform: a position and rotation kept relative to the parent (no scale).
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		private Vector3 local;
		private Quaternion localRot = Quaternion.identity;
		private Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition {
			get { return local; }
			set { local = value; }
		}

		public Quaternion localRotation {
			get { return localRot; }
			set { localRot = value; }
		}

		public Vector3 position {
			get { return parentField == null ? local : parentField.rotation * local + parentField.position; }
			set { local = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * (value - parentField.position); }
		}

		public Quaternion rotation {
			get { return parentField == null ? localRot : parentField.rotation * localRot; }
			set { localRot = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent {
			get { return parentField; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentField != null) parentField.children.Remove(this);
				parentField = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>
		/// Finds a direct child by name, inactive ones too.
		/// </summary>
		public Transform Find(string name) {
			return children.Find(child => child.gameObject.name == name && !child.destroyed);
		}

		/// <summary>
		/// Moves in the object's own space: its rotation applies.
		/// </summary>
		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}
	}
}
