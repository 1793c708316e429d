/*
 * Game manager that drives the lockstep loop: FixedUpdate steps the simulation, Update refreshes
 * the visuals, and the battle scene adds its behaviour helpers to the base set.
 */
using Lockstep;
using UnityEngine;

namespace obneto.game.ls
{
    public class LSBattleStart : GameManager
    {
        public LSBattleStart()
            : base()
        {
        }

        public override void GetBehaviourHelpers(FastList<BehaviourHelper> output)
        {
            base.GetBehaviourHelpers(output);
            Manager.GetScene<BattleLSScene>().GetBehaviourHelpers(output);
        }

        protected void FixedUpdate()
        {
            // A frame is stepped here only when the network is not connected, no replay is playing
            // back and simulation is not paused.
            if (LSNetwork.instance.isConnected || ReplayManager.IsPlayingBack || LSNetwork.instance.pauseSimulate)
            {
                return;
            }
            LSNetwork.instance.SimulateFrame();
            LockstepManager.Simulate();
        }

        protected void Update()
        {
            // Visuals are refreshed only when the network flags that an update is needed, with
            // LateVisualize running after Visualize.
            if (LSNetwork.instance.needUpdate)
            {
                LockstepManager.Visualize();
                LockstepManager.LateVisualize();
            }
        }
    }
}
