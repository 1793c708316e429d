/*
 * Restores a scene environment for the lockstep simulation from three serialized arrays: physics
 * bodies, environment objects and agents. OnApply initializes each object. OnLateApply then
 * initializes bodies at their saved pose, late-initializes the objects, and registers and places
 * each agent, in that order.
 */
namespace obneto.game.ls {
	using Lockstep;

	using UnityEngine;
	
	
	public class LSSaver : EnvironmentSaver {

		[SerializeField]
		private EnvironmentBodyInfo[] _bodies;
		[SerializeField]
		private EnvironmentObject[] _objects;
		[SerializeField]
		private EnvironmentAgentInfo[] _agents;

		public EnvironmentBodyInfo[] bodies { get { return _bodies; } }
		public EnvironmentObject[] objects { get { return _objects; } }
		public EnvironmentAgentInfo[] agents { get { return _agents; } }

		protected override void OnSave() {

			SaveBodies();
			SaveObjects();
			SaveAgents();
		}

		protected override void OnApply() {
			EnvironmentObject environment;
			int i = 0, j = objects.Length;
			for (; i < j; i++) {
				environment = objects[i];
				environment.Initialize();
			}
		}

		protected override void OnLateApply() {

			EnvironmentBodyInfo bodyInfo;
			int i = 0, j = bodies.Length;
			for (; i < j; i++) {
				bodyInfo =  bodies[i];
				bodyInfo.Body.Initialize(bodyInfo.Position, bodyInfo.Rotation, true);
			}
			
			EnvironmentObject envObject;
			i = 0; j = objects.Length;
			for (; i < j; i++) {
				envObject = this.objects[i];
				envObject.LateInitialize();
			}
			
			EnvironmentAgentInfo agentInfo;
			Agent agent;
			i = 0; j = agents.Length;
			for (; i < j; i++) {
				agentInfo = this.agents[i];
				// Each agent is added to the default controller and set up before it is placed.
				// Its saved x and y go to InitializeBlock, and z becomes the body's HeightPos.
				agent = (Agent)agentInfo.Agent;
				AgentController.DefaultController.AddAgent(agentInfo.Agent);
				agent.Setup ();
				agent.InitializeBlock(agentInfo.Position.ToVector2d(), agentInfo.Rotation);
				agent.Body.HeightPos = agentInfo.Position.z;
			}
		}

		private void SaveBodies() {
		}
		
		private void SaveObjects() {
		}
		
		private void SaveAgents() {
		}
		
		/// <summary>
		/// Returns false for anything that is not a MonoBehaviour; otherwise, whether it has an
		/// LSAgent component.
		/// </summary>
		private bool IsAgent(object obj) {
			UnityEngine.MonoBehaviour mono = obj as UnityEngine.MonoBehaviour;
			if (mono.IsNull()) {
				return false;
			}
			return mono.GetComponent<LSAgent>().IsNotNull();
		}
		
		private bool IsActive(object obj) {
			UnityEngine.MonoBehaviour mono = obj as UnityEngine.MonoBehaviour;
			if (mono.IsNull()) {
				return false;
			}
			return mono.gameObject.activeInHierarchy;
		}
		
	}
}
