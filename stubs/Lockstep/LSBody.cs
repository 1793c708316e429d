// Replaces the lockstep library the game was built on (stubs/Lockstep): bodies and their physics.
// A body is a circle (ColliderType.Circle; None takes no part) on the ground plane. Each frame PhysicsManager
// moves every dynamic body by its Velocity, finds overlapping circles (sweep along x), pushes solid pairs apart
// (neither is a trigger; the lower Priority gives way, equal ones share, static bodies stay) and raises the
// contact events: onContactEnter when two bodies start to overlap, onContact every frame they do,
// onContactExit when they stop or one leaves the simulation. A pair meets only if each accepts the other:
// a body with hasColliderId is met only by bodies whose contactMask holds its contactId, and a body with
// ignoreLayer0 meets nothing on layer 0. Bodies are triggers unless made solid (SetTriger(false)).
using System.Collections.Generic;
using UnityEngine;

namespace Lockstep
{
	public delegate void CollisionFunction(LSBody other);

	/// <summary>
	/// Only circles are handled in this stub. The library's ColliderType also offers box and
	/// polygon shapes, which these bodies cannot take.
	/// </summary>
	public enum ColliderType
	{
		None,
		Circle,
	}

	public class LSBody : MonoBehaviour
	{
		public LSAgent Agent { get; private set; }
		public Vector2d Position { get; set; }
		public Vector2d Rotation { get; set; }
		public Vector2d Velocity { get; set; }
		public long HeightPos { get; set; }
		public int Priority { get; set; }
		public int Layer { get { return gameObject.layer; } }
		public int LayerMask { get { return 1 << Layer; } }

		public int contactMask = -1;
		public int contactId;
		public bool hasColliderId;
		public bool ignoreLayer0;
		public Vector3 _rotationOffset;

		public event CollisionFunction onContactEnter;
		public event CollisionFunction onContact;
		public event CollisionFunction onContactExit;

		internal long radius = FixedMath.One / 2;
		internal bool isTrigger = true;
		internal ColliderType colliderType = ColliderType.Circle;
		internal bool isStatic, active;
		internal int id, slot;

		public void SetRadius(long value) { radius = value; }
		public void SetTriger(bool value) { isTrigger = value; }
		public void SetColliderType(ColliderType value) { colliderType = value; }

		internal void Setup(LSAgent agent) { Agent = agent; }

		// Into the simulation at a position (z: height); a static body stays put and blocks its grid nodes.
		public void Initialize(Vector3d position, Vector2d rotation, bool isStatic)
		{
			if (active) Deactivate();
			Position = position.ToVector2d();
			HeightPos = position.z;
			Rotation = rotation;
			Velocity = Vector2d.zero;
			this.isStatic = isStatic;
			PhysicsManager.Add(this);
			if (isStatic) GridManager.Block(Position, radius);
			LerpOverReset();
		}

		internal void Deactivate()
		{
			if (!active) return;
			Velocity = Vector2d.zero;
			PhysicsManager.Remove(this);
		}

		// Puts the object where the body is now, with no smoothing from where it was.
		public void LerpOverReset() { Visualize(); }

		internal void Visualize()
		{
			transform.position = Position.ToVector3(HeightPos.ToFloat());
			if (Rotation != Vector2d.zero)
			{
				float yaw = Mathf.Atan2(Rotation.y.ToFloat(), Rotation.x.ToFloat()) * Mathf.Rad2Deg;
				transform.eulerAngles = new Vector3(_rotationOffset.x, _rotationOffset.y + yaw, _rotationOffset.z);
			}
		}

		internal void RaiseEnter(LSBody other) { if (onContactEnter != null) onContactEnter(other); }
		internal void RaiseStay(LSBody other) { if (onContact != null) onContact(other); }
		internal void RaiseExit(LSBody other) { if (onContactExit != null) onContactExit(other); }
	}

	// A body placed with the scene (EnvironmentBodyInfo).
	public class UnityLSBody : LSBody
	{
	}

	public static class PhysicsManager
	{
		public static FastBucket<LSBody> DynamicSimObjects { get; private set; }
		static FastBucket<LSBody> _staticObjects;
		static readonly Dictionary<int, LSBody> _byId = new Dictionary<int, LSBody>();
		static readonly HashSet<long> _contacts = new HashSet<long>();   // pairs whose enter was raised
		static readonly List<LSBody> _sweep = new List<LSBody>();
		static readonly List<long> _overlaps = new List<long>();
		static int _nextId;   // never restarts: a body left over from an earlier battle keeps an id of its own

		static PhysicsManager() { Initialize(); }

		internal static void Initialize()
		{
			DynamicSimObjects = new FastBucket<LSBody>();
			_staticObjects = new FastBucket<LSBody>();
			_byId.Clear();
			_contacts.Clear();
		}

		internal static void Add(LSBody body)
		{
			body.id = ++_nextId;
			body.active = true;
			body.slot = (body.isStatic ? _staticObjects : DynamicSimObjects).Add(body);
			_byId.Add(body.id, body);
		}

		internal static void Remove(LSBody body)
		{
			body.active = false;
			(body.isStatic ? _staticObjects : DynamicSimObjects).SafeRemoveAt(body.slot, body);
			_byId.Remove(body.id);
			foreach (long pair in Sorted(_contacts))
				if (First(pair) == body.id || Second(pair) == body.id)
				{
					_contacts.Remove(pair);
					RaiseExit(pair, body);
				}
		}

		internal static void Simulate()
		{
			for (int i = 0; i < DynamicSimObjects.PeakCount; i++)
			{
				if (!DynamicSimObjects.arrayAllocation[i]) continue;
				LSBody body = DynamicSimObjects[i];
				if (body.Velocity != Vector2d.zero) body.Position += body.Velocity;
			}

			_sweep.Clear();
			Collect(DynamicSimObjects);
			Collect(_staticObjects);
			_sweep.Sort((a, b) => a.Position.x - a.radius != b.Position.x - b.radius
				? (a.Position.x - a.radius).CompareTo(b.Position.x - b.radius) : a.id.CompareTo(b.id));
			_overlaps.Clear();
			for (int i = 0; i < _sweep.Count; i++)
			{
				LSBody a = _sweep[i];
				for (int j = i + 1; j < _sweep.Count; j++)
				{
					LSBody b = _sweep[j];
					if (b.Position.x - b.radius > a.Position.x + a.radius) break;
					if (a.isStatic && b.isStatic || !Meet(a, b)) continue;
					long reach = a.radius + b.radius;
					if (a.Position.FastDistance(b.Position) >= reach * reach) continue;
					_overlaps.Add(Pair(a.id, b.id));
					if (!a.isTrigger && !b.isTrigger) Push(a, b, reach);
				}
			}
			_overlaps.Sort();

			var overlapping = new HashSet<long>(_overlaps);
			foreach (long pair in Sorted(_contacts))
				if (!overlapping.Contains(pair) && _contacts.Remove(pair)) RaiseExit(pair, null);
			foreach (long pair in _overlaps)
			{
				LSBody a, b;
				if (!_byId.TryGetValue(First(pair), out a) || !_byId.TryGetValue(Second(pair), out b)) continue;
				if (_contacts.Add(pair))
				{
					a.RaiseEnter(b);
					b.RaiseEnter(a);
				}
				if (!_contacts.Contains(pair)) continue;
				a.RaiseStay(b);
				b.RaiseStay(a);
			}
		}

		static void Collect(FastBucket<LSBody> bodies)
		{
			for (int i = 0; i < bodies.PeakCount; i++)
				if (bodies.arrayAllocation[i] && bodies[i].colliderType != ColliderType.None) _sweep.Add(bodies[i]);
		}

		static bool Meet(LSBody a, LSBody b)
		{
			if (a.ignoreLayer0 && b.Layer == 0 || b.ignoreLayer0 && a.Layer == 0) return false;
			return Accepts(a, b) && Accepts(b, a);
		}

		static bool Accepts(LSBody body, LSBody other) { return !body.hasColliderId || (other.contactMask & body.contactId) != 0; }

		static void Push(LSBody a, LSBody b, long reach)
		{
			Vector2d delta = b.Position - a.Position;
			long distance = delta.Magnitude();
			long depth = reach - distance;
			if (depth <= 0) return;
			Vector2d normal = distance == 0 ? Vector2d.right : new Vector2d(FixedMath.Div(delta.x, distance), FixedMath.Div(delta.y, distance));
			long moveA, moveB;
			if (a.isStatic || b.isStatic)
			{
				moveA = a.isStatic ? 0 : depth;
				moveB = b.isStatic ? 0 : depth;
			}
			else if (a.Priority != b.Priority)
			{
				moveA = a.Priority < b.Priority ? depth : 0;
				moveB = depth - moveA;
			}
			else
			{
				moveA = depth / 2;
				moveB = depth - moveA;
			}
			a.Position -= normal * moveA;
			b.Position += normal * moveB;
		}

		static void RaiseExit(long pair, LSBody leaving)
		{
			LSBody a = First(pair) == (leaving != null ? leaving.id : 0) ? leaving : Find(First(pair));
			LSBody b = Second(pair) == (leaving != null ? leaving.id : 0) ? leaving : Find(Second(pair));
			if (a != null && b != null)
			{
				a.RaiseExit(b);
				b.RaiseExit(a);
			}
		}

		static LSBody Find(int id)
		{
			LSBody body;
			return _byId.TryGetValue(id, out body) ? body : null;
		}

		static long Pair(int a, int b) { return a < b ? ((long)a << 32) | (uint)b : ((long)b << 32) | (uint)a; }
		static int First(long pair) { return (int)(pair >> 32); }
		static int Second(long pair) { return (int)(pair & 0xFFFFFFFF); }

		static List<long> Sorted(HashSet<long> pairs)
		{
			var list = new List<long>(pairs);
			list.Sort();
			return list;
		}
	}
}
