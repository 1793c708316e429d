/*
 * Action that, when it starts, sends one click command to a random point near the captain. It then
 * waits a random moveRandomRefreshTimeMin to moveRandomRefreshTimeMax span converted to frames,
 * and succeeds.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt {
    /// <summary>
    /// 移动到随机的位置
    /// </summary>
    [TaskCategory("ai")]
    public class MoveToRandom : AiAction {
        private long _radius;
        private int _tickFrame;
        private int _tickFrameMax;

        public MoveToRandom() {
        }

        public override void OnStart() {
            _radius = iAi.moveRandomRange;
            _tickFrameMax = LSExtends.ToFrame(LSUtility.RandomRange(iAi.moveRandomRefreshTimeMin, iAi.moveRandomRefreshTimeMax));
            _tickFrame = LSTime.time + _tickFrameMax;

            Vector2d cp = captain.Body.Position;
            // Each axis gets its own offset between -moveRandomRange and moveRandomRange, so
            // targets fall in a square around the captain, not a circle.
            cp.x += LSUtility.RandomRange(-_radius, _radius);
            cp.y += LSUtility.RandomRange(-_radius, _radius);

            manager.SendCommandPos(groupCtrl, cp, msgmodel.CommandPos.Type.Click, true);
        }

        public override TaskStatus OnUpdate() {
            if (LSTime.time >= _tickFrame) {
                return TaskStatus.Success;
            }

            return TaskStatus.Running;
        }

        public override void OnEnd() {
        }
    }
}
