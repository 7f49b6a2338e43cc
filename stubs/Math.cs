// Stand-in for the Unity engine: Vector3, Quaternion, Ray, RaycastHit, Mathf and Random; System.Numerics does the math.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		internal Numerics.Vector3 numeric
		{
			get { return new Numerics.Vector3(x, y, z); }
		}

		internal static Vector3 From(Numerics.Vector3 v)
		{
			return new Vector3(v.X, v.Y, v.Z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).numeric.Length();
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		Numerics.Quaternion numeric
		{
			get { return new Numerics.Quaternion(x, y, z, w); }
		}

		static Quaternion From(Numerics.Quaternion q)
		{
			return new Quaternion(q.X, q.Y, q.Z, q.W);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return From(a.numeric * b.numeric);
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			return Vector3.From(Numerics.Vector3.Transform(point.numeric, rotation.numeric));
		}

		/// <summary>
		/// The rotation whose z axis looks along forward and whose y axis leans to upwards.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Numerics.Vector3 f = forward.numeric;
			if (f.LengthSquared() < 1e-12f)
			{
				return identity;
			}
			f = Numerics.Vector3.Normalize(f);
			Numerics.Vector3 r = Numerics.Vector3.Cross(upwards.numeric, f);
			r = r.LengthSquared() < 1e-12f ? Numerics.Vector3.UnitX : Numerics.Vector3.Normalize(r);
			Numerics.Vector3 u = Numerics.Vector3.Cross(f, r);
			Numerics.Matrix4x4 m = new Numerics.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return From(Numerics.Quaternion.Normalize(Numerics.Quaternion.CreateFromRotationMatrix(m)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return From(Numerics.Quaternion.Slerp(a.numeric, b.numeric, Math.Clamp(t, 0f, 1f)));
		}

		/// <summary>
		/// Turns about z, then x, then y, by degrees.
		/// </summary>
		internal static Quaternion Euler(Vector3 angles)
		{
			return From(Numerics.Quaternion.CreateFromYawPitchRoll(Radians(angles.y), Radians(angles.x), Radians(angles.z)));
		}

		internal static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return From(Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(axis.numeric), Radians(angle)));
		}

		internal static Quaternion Inverse(Quaternion rotation)
		{
			return From(Numerics.Quaternion.Inverse(rotation.numeric));
		}

		static float Radians(float degrees)
		{
			return degrees * MathF.PI / 180f;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = Vector3.From(Numerics.Vector3.Normalize(direction.numeric));
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Mathf
	{
		public static float Sin(float f) { return MathF.Sin(f); }
		public static float Cos(float f) { return MathF.Cos(f); }
	}

	public static class Random
	{
		/// <summary>
		/// The fixed seed 0 gives the same sequence on every run, while Unity seeds its generator
		/// at random when the app starts.
		/// </summary>
		internal static System.Random generator = new System.Random(0);

		/// <summary>
		/// The max is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return min < max ? generator.Next(min, max) : min;
		}

		/// <summary>
		/// NextDouble is below 1, so max is never returned here, whereas Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}
}
