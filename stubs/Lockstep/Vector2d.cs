// Replaces the lockstep library the game was built on (stubs/Lockstep): Vector2d and Vector3d, fixed-point
// vectors on the ground plane (x, y) of a world whose ground is Unity's x/z. Distances the game compares are
// raw squares (FastDistance, FastMagnitude); rotations are directions with x and y swapped (ToRotation,
// ToDirection), so `defaultRotation` and `right` (1, 0) face the map's up.
using System;
using UnityEngine;

namespace Lockstep
{
	[Serializable]
	public struct Vector2d
	{
		public long x;
		public long y;

		public Vector2d(long x, long y)
		{
			this.x = x;
			this.y = y;
		}

		public Vector2d(int x, int y) : this(FixedMath.Create(x), FixedMath.Create(y)) { }

		public Vector2d(float x, float y) : this(FixedMath.Create(x), FixedMath.Create(y)) { }

		public Vector2d(Vector3 v) : this(v.x, v.z) { }

		public static Vector2d zero { get { return new Vector2d(0L, 0L); } }
		public static Vector2d up { get { return new Vector2d(0L, FixedMath.One); } }
		public static Vector2d right { get { return new Vector2d(FixedMath.One, 0L); } }
		public static Vector2d defaultRotation { get { return new Vector2d(FixedMath.One, 0L); } }

		public long FastMagnitude() { return x * x + y * y; }

		public long Magnitude() { return (long)FixedMath.ISqrt((ulong)FastMagnitude()); }

		public long FastDistance(Vector2d other)
		{
			long dx = other.x - x, dy = other.y - y;
			return dx * dx + dy * dy;
		}

		public long Distance(Vector2d other) { return (other - this).Magnitude(); }

		public void Normalize()
		{
			long magnitude = Magnitude();
			if (magnitude == 0) return;
			x = FixedMath.Div(x, magnitude);
			y = FixedMath.Div(y, magnitude);
		}

		public void Lerp(Vector2d target, long amount) { Lerp(target.x, target.y, amount); }

		public void Lerp(long targetX, long targetY, long amount)
		{
			x += FixedMath.Mul(targetX - x, amount);
			y += FixedMath.Mul(targetY - y, amount);
		}

		public void Rotate(long cos, long sin)
		{
			long rx = FixedMath.Mul(x, cos) - FixedMath.Mul(y, sin);
			y = FixedMath.Mul(x, sin) + FixedMath.Mul(y, cos);
			x = rx;
		}

		public Vector2d Rotated(long cos, long sin)
		{
			Vector2d v = this;
			v.Rotate(cos, sin);
			return v;
		}

		public Vector2d Rotated(Vector2d rotation) { return Rotated(rotation.x, rotation.y); }

		public Vector2d ToRotation()
		{
			var v = new Vector2d(y, x);
			v.Normalize();
			return v;
		}

		public Vector2d ToDirection() { return ToRotation(); }

		public Vector3 ToVector3(float z = 0f) { return new Vector3(x.ToFloat(), z, y.ToFloat()); }

		public static Vector2d operator +(Vector2d a, Vector2d b) { return new Vector2d(a.x + b.x, a.y + b.y); }
		public static Vector2d operator -(Vector2d a, Vector2d b) { return new Vector2d(a.x - b.x, a.y - b.y); }
		public static Vector2d operator *(Vector2d a, long f) { return new Vector2d(FixedMath.Mul(a.x, f), FixedMath.Mul(a.y, f)); }
		public static Vector2d operator *(Vector2d a, int f) { return new Vector2d(a.x * f, a.y * f); }
		public static Vector2d operator /(Vector2d a, int f) { return new Vector2d(a.x / f, a.y / f); }
		public static bool operator ==(Vector2d a, Vector2d b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2d a, Vector2d b) { return !(a == b); }

		public override bool Equals(object obj) { return obj is Vector2d && (Vector2d)obj == this; }
		public override int GetHashCode() { return (int)(x ^ (x >> 32)) * 31 + (int)(y ^ (y >> 32)); }
		public override string ToString() { return "(" + x.ToFloat() + ", " + y.ToFloat() + ")"; }
	}

	[Serializable]
	public struct Vector3d
	{
		public long x;
		public long y;
		public long z;

		internal Vector3d(long x, long y, long z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector2d ToVector2d() { return new Vector2d(x, y); }
	}
}
