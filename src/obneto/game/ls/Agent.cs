/*
 * Lockstep agent that adds pooled spawning and controller bookkeeping to LSAgent. Initialize runs
 * one-time setup, attaches the agent to a controller (the default one when none is given) and
 * places it, with a virtual hook at each step. Destroy undoes this and returns the agent to the
 * pool that matches its spawnType. Simulate and Visualize add per-step hooks, and GetStateHash
 * adds a container hash registered for Agent to the sync hash.
 */
using System.IO;
using System.Collections.Generic;
using Lockstep;

namespace obneto.game.ls
{
    public class Agent : LSAgent
    {
        [Lockstep.Lockstep]
        public SpawnType spawnType { get; set; }

        public AgentCtrl agentCtrl
        {
            get { return (AgentCtrl)Controller; }
        }

        public void Initialize(Vector2d pos, AgentCtrl agentCtrl = null)
        {
            Initialize(pos, Vector2d.defaultRotation, agentCtrl);
        }
        public void Initialize(Vector2d pos,Vector2d rot, AgentCtrl agentCtrl = null)
        {
            IsActive = true;
            // Setup and the rotation offset apply only while Setuped is false, but OnSetParam and
            // the later steps run on every call.
            if (!Setuped)//init once
            {
                Setup();
                switch (spawnType)
                {
                    case SpawnType.Agent:
                    case SpawnType.AgentAir:
                        // Ground and air agents get a 90-degree X rotation offset on their body.
                        Body._rotationOffset = new UnityEngine.Vector3(90.0f, 0.0f);
                        break;
                }
            }
            OnSetParam();
            // A missing controller falls back to AgentController.DefaultController, cast to
            // AgentCtrl.
            if (LSUtility.IsNull(agentCtrl))
            {
                agentCtrl = (AgentCtrl)AgentController.DefaultController;
            }
            agentCtrl.AddAgent(this);
            OnAgentSetup(pos);
            _Initialize(pos, rot);
            OnInitialize();

            // Add runs last, after _Initialize and OnInitialize, so OnAdd overrides see an agent
            // that is already placed.
            agentCtrl.Add(this);
        }

        /// <summary>
        /// Only places the agent and runs OnInitialize; it skips Setup, the other hooks and
        /// controller registration.
        /// </summary>
        public void InitializeBlock(Vector2d pos = default(Vector2d), Vector2d rot = default(Vector2d))
        {
            _Initialize(pos,rot);
            OnInitialize();
        }

        protected virtual void OnInitialize() { }

        [Lockstep.Lockstep]
        public int fastId { get; set; }

        protected virtual void OnResetParam() { }

        protected virtual void OnSetParam() { }

        public void SetRadius(long radius)
        {
            Body.SetRadius(radius);
        }

        public void SetRadius(int radius)
        {
            // Converts the int through FixedMath.Create into the long that Body.SetRadius takes.
            Body.SetRadius(Lockstep.FixedMath.Create(radius));
        }

        #region Setup

        public override void Setup()
        {
            base.Setup();
            OnSetup();
        }

        protected virtual void OnSetup() { }
        #endregion

        #region Initialize

        protected virtual void OnAgentSetup(Vector2d pos) { }

        #endregion

        #region Deactivate
        protected virtual void OnDeactivate() {
        }
        protected virtual void OnAgentDestroy() { }

        #endregion

        #region Simulate

        public override void Simulate()
        {
            base.Simulate();
            OnSimulate();
        }

        protected virtual void OnSimulate() { }
        #endregion

        #region Visualize

        /// <summary>
        /// Render function
        /// </summary>
        public override void Visualize()
        {
            base.Visualize();
            OnVisualize();
        }

        /// <summary>
        /// Override to implement render logic
        /// </summary>
        protected virtual void OnVisualize() { }
        #endregion

        public void Destroy()
        {
            // An inactive agent returns at once, without touching its controller or the pools.
            if (!IsActive) return;

            agentCtrl.Remove(this);

            _Deactivate();
            OnDeactivate();
            OnAgentDestroy();
            // Detaches the agent from its controller before it goes back to a pool.
            AgentController.ChangeController(this, null);
            // Each case returns the agent to the pool that AgentCreator.Create uses for the same
            // spawnType; a value outside these cases goes to no pool.
            switch (spawnType)
            {
                case SpawnType.Agent:
                    Pools.DespawnAgent<Agent>(this);
                    break;
                case SpawnType.Hun:
                    Pools.DespawnHun<Agent>(this);
                    break;
                case SpawnType.Bullet:
                    Pools.DespawnBullet<Agent>(this);
                    break;
                case SpawnType.AgentAir:
                    Pools.DespawnAgentAir<Agent>(this);
                    break;
            }

            OnResetParam();
        }

        #region StateHash

        public override int GetStateHash(System.Text.StringBuilder sb = null)
        {
            int hash = base.GetStateHash(sb);

            LSVariableContainer ctn = LSVariableManager.Register(typeof(Agent));
            // Combines the two hashes by multiplying by 23 and adding, so a base of 7 and a
            // container hash of 5 give 166.
            hash = hash * 23 + ctn.GetStateHash(this,sb);
            return hash;
        }
        #endregion
    }
}
