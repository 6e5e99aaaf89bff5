// Stand-in for Unity's math types: Vector3, Quaternion, Mathf, Random, Bounds, Plane, GeometryUtility.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		public override string ToString() {
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		/// <summary>
		/// Degrees; applied about z, then x, then y, as in Unity.
		/// </summary>
		public static Quaternion Euler(float x, float y, float z) {
			return Axis(0f, 1f, 0f, y) * Axis(1f, 0f, 0f, x) * Axis(0f, 0f, 1f, z);
		}

		public static Quaternion Inverse(Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0f) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		private static Quaternion Axis(float x, float y, float z, float degrees) {
			double half = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(half);
			return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(half));
		}
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
	}

	public static class Random {
		/// <summary>
		/// Starts from the fixed seed 0, so every run draws the same numbers until seed is set;
		/// Unity seeds its generator differently on each run.
		/// </summary>
		private static System.Random generator = new System.Random(0);

		public static int seed {
			set { generator = new System.Random(value); }
		}

		/// <summary>
		/// Both ends included.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)(generator.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
		}

		/// <summary>
		/// max excluded.
		/// </summary>
		public static int Range(int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}
	}

	public struct Bounds {
		public Vector3 center;
		public Vector3 size;

		public Bounds(Vector3 center, Vector3 size) {
			this.center = center; this.size = size;
		}

		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }

		public bool Intersects(Bounds other) {
			return min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y
				&& min.z <= other.max.z && max.z >= other.min.z;
		}
	}

	/// <summary>
	/// Points p with Dot(normal, p) + distance >= 0 lie on the inner side.
	/// </summary>
	public struct Plane {
		public Vector3 normal;
		public float distance;

		public Plane(Vector3 normal, float distance) {
			this.normal = normal; this.distance = distance;
		}
	}

	public static class GeometryUtility {
		/// <summary>
		/// The six planes of an orthographic camera looking along +z: left, right, bottom, top, near, far.
		/// </summary>
		public static Plane[] CalculateFrustumPlanes(Camera camera) {
			// Camera rotation and projection mode are not read here, unlike Unity, which builds
			// the planes from the camera's real view and projection, so a rotated or perspective
			// camera gets other planes there.
			Vector3 c = camera.transform.position;
			float h = camera.orthographicSize, w = h * camera.aspect;
			return new Plane[] {
				new Plane(new Vector3(1f, 0f, 0f), w - c.x), new Plane(new Vector3(-1f, 0f, 0f), w + c.x),
				new Plane(new Vector3(0f, 1f, 0f), h - c.y), new Plane(new Vector3(0f, -1f, 0f), h + c.y),
				new Plane(new Vector3(0f, 0f, 1f), -(c.z + camera.nearClipPlane)), new Plane(new Vector3(0f, 0f, -1f), c.z + camera.farClipPlane)
			};
		}

		/// <summary>
		/// True when the box is at least partly inside every plane.
		/// </summary>
		public static bool TestPlanesAABB(Plane[] planes, Bounds bounds) {
			foreach (Plane p in planes) {
				Vector3 n = p.normal, lo = bounds.min, hi = bounds.max;
				float reach = n.x * (n.x >= 0f ? hi.x : lo.x) + n.y * (n.y >= 0f ? hi.y : lo.y) + n.z * (n.z >= 0f ? hi.z : lo.z);
				if (reach + p.distance < 0f)
					return false;
			}
			return true;
		}
	}
}
