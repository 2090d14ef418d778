// Stand-in for the Unity engine's math types (Vector3, Quaternion, Plane, Ray, Mathf, Random,
// Color), with Unity's conventions: Euler angles in degrees, applied z, then x, then y.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized {
			get {
				float m = magnitude;
				// Lengths up to 1e-6 give zero here, while Unity's cut-off is 1e-5, so a vector
				// whose length lies between the two comes back as a unit vector here but as zero
				// in Unity.
				return m > 1e-6f ? this / m : zero;
			}
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) {
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public override string ToString() {
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler(Vector3 e) {
			return Axis(e.y, 0, 1, 0) * Axis(e.x, 1, 0, 0) * Axis(e.z, 0, 0, 1);
		}

		static Quaternion Axis(float degrees, float ax, float ay, float az) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x);
				float ex, ey, ez;
				if (Math.Abs(m12) > 0.9999f) {
					ex = m12 > 0 ? 270 : 90;
					ey = Deg(Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)));
					ez = 0;
				} else {
					ex = Deg(Math.Asin(-m12));
					ey = Deg(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)));
					ez = Deg(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)));
				}
				return new Vector3(ex, ey, ez);
			}
		}

		static float Deg(double radians) {
			float d = (float)(radians * 180 / Math.PI) % 360;
			return d < 0 ? d + 360 : d;
		}

		internal Quaternion Normalized() {
			float m = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
			return m > 1e-6f ? new Quaternion(x / m, y / m, z / m, w / m) : identity;
		}

		public static Quaternion Inverse(Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		/// <summary>The rotation whose forward is forward and whose up is as near up as it can be.</summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 up) {
			Vector3 f = forward.normalized;
			Vector3 r = Vector3.Cross(up, f).normalized;
			if (r.magnitude == 0)
				r = new Vector3(1, 0, 0);
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt(trace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance) {
			return origin + direction * distance;
		}
	}

	public struct Plane {
		Vector3 normal;
		float distance;

		public Plane(Vector3 inNormal, Vector3 inPoint) {
			normal = inNormal.normalized;
			distance = -Vector3.Dot(normal, inPoint);
		}

		/// <summary>False when the ray runs parallel to the plane or meets it behind its origin.</summary>
		public bool Raycast(Ray ray, out float enter) {
			float along = Vector3.Dot(ray.direction, normal);
			if (Math.Abs(along) < 1e-6f) {
				enter = 0;
				return false;
			}
			enter = (-Vector3.Dot(ray.origin, normal) - distance) / along;
			return enter > 0;
		}
	}

	public static class Mathf {
		public static float Round(float f) { return (float)Math.Round(f); }
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		/// <summary>An int from min up to max, max excluded; min when min == max.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
		public static float value { get { return (float)generator.NextDouble(); } }
		public static Quaternion rotation { get { return Quaternion.Euler(new Vector3(value * 360, value * 360, value * 360)); } }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color blue { get { return new Color(0, 0, 1, 1); } }

		public override string ToString() {
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a);
		}
	}
}
