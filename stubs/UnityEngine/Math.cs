// Stand-in for the Unity engine's math types (Vector2, Vector3, Quaternion, Rect, Mathf, Random):
// only the members that the game's scripts call, written from their use. Not Unity's code.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		// Degrees about z, then x, then y, as the engine applies Euler angles.
		internal static Quaternion Euler(Vector3 e) => Eje(0, 1, 0, e.y) * Eje(1, 0, 0, e.x) * Eje(0, 0, 1, e.z);

		static Quaternion Eje(float x, float y, float z, float grados)
		{
			double m = grados * Math.PI / 360;
			float s = (float)Math.Sin(m);
			return new Quaternion(x * s, y * s, z * s, (float)Math.Cos(m));
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
		public static bool operator !=(Rect a, Rect b) => !(a == b);
		public override bool Equals(object o) => o is Rect r && r == this;
		public override int GetHashCode() => HashCode.Combine(x, y, width, height);
		public override string ToString() => FormattableString.Invariant($"({x:F3}, {y:F3}, {width:F3}, {height:F3})");
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Random
	{
		static System.Random generador = new System.Random();

		public static void InitState(int seed) => generador = new System.Random(seed);

		public static int Range(int min, int max)
		{
			if (max < min) (min, max) = (max, min);
			return max == min ? min : generador.Next(min, max);
		}

		/// <summary>
		/// Can return min but never max itself, unlike Unity, whose float Range includes max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)generador.NextDouble() * (max - min);
	}
}
