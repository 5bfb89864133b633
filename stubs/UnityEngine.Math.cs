// Stand-in for the Unity engine (namespace UnityEngine): its value types, Mathf and Random,
// only the members that src/ and the example call.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public void Normalize() { this /= (float)Math.Sqrt(sqrMagnitude); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return a + -b; }
		public static Vector3 operator -(Vector3 a) { return a * -1; }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return a * (1 / d); }

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>
		/// This takes radians, unlike Unity's Quaternion.AngleAxis, which takes degrees; Euler
		/// converts before calling it.
		/// </summary>
		internal static Quaternion AngleAxis(float radians, Vector3 axis) {
			float s = (float)Math.Sin(radians / 2);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(radians / 2));
		}

		public static Quaternion Euler(float x, float y, float z) {
			float r = (float)Math.PI / 180;
			return AngleAxis(y * r, Vector3.up) * AngleAxis(x * r, new Vector3(1, 0, 0)) * AngleAxis(z * r, Vector3.forward);
		}

		public Vector3 eulerAngles {
			get {
				float d = 180 / (float)Math.PI;
				var e = new Vector3((float)Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1)),
					(float)Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)),
					(float)Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))) * d;
				return new Vector3((e.x + 360) % 360, (e.y + 360) % 360, (e.z + 360) % 360);
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			var u = new Vector3(q.x, q.y, q.z);
			var t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

		public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
	}

	public struct Color {
		/// <summary>
		/// These are plain default values with no channels set, unlike Unity, where Color.red is
		/// (1, 0, 0, 1).
		/// </summary>
		public static Color red, green;
	}

	public static class Mathf {
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }

		public static float LerpAngle(float a, float b, float t) {
			float delta = ((b - a) % 360 + 360) % 360;
			return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return min + (int)(random.NextDouble() * (max - min)); }
	}
}
