using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 移动到ting必须吃的那些豆豆位置.
    /// </summary>
    [TaskCategory("ai")]
    public class MoveToMustEatHun : AiAction
    {
        private long _radius;
        private int _tickFrame;
        private int _tickFrameMax;

        public MoveToMustEatHun()
        {
        }

        /// <summary>
        /// Steers the group toward a must-eat target, re-aiming every findHunRefreshTime converted
        /// to frames.
        /// </summary>
        public override void OnStart()
        {
            _radius = iAi.mustEatRange;
            _tickFrameMax = LSExtends.ToFrame(iAi.findHunRefreshTime);
            // Starting at 0 lets the first update re-aim at once.
            _tickFrame = 0;
        }

        public override TaskStatus OnUpdate()
        {
            if (LSTime.time >= _tickFrame)
            {
                // Goes through Ai's per-frame cache, so it shares one scan with NeedMustEatHun in
                // the same frame.
                var eat = ai.GetMustEatHun();
                if (!eat)
                {
                    //  失败
                    return TaskStatus.Failure;
                }

                manager.SendCommandPos(groupCtrl, eat.Body.Position, msgmodel.CommandPos.Type.Click, true);

                _tickFrame = LSTime.time + _tickFrameMax;
            }

            // The task never reports Success; it keeps running until a refresh finds no must-eat
            // target and then fails.
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
        }
    }
}
