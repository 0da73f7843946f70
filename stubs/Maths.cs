// Stand-in for the Unity engine's maths types (Vector3, Quaternion, Mathf, Random, Color, Rect):
// the members the scripts use, computed with System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public void Normalize()
		{
			float length = ((N.Vector3)this).Length();
			this = length > 1e-5f ? this * (1 / length) : default;
		}

		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
		public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
	}

	public struct Quaternion
	{
		internal N.Quaternion value;

		internal Quaternion(N.Quaternion value) { this.value = value; }

		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

		internal static N.Quaternion Euler(Vector3 degrees)
		{
			const float radians = MathF.PI / 180;
			return N.Quaternion.CreateFromYawPitchRoll(degrees.y * radians, degrees.x * radians, degrees.z * radians);
		}

		/// <summary>Turns the forward axis to the given direction, keeping the right axis level.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			N.Vector3 f = N.Vector3.Normalize(forward), side = N.Vector3.Cross(N.Vector3.UnitY, f);
			// A zero forward gives identity, as in Unity, but here a forward straight up or down
			// gives identity too, where Unity still turns the forward axis onto it.
			if (!(side.LengthSquared() > 1e-10f))
				return identity;
			N.Vector3 r = N.Vector3.Normalize(side), u = N.Vector3.Cross(f, r);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.value, b.value, Mathf.Clamp01(t)));
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// NextDouble never returns 1, so this value lies in [0, 1), while Unity's Random.value can
		/// also be 1.
		/// </summary>
		public static float value => (float)generator.NextDouble();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color black => new Color(0, 0, 0);
		internal static Color white => new Color(1, 1, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
}
