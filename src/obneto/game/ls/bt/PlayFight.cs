/*
 * Action that chases the fight target from Ai for a random fightTimeMin to fightTimeMax span,
 * re-targeting every fightRefreshTime. On timeout it restarts Ai's fight cooldown and succeeds. If
 * a refresh finds no valid enemy, it fails without touching the cooldown. Each refresh either
 * converges on the enemy group's captain or clicks the enemy's position, depending on a focus
 * roll.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    [TaskCategory("ai")]
    public class PlayFight : AiAction
    {
        private int _tickFrame;
        private int _tickFrameMax;

        /// <summary>
        /// Once a roll sets this, it stays true for the rest of the run; OnStart clears it.
        /// </summary>
        private bool _needLockCaptain;
        private int _lockFrame;
        private int _lockFrameMax;

        private int _time;

        public PlayFight()
        {
        }

        public override void OnStart()
        {
            _tickFrameMax = LSExtends.ToFrame(iAi.fightRefreshTime);
            _tickFrame = 0;
            _lockFrameMax = LSExtends.ToFrame(iAi.focusKingInterval);
            _lockFrame = 0;
            _needLockCaptain = false;
            _time = LSTime.time + LSExtends.ToFrame(LSUtility.RandomRange(iAi.fightTimeMin, iAi.fightTimeMax));
        }

        public override TaskStatus OnUpdate()
        {
            if (LSTime.time >= _time)
            {
                // Resetting here keeps NeedFight false until the next random fight interval has
                // passed.
                ai.ResetFightTime();
                return TaskStatus.Success;
            }

            // focusKingRate is rolled at most once per focusKingInterval, and only while the focus
            // is not yet set.
            if (!_needLockCaptain && LSTime.time >= _lockFrame)
            {
                _needLockCaptain = LSUtility.GetRandomOne() < iAi.focusKingRate;
                _lockFrame = LSTime.time + _lockFrameMax;
            }

            if (LSTime.time >= _tickFrame)
            {
                var enemy = ai.GetFightEnemy();
                if (!enemy)
                {
                    return TaskStatus.Failure;
                }

                ai.OnGroupFighting();
                // Converge targets the captain of the enemy's group, which may differ from the
                // hero the scan returned.
                if (_needLockCaptain)
                {
                    //  直接向对方英雄发射 converge.
                    manager.SendConverge(groupCtrl, enemy.groupCtrl.captain, true);
                }
                else
                {
                    var pos = enemy.Body.Position;
                    manager.SendCommandPos(groupCtrl, pos, msgmodel.CommandPos.Type.Click, true);
                }

                _tickFrame = LSTime.time + _tickFrameMax;
            }

            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
        }
    }
}
