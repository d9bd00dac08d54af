// Stands in for the Unity engine: its vectors, quaternions and maths, over System.Numerics.
using System;
using Numerics = System.Numerics;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public float magnitude => MathF.Sqrt(x * x + y * y);
		public static Vector2 operator *(float d, Vector2 a) => new Vector2(d * a.x, d * a.y);
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		/// <summary>
		/// Only the damped-spring step is kept: unlike Unity's version, it neither caps the speed,
		/// nor stops the value from passing the target, nor holds smoothTime above a small minimum.
		/// </summary>
		public static Vector2 SmoothDamp(Vector2 current, Vector2 target, ref Vector2 currentVelocity, float smoothTime) {
			float omega = 2 / smoothTime, x = omega * Time.deltaTime;
			float e = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			return new Vector2(Damp(current.x, target.x, ref currentVelocity.x, omega, e), Damp(current.y, target.y, ref currentVelocity.y, omega, e));
		}

		static float Damp(float current, float target, ref float velocity, float omega, float e) {
			float change = current - target, temp = (velocity + omega * change) * Time.deltaTime;
			velocity = (velocity - omega * temp) * e;
			return target + (change + temp) * e;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(Numerics.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal Numerics.Vector3 N => new Numerics.Vector3(x, y, z);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => N.Length();
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.N + b.N);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.N - b.N);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.N * d);
		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		internal Quaternion(Numerics.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }
		internal Numerics.Quaternion N => new Numerics.Quaternion(x, y, z, w);
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.N * b.N);
		public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(Numerics.Vector3.Transform(v.N, q.N));

		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(y * Deg2Rad, x * Deg2Rad, z * Deg2Rad));

		public Vector3 eulerAngles {
			get {
				Vector3 f = this * Vector3.forward, r = this * Vector3.right, u = this * Vector3.up;
				bool pole = MathF.Abs(f.y) > 0.9999f;
				return new Vector3(Degrees(MathF.Atan2(-f.y, MathF.Sqrt(f.x * f.x + f.z * f.z))),
					Degrees(pole ? MathF.Atan2(-r.z, r.x) : MathF.Atan2(f.x, f.z)), pole ? 0 : Degrees(MathF.Atan2(r.y, u.y)));
			}
		}

		public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

		/// <summary>
		/// A zero forward, or one parallel to upwards, normalises a zero vector and gives NaN here,
		/// whereas Unity returns a usable rotation in those cases.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
			var f = Numerics.Vector3.Normalize(forward.N);
			var r = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(upwards.N, f));
			var u = Numerics.Vector3.Cross(f, r);
			return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(new Numerics.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
			new Quaternion(Numerics.Quaternion.Normalize(Numerics.Quaternion.Slerp(a.N, b.N, Math.Clamp(t, 0, 1))));

		const float Deg2Rad = MathF.PI / 180;
		static float Degrees(float radians) => (radians / Deg2Rad % 360 + 360) % 360;
	}

	public static class Mathf {
		public static float Abs(float f) => MathF.Abs(f);
		public static float Sqrt(float f) => MathF.Sqrt(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
	}

	public static class Random {
		public static float Range(float min, float max) => min + (float)System.Random.Shared.NextDouble() * (max - min);
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}
}
