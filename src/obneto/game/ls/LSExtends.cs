/*
 * Converts durations into frame counts using LSConst._1S_DeltaFrame. Fixed-point seconds go
 * through FixedMath.Mul and ToInt; whole seconds use plain integer multiplication.
 */
namespace obneto.game.ls {
	using Lockstep;
	using UnityEngine;

	public static class LSExtends {

		public static int ToFrame(this long f1) {
			return Lockstep.FixedMath.ToInt(Lockstep.FixedMath.Mul(f1, LSConst._1S_DeltaFrame));
		}

		public static int ToFrame(this int f1) {
			return f1 * LSConst._1S_DeltaFrame;
		}
	}
}
