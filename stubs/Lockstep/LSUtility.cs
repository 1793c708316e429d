// Replaces the lockstep library the game was built on (stubs/Lockstep): LSUtility, the simulation's random
// numbers (a xorshift generator LockstepManager restarts from the same seed at each battle start, then the
// game gives it the battle's seed, so every client and every replay draws the same numbers) and small
// helpers on objects and GameObjects.
using UnityEngine;

namespace Lockstep
{
	public static class LSUtility
	{
		const ulong StartSeed = 0x9E3779B97F4A7C15UL;
		static ulong _state = StartSeed;

		internal static void Initialize() { _state = StartSeed; }

		// The battle's own seed (the server's, a replay's, or a local battle's): called once the battle has started,
		// before anything draws, so every client and every replay of that battle draws the same numbers.
		public static void SetSeed(uint seed) { _state = StartSeed ^ seed; }

		static ulong Next()
		{
			_state ^= _state << 13;
			_state ^= _state >> 7;
			_state ^= _state << 17;
			return _state;
		}

		// 0 <= result < max.
		public static int GetRandom(int max) { return max <= 0 ? 0 : (int)(Next() % (ulong)max); }

		// A fixed-point number in [0, 1).
		public static long GetRandomOne() { return (long)(Next() & (ulong)(FixedMath.One - 1)); }

		// min <= result < max.
		public static long RandomRange(long min, long max) { return max <= min ? min : min + (long)(Next() % (ulong)(max - min)); }

		public static int RandomRange(int min, int max) { return (int)RandomRange((long)min, (long)max); }

		// A point at `radius` from the origin, in a random direction.
		public static Vector2d GenerateRandomPointOnCircle(long radius)
		{
			long angle = FixedMath.Mul(GetRandomOne(), 411774L);
			return new Vector2d(FixedMath.Trig.Cos(angle), FixedMath.Trig.Sin(angle)) * radius;
		}

		// Null, or a Unity object that is destroyed.
		public static bool IsNull(this object obj)
		{
			return obj == null || (obj is Object && (Object)obj == null);
		}

		public static bool IsNotNull(this object obj) { return !IsNull(obj); }

		public static void SetActiveIfNot(this GameObject go, bool active)
		{
			if (go.activeSelf != active) go.SetActive(active);
		}
	}
}
