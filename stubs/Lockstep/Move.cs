// Replaces the lockstep library the game was built on (stubs/Lockstep): Move, the ability that walks an
// agent to a destination at Speed (units a second): each frame it sets the body's Velocity toward the
// destination (at most the rest of the way) and, with CanTurn, turns the body that way; it arrives when within
// Radius * StopMultiplier of it. onStartMove / onStopMove run when a move starts from rest and when it ends.
// Moves started with a group (StartFormalMove(pos, controller)) wait for the group's turn in the next
// simulation step (MoveOnGroupProcessed meanwhile): the members then keep their places around the group's
// centre, drawn in to about the size a packed group needs. Paths are straight lines: no pathfinding.
using System;
using UnityEngine;

namespace Lockstep
{
	public class Move : Ability
	{
		[Lockstep] public long Speed { get; set; } = FixedMath.One;
		[Lockstep] internal Vector2d Destination { get; private set; }
		[Lockstep] public bool IsMoving { get; private set; }
		[Lockstep] public bool Arrived { get; private set; }
		[Lockstep] public bool MoveOnGroupProcessed { get; private set; }
		/// <summary>
		/// This stub stores CanPathfind but never reads it, so every move goes in a straight line.
		/// The library's Move can find a path around obstacles.
		/// </summary>
		public bool CanPathfind { get; set; }
		public bool CanTurn { get; set; } = true;
		public long StopMultiplier { get; set; } = FixedMath.One;
		public bool isFly;
		public MovementGroup MyMovementGroup { get; internal set; }

		public readonly FastList<Action> onStartMove = new FastList<Action>();
		public readonly FastList<Action> onStopMove = new FastList<Action>();

		LSBody Body { get { return Agent.Body; } }

		public void StartFormalMove(Vector2d destination)
		{
			LeaveGroup();
			Begin(destination);
		}

		public void StartFormalMove(Vector2d destination, AgentController group)
		{
			LeaveGroup();
			if (group.movementGroup == null) group.movementGroup = MovementGroupHelper.CreateGroup();
			MyMovementGroup = group.movementGroup;
			MyMovementGroup.Add(this, destination);
			MoveOnGroupProcessed = true;
		}

		internal void Begin(Vector2d destination)
		{
			MoveOnGroupProcessed = false;
			Destination = destination;
			Arrived = false;
			if (IsMoving) return;
			IsMoving = true;
			Run(onStartMove);
		}

		public void StopMove(bool complete)
		{
			LeaveGroup();
			if (!IsMoving) return;
			IsMoving = false;
			Arrived = complete;
			Body.Velocity = Vector2d.zero;
			Run(onStopMove);
		}

		void LeaveGroup()
		{
			if (MyMovementGroup != null) MyMovementGroup.Remove(this);
			MyMovementGroup = null;
			MoveOnGroupProcessed = false;
		}

		static void Run(FastList<Action> actions)
		{
			for (int i = 0; i < actions.Count; i++) actions[i]();
		}

		internal override void Simulate()
		{
			if (!IsMoving) return;
			Vector2d way = Destination - Body.Position;
			long distance = way.Magnitude();
			if (distance <= FixedMath.Mul(Body.radius, StopMultiplier))
			{
				StopMove(true);
				return;
			}
			long step = Speed / LockstepManager.FrameRate;
			Vector2d velocity = distance <= step ? way : new Vector2d(way.x * step / distance, way.y * step / distance);
			Body.Velocity = velocity;
			if (CanTurn && velocity != Vector2d.zero) Body.Rotation = velocity.ToRotation();
		}

		internal override void Deactivate()
		{
			LeaveGroup();
			IsMoving = false;
			Arrived = false;
		}
	}

	// The moves of one controller's agents started together.
	public class MovementGroup
	{
		readonly FastList<Move> _moves = new FastList<Move>();
		readonly FastList<Vector2d> _destinations = new FastList<Vector2d>();

		internal void Add(Move move, Vector2d destination)
		{
			_moves.Add(move);
			_destinations.Add(destination);
		}

		internal void Remove(Move move)
		{
			for (int i = 0; i < _moves.Count; i++)
				if (_moves[i] == move) _moves[i] = null;
		}

		internal void Process()
		{
			int count = 0;
			Vector2d centre = Vector2d.zero;
			for (int i = 0; i < _moves.Count; i++)
				if (_moves[i] != null)
				{
					centre += _moves[i].Agent.Body.Position;
					count++;
				}
			if (count == 0)
			{
				Clear();
				return;
			}
			centre = centre / count;
			long spread = FixedMath.Sqrt(FixedMath.Create(count));
			for (int i = 0; i < _moves.Count; i++)
			{
				Move move = _moves[i];
				if (move == null) continue;
				Vector2d offset = move.Agent.Body.Position - centre;
				long limit = FixedMath.Mul(move.Agent.Body.radius * 2, spread);
				long length = offset.Magnitude();
				if (length > limit) offset = new Vector2d(offset.x * limit / length, offset.y * limit / length);
				move.MyMovementGroup = null;
				move.Begin(_destinations[i] + offset);
			}
			Clear();
		}

		void Clear()
		{
			_moves.FastClear();
			_destinations.FastClear();
		}

		public void Deactivate()
		{
			for (int i = 0; i < _moves.Count; i++)
				if (_moves[i] != null) _moves[i].StopMove(false);
			Clear();
			MovementGroupHelper.Remove(this);
		}
	}

	public static class MovementGroupHelper
	{
		static FastList<MovementGroup> _groups = new FastList<MovementGroup>();

		internal static void Initialize() { _groups = new FastList<MovementGroup>(); }

		public static MovementGroup CreateGroup()
		{
			var group = new MovementGroup();
			_groups.Add(group);
			return group;
		}

		internal static void Remove(MovementGroup group)
		{
			for (int i = 0; i < _groups.Count; i++)
				if (_groups[i] == group) _groups[i] = null;
		}

		internal static void Simulate()
		{
			for (int i = 0; i < _groups.Count; i++)
				if (_groups[i] != null) _groups[i].Process();
		}
	}
}
