/*
 * Action that keeps the group running from the threat Ai reports. Every escapeRefreshTime
 * converted to frames, it re-scans. It fails if no threat remains or the captain has left the AI
 * edges; otherwise it clicks a point away from the enemy. It never succeeds on its own.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// ai逃跑.
    /// </summary>
    [TaskCategory("ai")]
    public class PlayEscape : AiAction
    {
        private int _tickFrame;
        private int _tickFrameMax;

        public PlayEscape()
        {
        }

        public override void OnStart()
        {
            _tickFrameMax = LSExtends.ToFrame(iAi.escapeRefreshTime);
            _tickFrame = 0;
        }

        public override TaskStatus OnUpdate()
        {
            if (LSTime.time >= _tickFrame)
            {
                // GetEscapeEnemy picks its filter from the captain's hp on each call.
                var enemy = ai.GetEscapeEnemy();
                if (!enemy)
                {
                    return TaskStatus.Failure;
                }

                if (!ai.InEscapeRange())
                {
                    //  出界了, 返回
                    return TaskStatus.Failure;
                }

                // escapeEmojiRate is rolled on every refresh, not once per escape.
                ai.OnGroupEscaping();

                //  向反方向发命令.
                var dir = ai.captainPos - enemy.Body.Position;
                // Normalized so that the travel distance comes only from radius.
                dir.Normalize();

                //  随机一个偏移的角度.
                long rad = FixedMath.Div(FixedMath.Mul(FixedMath.Div(iAi.escapeAngle, 2), 205887L), 180);
                long randAngle = LSUtility.RandomRange(-rad, rad);
                dir.Rotate(FixedMath.Trig.Cos(randAngle), FixedMath.Trig.Sin(randAngle));

                long radius = LSUtility.RandomRange(iAi.escapeDistanceMin, iAi.escapeDistanceMax);

                // The target is the captain position plus the rotated direction times a random
                // distance between escapeDistanceMin and escapeDistanceMax.
                manager.SendCommandPos(groupCtrl, ai.captainPos + dir * radius, msgmodel.CommandPos.Type.Click, true);
                _tickFrame = LSTime.time + _tickFrameMax;
            }

            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
        }
    }
}
