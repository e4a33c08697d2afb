// A plain stand-in for the Unity engine (not Unity's code): vectors, rotations, matrices, rects,
// colours and Unity's Mathf and Random, with Unity's left-handed, y-up conventions.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public float magnitude => MathF.Sqrt (x * x + y * y);
		public static Vector2 operator - (Vector2 a, Vector2 b) => new (a.x - b.x, a.y - b.y);
		public static implicit operator Vector2 (Vector3 v) => new (v.x, v.y);
		public static implicit operator Vector3 (Vector2 v) => new (v.x, v.y, 0);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new (0, 0, 0);
		public static Vector3 one => new (1, 1, 1);
		public static Vector3 up => new (0, 1, 0);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
		/// <summary>
		/// Any index other than 0 or 1 reads and writes z in this stub, unlike Unity, whose indexer
		/// throws for an index outside 0 to 2.
		/// </summary>
		internal float this [int i]
		{
			get => i == 0 ? x : i == 1 ? y : z;
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
		public static Vector3 operator / (Vector3 a, float d) => new (a.x / d, a.y / d, a.z / d);

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross (Vector3 a, Vector3 b) => new (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static Vector3 Scale (Vector3 a, Vector3 b) => new (a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 ClampMagnitude (Vector3 vector, float maxLength) => vector.magnitude > maxLength ? vector.normalized * maxLength : vector;
		public static Vector3 Reflect (Vector3 inDirection, Vector3 inNormal) => inDirection - 2 * Dot (inDirection, inNormal) * inNormal;
		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new (0, 0, 0, 1);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}

		internal Quaternion Normalized ()
		{
			float m = MathF.Sqrt (x * x + y * y + z * z + w * w);
			return m < 1e-6f ? identity : new Quaternion (x / m, y / m, z / m, w / m);
		}
		public static Quaternion Inverse (Quaternion q) => new (-q.x, -q.y, -q.z, q.w);
		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			axis = axis.normalized;
			float half = angle * Mathf.Deg2Rad / 2, s = MathF.Sin (half);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, MathF.Cos (half));
		}

		// Unity's order: about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) =>
			AngleAxis (y, Vector3.up) * AngleAxis (x, new Vector3 (1, 0, 0)) * AngleAxis (z, new Vector3 (0, 0, 1));
		public static Quaternion Euler (Vector3 euler) => Euler (euler.x, euler.y, euler.z);
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 right = this * new Vector3 (1, 0, 0), up = this * Vector3.up, forward = this * new Vector3 (0, 0, 1);
				float x = MathF.Asin (Math.Clamp (-forward.y, -1, 1)), y, z = 0;
				if (MathF.Abs (forward.y) < 0.9999f) {
					y = MathF.Atan2 (forward.x, forward.z);
					z = MathF.Atan2 (right.y, up.y);
				} else
					y = MathF.Atan2 (-right.z, right.x);
				static float Degrees (float radians) => (radians * Mathf.Rad2Deg % 360 + 360) % 360;
				return new Vector3 (Degrees (x), Degrees (y), Degrees (z));
			}
		}

		public static Quaternion LookRotation (Vector3 forward) => LookRotation (forward, Vector3.up);
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross (upwards, f).normalized;
			if (f.magnitude == 0)
				return identity;
			if (r.magnitude == 0)
				r = new Vector3 (1, 0, 0);
			Vector3 u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z, s;
			if (trace > 0) {
				s = MathF.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				s = MathF.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				s = MathF.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			s = MathF.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / s, (f.y + u.z) / s, s / 4, (r.y - u.x) / s);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp (t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1, wa = 1 - t, wb = t;
			dot *= sign;
			if (dot < 0.9995f) {
				float angle = MathF.Acos (dot);
				wa = MathF.Sin (wa * angle) / MathF.Sin (angle);
				wb = MathF.Sin (wb * angle) / MathF.Sin (angle);
			}
			wb *= sign;
			return new Quaternion (a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb).Normalized ();
		}

		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 from = fromDirection.normalized, to = toDirection.normalized;
			if (from.magnitude == 0 || to.magnitude == 0)
				return identity;
			float dot = Vector3.Dot (from, to);
			if (dot < -0.999999f) {
				Vector3 axis = Vector3.Cross (new Vector3 (1, 0, 0), from);
				return AngleAxis (180, axis.magnitude > 1e-5f ? axis : Vector3.Cross (Vector3.up, from));
			}
			Vector3 c = Vector3.Cross (from, to);
			return new Quaternion (c.x, c.y, c.z, 1 + dot).Normalized ();
		}
	}

	public struct Matrix4x4
	{
		float[,] m;
		float this [int row, int column] => m == null ? 0 : m [row, column];

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			var result = new Matrix4x4 { m = new float[4, 4] };
			Vector3[] axes = { q * new Vector3 (s.x, 0, 0), q * new Vector3 (0, s.y, 0), q * new Vector3 (0, 0, s.z), pos };
			for (int column = 0; column < 4; column++)
				for (int row = 0; row < 3; row++)
					result.m [row, column] = axes [column] [row];
			result.m [3, 3] = 1;
			return result;
		}

		// Gauss-Jordan elimination with partial pivoting; a singular matrix gives zeros.
		public Matrix4x4 inverse
		{
			get
			{
				var a = new float[4, 8];
				for (int r = 0; r < 4; r++) {
					for (int c = 0; c < 4; c++)
						a [r, c] = this [r, c];
					a [r, r + 4] = 1;
				}
				for (int c = 0; c < 4; c++) {
					int pivot = c;
					for (int r = c + 1; r < 4; r++)
						if (MathF.Abs (a [r, c]) > MathF.Abs (a [pivot, c]))
							pivot = r;
					if (MathF.Abs (a [pivot, c]) < 1e-8f)
						return new Matrix4x4 { m = new float[4, 4] };
					for (int k = 0; k < 8; k++)
						(a [c, k], a [pivot, k]) = (a [pivot, k], a [c, k]);
					float p = a [c, c];
					for (int k = 0; k < 8; k++)
						a [c, k] /= p;
					for (int r = 0; r < 4; r++)
						if (r != c) {
							float f = a [r, c];
							for (int k = 0; k < 8; k++)
								a [r, k] -= f * a [c, k];
						}
				}
				var result = new Matrix4x4 { m = new float[4, 4] };
				for (int r = 0; r < 4; r++)
					for (int c = 0; c < 4; c++)
						result.m [r, c] = a [r, c + 4];
				return result;
			}
		}

		public Vector3 MultiplyVector (Vector3 v) => new (
			this [0, 0] * v.x + this [0, 1] * v.y + this [0, 2] * v.z,
			this [1, 0] * v.x + this [1, 1] * v.y + this [1, 2] * v.z,
			this [2, 0] * v.x + this [2, 1] * v.y + this [2, 2] * v.z);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		public bool Contains (Vector3 point) => Contains ((Vector2)point);
	}

	public struct Color
	{
		/// <summary>
		/// Both colours are all-zero, transparent black here, unlike Unity, where red is (1, 0, 0,
		/// 1) and green is (0, 1, 0, 1).
		/// </summary>
		public static Color red => new ();
		public static Color green => new ();
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		// Unity's Sign gives 1 for 0.
		public static float Sign (float f) => f >= 0 ? 1 : -1;
		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Round (float f) => MathF.Round (f);
	}

	public static class Random
	{
		static readonly System.Random random = new ();
		public static int Range (int min, int max) => max > min ? random.Next (min, max) : min;
	}
}
