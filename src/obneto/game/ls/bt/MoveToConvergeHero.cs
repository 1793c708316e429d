/*
 * Behavior-tree action that follows the group's converge hero. OnStart moves toward it, and
 * OnUpdate re-aims every _updateTime frames. The task succeeds if the converge hero is gone or
 * inactive, if movement has stopped, or when close enough. The captain uses
 * LSSetting.SettingCaptainConvergeDistance for that test, other heroes their attack range. OnStart
 * reads groupCtrl.convergeHero without a check, so it must be set when the task starts.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 召集模式下跟随召集英雄
    /// </summary>
    [TaskCategory("ls")]
    public class MoveToConvergeHero : HeroAction
    {
        private int _time;
        private const int _updateTime = 7;//约0.5秒

        public override void OnStart()
        {
            // Zero makes the first OnUpdate re-aim at once.
            _time = 0;
            heroAgent.SetMoveState(MoveState.Move);
            move.CanPathfind = true;
            move.StartFormalMove(groupCtrl.convergeHero.Body.Position);
        }

        public override TaskStatus OnUpdate()
        {
            // Checked before re-aiming, so a lost converge hero ends the task instead of moving
            // toward its old position.
            if (!groupCtrl.convergeHero || !groupCtrl.convergeHero.IsActive)
            {
                return TaskStatus.Success;
            }

            if (LSTime.time >= _time)
            {
                _time = LSTime.time + _updateTime;
                move.CanPathfind = true;
                move.StartFormalMove(groupCtrl.convergeHero.Body.Position);
            }

            if (!move.MoveOnGroupProcessed && !move.IsMoving)
            {
                return TaskStatus.Success;
            }

            // The captain stops at a configured distance, while other heroes stop as soon as the
            // converge hero is in their attack range.
            if (heroAgent.isCaptain)
            {
                if (heroAgent.IsInRange(groupCtrl.convergeHero, LSSetting.SettingCaptainConvergeDistance))
                {
                    return TaskStatus.Success;
                }
            }
            else
            {
                long distance;
                if (heroAgent.IsInAttackRange(groupCtrl.convergeHero, out distance))
                {
                    return TaskStatus.Success;
                }
            }
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            heroAgent.SetMoveState(MoveState.Stay);
            move.StopMove(false);
        }
    }
}
