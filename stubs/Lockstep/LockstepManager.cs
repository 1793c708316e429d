// Replaces the lockstep library the game was built on (stubs/Lockstep): the simulation loop.
// GameManager.DoStart starts a battle: the random numbers and every registry restart, the scene's
// EnvironmentSavers place their bodies and agents, the BehaviourHelpers initialise, then the game starts.
// Whoever ticks the battle calls LockstepManager.Simulate once a frame (15 a second): the helpers, the
// movement groups, every active agent (its Move, then its own OnSimulate), the physics (velocities, pushes,
// contact events), the influence grid; then FrameCount goes on. Commands reach the helpers through
// BehaviourHelperManager.Execute; they are recorded for ReplayManager. Command is the game's msgmodel.Command,
// which this library cannot name: it is handed on as an object.
using UnityEngine;

namespace Lockstep
{
	public static class LockstepManager
	{
		internal const int FrameRate = 15;

		public static int FrameCount { get; private set; }
		public static bool GameStarted { get; private set; }

		internal static void Initialize(GameManager gameManager)
		{
			Deactivate();
			Time.fixedDeltaTime = 1f / FrameRate;
			FrameCount = 0;
			LSUtility.Initialize();
			ReplayManager.Initialize(gameManager);
			AgentController.Initialize(gameManager.GetType().Assembly);
			PhysicsManager.Initialize();
			MovementGroupHelper.Initialize();
			GridManager.Initialize();

			foreach (var saver in Object.FindObjectsOfType<EnvironmentSaver>()) saver.Apply();
			foreach (var saver in Object.FindObjectsOfType<EnvironmentSaver>()) saver.LateApply();

			var helpers = new FastList<BehaviourHelper>();
			gameManager.GetBehaviourHelpers(helpers);
			BehaviourHelperManager.Initialize(helpers);

			GameStarted = true;
			BehaviourHelperManager.GameStart();
		}

		public static void Simulate()
		{
			if (!GameStarted) return;
			ReplayManager.Simulate(FrameCount);
			BehaviourHelperManager.Simulate();
			MovementGroupHelper.Simulate();
			AgentController.Simulate();
			PhysicsManager.Simulate();
			AgentController.LocateInfluencers();
			DeterminismTester.Simulated(FrameCount);
			FrameCount++;
		}

		public static void Visualize()
		{
			if (!GameStarted) return;
			BehaviourHelperManager.Visualize();
			AgentController.Visualize();
		}

		public static void LateVisualize()
		{
			if (!GameStarted) return;
			BehaviourHelperManager.LateVisualize();
		}

		public static void Deactivate()
		{
			if (!GameStarted) return;
			GameStarted = false;
			BehaviourHelperManager.Deactivate();
		}
	}

	public class GameManager : MonoBehaviour
	{
		// The helpers on this object and below it; the game adds its own others.
		public virtual void GetBehaviourHelpers(FastList<BehaviourHelper> output)
		{
			foreach (var helper in GetComponentsInChildren<BehaviourHelper>()) output.Add(helper);
		}

		public void DoStart() { LockstepManager.Initialize(this); }
	}

	// A scene script that takes part in the simulation; with listenCommand it receives the commands.
	public class BehaviourHelper : MonoBehaviour
	{
		public bool listenCommand;

		protected virtual void OnInitialize() { }
		protected virtual void OnGameStart() { }
		protected virtual void OnSimulate() { }
		protected virtual void OnVisualize() { }
		protected virtual void OnLateVisualize() { }
		protected virtual void OnDeactivate() { }
		// command: the game's msgmodel.Command.
		protected virtual void OnExecute(object command) { }

		internal void Initialize() { OnInitialize(); }
		internal void GameStart() { OnGameStart(); }
		internal void Simulate() { OnSimulate(); }
		internal void Visualize() { OnVisualize(); }
		internal void LateVisualize() { OnLateVisualize(); }
		internal void Deactivate() { OnDeactivate(); }
		internal void Execute(object command) { OnExecute(command); }
	}

	public static class BehaviourHelperManager
	{
		static FastList<BehaviourHelper> _helpers = new FastList<BehaviourHelper>();

		internal static void Initialize(FastList<BehaviourHelper> helpers)
		{
			_helpers = helpers;
			for (int i = 0; i < _helpers.Count; i++) if (_helpers[i]) _helpers[i].Initialize();
		}

		internal static void GameStart() { for (int i = 0; i < _helpers.Count; i++) if (_helpers[i]) _helpers[i].GameStart(); }
		internal static void Simulate() { for (int i = 0; i < _helpers.Count; i++) if (_helpers[i]) _helpers[i].Simulate(); }
		internal static void Visualize() { for (int i = 0; i < _helpers.Count; i++) if (_helpers[i]) _helpers[i].Visualize(); }
		internal static void LateVisualize() { for (int i = 0; i < _helpers.Count; i++) if (_helpers[i]) _helpers[i].LateVisualize(); }

		internal static void Deactivate()
		{
			for (int i = 0; i < _helpers.Count; i++) if (_helpers[i]) _helpers[i].Deactivate();
			_helpers = new FastList<BehaviourHelper>();
		}

		// A command of the frame being simulated (the game's msgmodel.Command). While a replay plays, only
		// the replay's commands count.
		public static void Execute(object command)
		{
			if (!ReplayManager.IsPlayingBack) Dispatch(command);
		}

		internal static void Dispatch(object command)
		{
			ReplayManager.Record(command);
			for (int i = 0; i < _helpers.Count; i++)
				if (_helpers[i] && _helpers[i].listenCommand) _helpers[i].Execute(command);
		}
	}
}
