/*
 * Exposes LockstepManager.FrameCount as time, so it counts frames, not seconds.
 */
namespace obneto.game.ls {
	using Lockstep;
	using UnityEngine;
	
	public class LSTime {
	

		public static int time
		{
			get{ return LockstepManager.FrameCount; }
		}
		
	}
}
