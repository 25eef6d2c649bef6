// Stands in for the Unity engine: the vectors, rotations and plain values the scripts use.
using System;

// The scripts' `using UnityScript.Lang;` needs the namespace to hold a type; none of its members is called.
namespace UnityScript.Lang { internal static class Placeholder { } }

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		internal float magnitude => MathF.Sqrt(Dot(this, this));
		/// <summary>
		/// A zero vector comes back unchanged, but any other one, however short, is scaled to
		/// length 1, while Unity returns zero for lengths under 1e-5.
		/// </summary>
		internal Vector3 normalized => magnitude == 0 ? this : this * (1 / magnitude);
		internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(axis, v) * 2;
			return v + t * q.w + Vector3.Cross(axis, t);
		}

		/// <summary>Turns by angle degrees about axis.</summary>
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			float half = angle * MathF.PI / 360;
			axis = axis.normalized * MathF.Sin(half);
			return new Quaternion(axis.x, axis.y, axis.z, MathF.Cos(half));
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) {
			Vector3 from = fromDirection.normalized, to = toDirection.normalized, axis = Vector3.Cross(from, to);
			// For exactly opposite directions such as up and down, the axis and 1 + dot are all
			// zero, so Normalized falls back to identity, whereas Unity gives a half turn.
			return new Quaternion(axis.x, axis.y, axis.z, 1 + Vector3.Dot(from, to)).Normalized();
		}

		/// <summary>Faces forward (+z) along direction, with y up: a turn about y, then a tilt about x.</summary>
		internal static Quaternion LookRotation(Vector3 direction) {
			float yaw = MathF.Atan2(direction.x, direction.z), pitch = MathF.Atan2(-direction.y, MathF.Sqrt(direction.x * direction.x + direction.z * direction.z));
			return AngleAxis(yaw * 180 / MathF.PI, Vector3.up) * AngleAxis(pitch * 180 / MathF.PI, new Vector3(1, 0, 0));
		}

		internal Quaternion Normalized() {
			float length = MathF.Sqrt(x * x + y * y + z * z + w * w);
			return length == 0 ? identity : new Quaternion(x / length, y / length, z / length, w / length);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public Transform transform;
	}
}
