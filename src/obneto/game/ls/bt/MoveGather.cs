/*
 * Behavior-tree action that walks a hero to its group captain. While the captain is active, the
 * move is re-aimed at the captain's current position at most every _updateTime frames. The task
 * succeeds when movement has stopped, or when the hero is within fastMoveGatherDistance of the
 * captain. OnEnd returns the hero to Stay and stops the move.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    [TaskCategory("ls")]
    public class MoveGather : HeroAction
    {

        /// <summary>
        /// Compared with the result of FastDistance, not Distance, so it is on FastDistance's
        /// scale.
        /// </summary>
        public const long fastMoveGatherDistance = 17179869184L;

        private int _time;
        private const int _updateTime = 7;//约0.5秒

        public override void OnStart()
        {
            // Zero makes the first OnUpdate re-aim at once.
            _time = 0;
            heroAgent.SetMoveState(MoveState.Move);
            move.CanPathfind = true;
            move.StartFormalMove(groupCtrl.captain.Body.Position);
        }

        public override TaskStatus OnUpdate()
        {
            // While the captain is missing or inactive, the last move target is kept.
            if (LSTime.time >= _time && groupCtrl.captain && groupCtrl.captain.IsActive)
            {
                _time = LSTime.time + _updateTime;
                move.CanPathfind = true;
                move.StartFormalMove(groupCtrl.captain.Body.Position);
            }
            // Covers both arrival and a move that never started or was dropped.
            if (!move.MoveOnGroupProcessed && !move.IsMoving)
            {
                return TaskStatus.Success;
            }

            //远距的英雄靠近队长的距离比较大
            if (groupCtrl.captain && groupCtrl.captain.IsActive)
            {
                if (heroAgent.Body.Position.FastDistance(groupCtrl.captain.Body.Position) < fastMoveGatherDistance)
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
