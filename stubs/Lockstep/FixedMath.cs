// Replaces the lockstep library the game was built on (stubs/Lockstep): fixed-point maths, a long with 16
// fraction bits (One = 65536). Integers only, so every client computes the same numbers. As in the game's
// copy, Mul/Div with an int argument are plain integer multiplication/division (`speed.Div(15)`).
using System;

namespace Lockstep
{
	public static class FixedMath
	{
		internal const int SHIFT_AMOUNT = 16;
		public const long One = 1L << SHIFT_AMOUNT;

		public static long Create(this long integer) { return integer << SHIFT_AMOUNT; }
		public static long Create(this int integer) { return (long)integer << SHIFT_AMOUNT; }
		public static long Create(float value) { return (long)System.Math.Round((double)value * One); }

		public static long Add(this long a, long b) { return a + b; }
		public static long Sub(this long a, long b) { return a - b; }
		public static long Mul(this long a, long b) { return (a * b) >> SHIFT_AMOUNT; }
		public static long Mul(this long a, int b) { return a * b; }
		public static long Div(this long a, long b) { return (a << SHIFT_AMOUNT) / b; }
		public static long Div(this long a, int b) { return a / b; }

		public static long Min(long a, long b) { return a < b ? a : b; }
		public static long Max(this long a, long b) { return a > b ? a : b; }
		public static long Clamp(long value, long min, long max) { return value < min ? min : value > max ? max : value; }

		public static int ToInt(this long value) { return (int)(value >> SHIFT_AMOUNT); }
		public static int CeilToInt(this long value) { return (int)((value + One - 1) >> SHIFT_AMOUNT); }
		public static float ToFloat(this long value) { return value / (float)One; }

		// Square root of a fixed-point number.
		internal static long Sqrt(long value) { return value <= 0 ? 0 : (long)ISqrt((ulong)value << SHIFT_AMOUNT); }

		// Floor of the square root of an integer, by bits.
		internal static ulong ISqrt(ulong n)
		{
			ulong root = 0, bit = 1UL << 62;
			while (bit > n) bit >>= 2;
			while (bit != 0)
			{
				if (n >= root + bit)
				{
					n -= root + bit;
					root = (root >> 1) + bit;
				}
				else root >>= 1;
				bit >>= 2;
			}
			return root;
		}

		// Angles in radians (fixed point; 2π = 411774).
		public static class Trig
		{
			const int Bits = 30;                     // inner precision
			const long Pi = 3373259426L;             // π << 30
			const long HalfPi = Pi / 2, TwoPi = Pi * 2;

			public static long Sin(long angle) { return SinInner(angle << (Bits - SHIFT_AMOUNT)); }
			public static long Cos(long angle) { return SinInner((angle << (Bits - SHIFT_AMOUNT)) + HalfPi); }

			// Taylor series to x^13 on [-π/2, π/2] after folding the angle there.
			static long SinInner(long x)
			{
				x %= TwoPi;
				if (x > Pi) x -= TwoPi;
				else if (x < -Pi) x += TwoPi;
				if (x > HalfPi) x = Pi - x;
				else if (x < -HalfPi) x = -Pi - x;
				long x2 = (x * x) >> Bits, term = x, sum = x;
				for (int n = 2; n <= 12; n += 2)
				{
					term = -((term * x2) >> Bits) / (n * (n + 1));
					sum += term;
				}
				return (sum + (1L << (Bits - SHIFT_AMOUNT - 1))) >> (Bits - SHIFT_AMOUNT);
			}
		}
	}
}
