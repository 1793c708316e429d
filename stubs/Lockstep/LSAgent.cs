// Replaces the lockstep library the game was built on (stubs/Lockstep): agents and their controllers.
// An LSAgent is a MonoBehaviour with an LSBody and abilities (Move) on its GameObject. Setup finds them once;
// _Initialize activates the agent at a position: it gets a GlobalID (its slot among the active agents), its
// body joins the physics, and with createInfluencer it is located on the influence grid; _Deactivate undoes
// that. An AgentController owns agents and numbers them (LocalID). The game's agents always belong to its own
// controller class (it casts DefaultController to it), so DefaultController is made of the game's one direct
// subclass of AgentController.
using System;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Lockstep
{
	public class LSAgent : MonoBehaviour
	{
		public LSBody Body { get; private set; }
		public bool IsActive { get; set; }
		public bool Setuped { get; private set; }
		public AgentController Controller { get; internal set; }
		public ushort LocalID { get; internal set; }
		public ushort GlobalID { get; private set; }
		public virtual bool createInfluencer { get { return false; } }

		readonly FastList<Ability> _abilities = new FastList<Ability>();
		LSInfluencer _influencer;
		bool _registered;

		public virtual void Setup()
		{
			Body = GetComponent<LSBody>();
			if (Body == null) Body = gameObject.AddComponent<LSBody>();
			Body.Setup(this);
			foreach (var ability in GetComponents<Ability>()) AddAbility(ability);
			Setuped = true;
		}

		void AddAbility(Ability ability)
		{
			for (int i = 0; i < _abilities.Count; i++) if (_abilities[i] == ability) return;
			_abilities.Add(ability);
			ability.Setup(this);
		}

		public T GetAbility<T>() where T : Ability
		{
			T ability = GetComponent<T>();
			if (ability != null) AddAbility(ability);
			return ability;
		}

		public void _Initialize(Vector2d position, Vector2d rotation)
		{
			if (_registered) _Deactivate();
			IsActive = true;
			_registered = true;
			GlobalID = (ushort)AgentController.GlobalAgents.Add(this);
			Body.Initialize(new Vector3d(position.x, position.y, 0), rotation, false);
			for (int i = 0; i < _abilities.Count; i++) _abilities[i].Initialize();
			if (createInfluencer)
			{
				_influencer = new LSInfluencer(this);
				_influencer.Locate();
			}
		}

		public void _Deactivate()
		{
			IsActive = false;
			if (!_registered) return;
			_registered = false;
			AgentController.GlobalAgents.SafeRemoveAt(GlobalID, this);
			for (int i = 0; i < _abilities.Count; i++) _abilities[i].Deactivate();
			Body.Deactivate();
			if (_influencer != null)
			{
				_influencer.Remove();
				_influencer = null;
			}
		}

		public virtual void Simulate()
		{
			for (int i = 0; i < _abilities.Count; i++) _abilities[i].Simulate();
		}

		public virtual void Visualize() { Body.Visualize(); }

		internal void Locate()
		{
			if (_influencer != null) _influencer.Locate();
		}

		public virtual int GetStateHash(StringBuilder sb = null)
		{
			if (sb != null) sb.Append(name).Append('#').Append(GlobalID).Append(" at ").Append(Body.Position).Append(", ");
			int hash = GlobalID;
			hash = hash * 31 + Body.Position.GetHashCode();
			hash = hash * 31 + Body.Rotation.GetHashCode();
			return hash;
		}
	}

	// A part of an agent simulated with it.
	public abstract class Ability : MonoBehaviour
	{
		internal LSAgent Agent { get; private set; }

		internal void Setup(LSAgent agent) { Agent = agent; }
		internal virtual void Initialize() { }
		internal virtual void Simulate() { }
		internal virtual void Deactivate() { }
	}

	public class AgentController
	{
		public static AgentController DefaultController { get; private set; }
		internal static FastBucket<LSAgent> GlobalAgents = new FastBucket<LSAgent>();
		static Type _defaultType;

		ushort _localCount;
		internal MovementGroup movementGroup;

		internal static void Initialize(Assembly game)
		{
			if (_defaultType == null)
			{
				_defaultType = typeof(AgentController);
				foreach (var type in game.GetTypes())
					if (type.BaseType == typeof(AgentController) && !type.IsAbstract) _defaultType = type;
			}
			DefaultController = (AgentController)Activator.CreateInstance(_defaultType);
			GlobalAgents = new FastBucket<LSAgent>();
		}

		public void AddAgent(LSAgent agent)
		{
			agent.Controller = this;
			agent.LocalID = _localCount++;
		}

		public static void ChangeController(LSAgent agent, AgentController controller)
		{
			if (controller == null) agent.Controller = null;
			else controller.AddAgent(agent);
		}

		internal static void Simulate()
		{
			for (int i = 0; i < GlobalAgents.PeakCount; i++)
				if (GlobalAgents.arrayAllocation[i]) GlobalAgents[i].Simulate();
		}

		internal static void LocateInfluencers()
		{
			for (int i = 0; i < GlobalAgents.PeakCount; i++)
				if (GlobalAgents.arrayAllocation[i]) GlobalAgents[i].Locate();
		}

		internal static void Visualize()
		{
			for (int i = 0; i < GlobalAgents.PeakCount; i++)
				if (GlobalAgents.arrayAllocation[i] && GlobalAgents[i]) GlobalAgents[i].Visualize();
		}

		// The state of every active agent, in slot order.
		internal static int GetStateHash()
		{
			int hash = 17;
			for (int i = 0; i < GlobalAgents.PeakCount; i++)
				if (GlobalAgents.arrayAllocation[i]) hash = hash * 31 + GlobalAgents[i].GetStateHash();
			return hash;
		}
	}
}
