// Stand-in for the Unity engine: vectors, rotations, rays, colours, Random and Debug.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-6f ? this / magnitude : zero;
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator *(float f, Vector3 a) => a * f;
		public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);
		// as in Unity: equal when closer than 1e-5
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		// Unity's order: z, then x, then y (degrees)
		public static Quaternion Euler(float x, float y, float z)
		{
			Quaternion Axis(float deg, float ax, float ay, float az)
			{
				float h = deg * MathF.PI / 360f, s = MathF.Sin(h);
				return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(h));
			}
			return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		}
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

		public Vector3 eulerAngles
		{
			get
			{
				float sx = Math.Clamp(2f * (w * x - y * z), -1f, 1f);
				float ex = MathF.Asin(sx);
				float ey = MathF.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y));
				float ez = MathF.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z));
				float D(float r) { float d = r * 180f / MathF.PI % 360f; return d < 0 ? d + 360f : d; }
				return new Vector3(D(ex), D(ey), D(ez));
			}
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		Vector3 dir;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; dir = direction.normalized; }
		public Vector3 direction { get => dir; set => dir = value.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform => collider.transform;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color green => new Color(0, 1, 0, 1);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) => random = new System.Random(seed);
		// max excluded
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
		// both included, either order
		public static float Range(float min, float max) => min + (max - min) * (float)(random.Next(0, (1 << 24) + 1) / (double)(1 << 24));
	}

	public static class Debug
	{
		/// <summary>
		/// This stub writes messages to standard output and exceptions to standard error, where
		/// Unity sends both to its console and log file.
		/// </summary>
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogException(Exception e) => Console.Error.WriteLine(e);
	}
}
