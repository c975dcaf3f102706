// Stand-in for the Unity engine (not Unity itself): the value types and maths the game's code uses.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: z, then x, then y; angles in degrees
		public static Quaternion Euler(float x, float y, float z)
		{
			double hx = x * Math.PI / 360, hy = y * Math.PI / 360, hz = z * Math.PI / 360;
			double cx = Math.Cos(hx), sx = Math.Sin(hx), cy = Math.Cos(hy), sy = Math.Sin(hy), cz = Math.Cos(hz), sz = Math.Sin(hz);
			return new Quaternion(
				(float)(sx * cy * cz + cx * sy * sz),
				(float)(cx * sy * cz - sx * cy * sz),
				(float)(cx * cy * sz - sx * sy * cz),
				(float)(cx * cy * cz + sx * sy * sz));
		}
	}

	public struct Matrix4x4
	{
		// row-major: m[row * 4 + column]
		float[] m;

		public float this[int row, int column]
		{
			// A default-constructed matrix reads as identity here, whereas Unity's default
			// Matrix4x4 is all zeros.
			get { return m == null ? (row == column ? 1 : 0) : m[row * 4 + column]; }
		}

		public static Matrix4x4 identity { get { return TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1)); } }

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			float x = q.x, y = q.y, z = q.z, w = q.w;
			float[] r = {
				1 - 2 * (y * y + z * z), 2 * (x * y - z * w), 2 * (x * z + y * w),
				2 * (x * y + z * w), 1 - 2 * (x * x + z * z), 2 * (y * z - x * w),
				2 * (x * z - y * w), 2 * (y * z + x * w), 1 - 2 * (x * x + y * y) };
			Matrix4x4 result = new Matrix4x4();
			result.m = new float[16];
			float[] scale = { s.x, s.y, s.z };
			for (int row = 0; row < 3; row++)
			{
				for (int col = 0; col < 3; col++)
					result.m[row * 4 + col] = r[row * 3 + col] * scale[col];
			}
			result.m[3] = pos.x;
			result.m[7] = pos.y;
			result.m[11] = pos.z;
			result.m[15] = 1;
			return result;
		}

		public Vector3 MultiplyPoint(Vector3 p)
		{
			return new Vector3(
				this[0, 0] * p.x + this[0, 1] * p.y + this[0, 2] * p.z + this[0, 3],
				this[1, 0] * p.x + this[1, 1] * p.y + this[1, 2] * p.z + this[1, 3],
				this[2, 0] * p.x + this[2, 1] * p.y + this[2, 2] * p.z + this[2, 3]);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		/// <summary>
		/// Unity formats this as RGBA(...) with three decimals; here it is a bare tuple with up to
		/// two.
		/// </summary>
		public override string ToString() { return string.Format("({0:0.##},{1:0.##},{2:0.##},{3:0.##})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x { get; set; }
		public float y { get; set; }
		public float width { get; set; }
		public float height { get; set; }

		public Rect(float x, float y, float width, float height) : this()
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 p)
		{
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}

		public override string ToString() { return string.Format("({0:0.#},{1:0.#} {2:0.#}x{3:0.#})", x, y, width, height); }
	}

	public struct Mathf
	{
		public const float PI = 3.1415927f;

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Atan(float f) { return (float)Math.Atan(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static int Min(int a, int b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int Max(int a, int b) { return a > b ? a : b; }
	}

	// Seedable so that runs repeat exactly
	public sealed class Random
	{
		/// <summary>
		/// Starts from seed 0, so unseeded runs all repeat, unlike Unity, which seeds its generator
		/// differently at each start.
		/// </summary>
		static System.Random generator = new System.Random(0);

		public static int seed { set { generator = new System.Random(value); } }

		public static float Range(float min, float max)
		{
			// Never returns max, since NextDouble is below 1, whereas Unity's float Range can
			// return max.
			return min + (float)generator.NextDouble() * (max - min);
		}

		// max is exclusive, as in Unity
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}
}
