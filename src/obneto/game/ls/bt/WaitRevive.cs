/*
 * Action that waits a random span between reviveTimeMin and reviveTimeMax, converted to frames and
 * measured against LSTime.time, and then succeeds.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 等待复活
    /// </summary>
    [TaskCategory("ai")]
    public class WaitRevive : AiAction
    {
        private int _frame;

        public WaitRevive()
        {
        }

        public override void OnStart()
        {
            _frame = LSTime.time + LSExtends.ToFrame(LSUtility.RandomRange(iAi.reviveTimeMin, iAi.reviveTimeMax));
        }

        public override TaskStatus OnUpdate()
        {
            if (LSTime.time >= _frame)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
        }
    }
}
