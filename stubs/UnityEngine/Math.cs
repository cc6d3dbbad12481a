// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Mathf): the members the game uses.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		public static Vector2 zero => new Vector2 (0f, 0f);
		public static Vector2 left => new Vector2 (-1f, 0f);
		public static Vector2 right => new Vector2 (1f, 0f);
		public static Vector2 up => new Vector2 (0f, 1f);
		public static Vector2 down => new Vector2 (0f, -1f);
		public static Vector2 operator + (Vector2 a, Vector2 b) => new Vector2 (a.x + b.x, a.y + b.y);
		public static Vector2 operator * (Vector2 a, float d) => new Vector2 (a.x * d, a.y * d);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0f);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public override string ToString () => $"({x:F2}, {y:F2})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 forward => new Vector3 (0f, 0f, 1f);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString () => $"({x:F2}, {y:F2}, {z:F2})";
	}

	/// <summary>Holds Euler angles only: the game builds rotations and never combines them.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion ();
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { eulerAngles = new Vector3 (x, y, z) };
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);
		public static float Sin (float f) => (float)Math.Sin (f);
		public static float Cos (float f) => (float)Math.Cos (f);
		public static float Abs (float f) => Math.Abs (f);
		/// <summary>
		/// An empty list throws here, while Unity's Mathf.Max returns 0.
		/// </summary>
		public static float Max (params float[] values) => System.Linq.Enumerable.Max (values);
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Clamp01 (float value) => Clamp (value, 0f, 1f);
	}
}
