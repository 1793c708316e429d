/*
 * Stores received lockstep frames in static arrays indexed by frame number and runs their commands
 * when the simulation reaches them. ProcessFrame stores each new frame, asks LSNetwork for any
 * missing ones and grows the arrays as needed. CanAdvanceFrame reports whether the frame for
 * LockstepManager.FrameCount has arrived, and Simulate then executes it.
 */
namespace obneto.game.ls {
	using UnityEngine;
	using System.Collections.Generic;
	using msgmodel;
	
	/// <summary>
	/// Ls frame manager.
	/// </summary>
	public class LSFrameManager : MonoBehaviour {
		private const int StartCapacity = 20000;

		private static int capacity = StartCapacity;

		private static bool[] hasFrame = new bool[StartCapacity];
		public static Frame[] Frames = new Frame[StartCapacity];

		public static int frameMax {get; private set;}
		public static Frame lastFrame {get; private set;}

		public static bool CanAdvanceFrame {
			get{
				return HasFrame(Lockstep.LockstepManager.FrameCount);
			} 
		}

		public static bool HasFrame(int frame) {
			return frame < capacity && hasFrame[frame];
		}

		public static Frame GetFrame(int frame) {
			if (HasFrame(frame)) {
				return Frames[frame];
			} 
			return null;
		}

		/// <summary>
		/// Counts from the highest received index, so gaps are included. For example, frameMax 25
		/// at FrameCount 20 gives 5.
		/// </summary>
		public static int GetMoreFrameCount() {
			return frameMax - Lockstep.LockstepManager.FrameCount;
		}

		/// <summary>
		/// Resets only the flags and counters. Frame objects and any grown capacity are kept.
		/// </summary>
		public static void Initialize() {
			frameMax = 0;
			System.Array.Clear(hasFrame, 0, hasFrame.Length);
			lastFrame = null;
		}

		public static void Deactivate(){
			frameMax = 0;
			System.Array.Clear(hasFrame, 0, hasFrame.Length);
			lastFrame = null;
		}

		/// <summary>
		/// Reads the slot without checking hasFrame, so CanAdvanceFrame should be true for this
		/// frame first. Local commands run after the frame's own commands and are then cleared, so
		/// each runs once.
		/// </summary>
		public static void Simulate(int FrameCount) {
			Frame frame = Frames[FrameCount];
			lastFrame = frame;
			List<Command> list = frame.commands;
			for (int i = 0, max = list.Count; i < max; i++) {
				Execute(list[i]);
			}

			Lockstep.FastList<Command> lsNetworkCommandList = LSNetwork.instance.localCommand;
			for (int i = 0, max = lsNetworkCommandList.Count; i < max; i++) {
				Execute(lsNetworkCommandList[i]);
			}
			lsNetworkCommandList.FastClear();
		}

		private static void Execute(Command com)
		{
			if (!Lockstep.LockstepManager.GameStarted) {
				UnityEngine.Debug.LogError("LSFrameManager.Execute() error. GameStarted == false");
				return;
			}
			Lockstep.BehaviourHelperManager.Execute(com);
		}

		private static void AddFrame(Frame frame) {
			int index = frame.index;
			EnsureCapacity(index + 1);
			// When there is a gap, walks back from index - 1 over missing frames, but not below
			// FrameCount, and requests that range. For example, at FrameCount 10 with frame 11
			// held, an arriving frame 15 requests 12 to 14.
			if (index != 0 && !HasFrame(index - 1)) {
				int end = index - 1;
				int start = end;
				while (start - 1 >= Lockstep.LockstepManager.FrameCount &&
				       !HasFrame(start - 1)) {
					start--;
				}
				LSNetwork.instance.SendGetLoseFrame(start, end);
				Debugger.LogError("frame error. frame({0}) not found. frame({1}) come in. send GetLoseFrame [{2} - {3}]", index - 1, index, start, end);
			}
			Frames[index] = frame;
			hasFrame[index] = true;
			if (index > frameMax)
				frameMax = index;
		}

		/// <summary>
		/// Doubles the capacity, or jumps straight to min if doubling is not enough. At 20000,
		/// index 20000 needs 20001 and gets 40000.
		/// </summary>
		private static void EnsureCapacity(int min) {
			if (capacity < min) {
				capacity *= 2;
				if (capacity < min) {
					capacity = min;
				}
				System.Array.Resize(ref Frames, capacity);
				System.Array.Resize(ref hasFrame, capacity);
			}
		}

		/// <summary>
		/// A duplicate frame is ignored and only logged when App.isDebug is set.
		/// </summary>
		public static void ProcessFrame(Frame frame) {
			if (!HasFrame(frame.index)) {
				AddFrame(frame);
			} else if (App.isDebug) {
				Debugger.LogError("frame({0}) has found.", frame.index);
			}
		}
	}
}
