/*
 * Action that follows the seek target from Ai for a random span drawn from the same
 * seekIntervalMin to seekIntervalMax range as Ai's seek cooldown, re-aiming every seekRefreshTime.
 * It succeeds when the span ends and fails as soon as a refresh finds no target.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 追魂.
    /// </summary>
    [TaskCategory("ai")]
    public class PlaySeek : AiAction
    {
        private int _tickFrame;
        private int _tickFrameMax;

        private int _timeMax;
        private int _time;

        public PlaySeek()
        {
        }

        public override void OnStart()
        {
            _tickFrameMax = LSExtends.ToFrame(iAi.seekRefreshTime);
            _tickFrame = 0;
            _timeMax = LSExtends.ToFrame(LSUtility.RandomRange(iAi.seekIntervalMin, iAi.seekIntervalMax));
            _time = LSTime.time + _timeMax;
        }

        public override TaskStatus OnUpdate()
        {
            if (LSTime.time >= _time)
            {
                //  成功..到点了.
                return TaskStatus.Success;
            }

            if (LSTime.time >= _tickFrame)
            {
                // While Ai's king flag is set this returns the king's captain on every call;
                // otherwise it returns the frame-cached range scan.
                var enemy = ai.GetSeekEnemy();
                if (!enemy)
                {
                    return TaskStatus.Failure;
                }

                manager.SendCommandPos(groupCtrl, enemy.Body.Position, msgmodel.CommandPos.Type.Click, true);

                _tickFrame = LSTime.time + _tickFrameMax;
            }

            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
        }
    }
}
