// Replaces the lockstep library the game was built on (stubs/Lockstep): replays. Every command a battle
// executes is recorded with its frame (serialised with protobuf-net, with the name of its type: the game's
// msgmodel.Command). SerializeCurrent gives the battle so far as a Replay, which the game fills with its
// parameters and serialises; Play makes the next battle re-run it: while it plays, the battle ticks itself
// (the game's own ticker stands aside) and executes the recorded commands at their frames, up to the
// recorded end. DeterminismTester compares the state of each frame of a replay with the run it came from.
using System;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using UnityEngine;

namespace Lockstep
{
	[ProtoContract]
	public class Replay
	{
		[ProtoMember(1)] public int ctrlUid;
		[ProtoMember(2)] public uint seed;
		[ProtoMember(3)] public int iSceneId;
		[ProtoMember(4)] public int fightType;
		[ProtoMember(5)] internal int frameCount;
		[ProtoMember(6)] internal string commandType;
		[ProtoMember(7)] internal List<ReplayCommand> commands = new List<ReplayCommand>();
	}

	[ProtoContract]
	class ReplayCommand
	{
		[ProtoMember(1)] internal int frame;
		[ProtoMember(2)] internal byte[] data;
	}

	public static class ReplayManager
	{
		static Replay _playing;
		static Type _playingType;
		static int _next;
		static List<ReplayCommand> _recorded = new List<ReplayCommand>();
		static Type _recordedType;

		public static bool IsPlayingBack { get; private set; }

		public static void Play(Replay replay)
		{
			_playing = replay;
			_playingType = replay.commandType != null ? Type.GetType(replay.commandType) : null;
			_next = 0;
			IsPlayingBack = true;
		}

		public static void Stop()
		{
			_playing = null;
			IsPlayingBack = false;
		}

		public static Replay SerializeCurrent()
		{
			return new Replay
			{
				frameCount = LockstepManager.FrameCount,
				commandType = _recordedType != null ? _recordedType.AssemblyQualifiedName : null,
				commands = new List<ReplayCommand>(_recorded),
			};
		}

		internal static void Initialize(GameManager gameManager)
		{
			_recorded = new List<ReplayCommand>();
			_next = 0;
			if (IsPlayingBack) gameManager.gameObject.AddComponent<ReplayTicker>();
		}

		internal static void Record(object command)
		{
			_recordedType = command.GetType();
			var stream = new MemoryStream();
			Serializer.NonGeneric.Serialize(stream, command);
			_recorded.Add(new ReplayCommand { frame = LockstepManager.FrameCount, data = stream.ToArray() });
		}

		// Executes the replay's commands of this frame.
		internal static void Simulate(int frame)
		{
			if (!IsPlayingBack) return;
			var commands = _playing.commands;
			while (_next < commands.Count && commands[_next].frame <= frame)
			{
				var command = Serializer.NonGeneric.Deserialize(_playingType, new MemoryStream(commands[_next++].data));
				BehaviourHelperManager.Dispatch(command);
			}
		}

		internal static bool CanAdvance { get { return IsPlayingBack && LockstepManager.FrameCount < _playing.frameCount; } }
	}

	// Ticks a battle that plays a replay.
	class ReplayTicker : MonoBehaviour
	{
		void FixedUpdate()
		{
			if (ReplayManager.CanAdvance) LockstepManager.Simulate();
		}
	}

	// Hashes every agent each simulated frame. A battle keeps its hashes; when the game turns it into a replay
	// (OnReplay) they become what the replay must reproduce, and a replay reports the first frame that differs.
	public class DeterminismTester : MonoBehaviour
	{
		static DeterminismTester _current;
		static readonly List<int> _recorded = new List<int>();
		static List<int> _expected;
		bool _reported;

		void Awake() { _current = this; }

		void OnReplay() { _expected = new List<int>(_recorded); }

		internal static void Simulated(int frame)
		{
			if (!_current) return;
			int hash = AgentController.GetStateHash();
			if (!ReplayManager.IsPlayingBack)
			{
				if (frame == 0) _recorded.Clear();
				if (frame == _recorded.Count) _recorded.Add(hash);
			}
			else if (_expected != null && frame < _expected.Count && _expected[frame] != hash && !_current._reported)
			{
				_current._reported = true;
				Debug.LogError("DeterminismTester: frame " + frame + " differs from the recorded run");
			}
		}
	}
}
