/*
 * Behavior-tree action that moves a hero while the player drags. Each update ends the task once
 * heroAgent.touchDrag is cleared. Otherwise, a non-captain in a formation-open group switches once
 * into formation movement. Any other hero is sent to its own position plus touchDragPoint, without
 * pathfinding. The target is recomputed on every update, so the hero keeps chasing an offset from
 * where it currently is.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 按着拖动移动
    /// </summary>
    [TaskCategory("ls")]
    public class MoveToDrag : HeroAction
    {
        private bool _moveFormation;

        public override void OnStart()
        {
            heroAgent.SetMoveState(MoveState.Move);
            _moveFormation = false;
        }

        public override TaskStatus OnUpdate()
        {
            if (!heroAgent.touchDrag)
            {
                // Stops before returning so the hero halts as soon as the drag ends.
                move.StopMove(false);
                return TaskStatus.Success;
            }

            if (groupCtrl.formationOpen && !heroAgent.isCaptain)
            {
                // Formation setup runs once on entering formation mode; StopMultiplier becomes an
                // eighth of RawMultipler.
                if (!_moveFormation)
                {
                    _moveFormation = true;
                    heroAgent.StartMoveFormation(HeroAgent.MoveFormationType.StartMove);
                    move.CanPathfind = false;
                    move.CanTurn = false;
                    move.StopMultiplier = FPUtils.RawMultipler/8;
                }
            }
            else
            {
                // Leaving formation mode mid-drag clears this hero's formation slot before direct
                // movement resumes.
                if (_moveFormation)
                {
                    _moveFormation = false;
                    groupCtrl.ClearFormationPos(heroAgent);
                    heroAgent.EndMoveFormation();
                }
                Vector2d pos = heroAgent.touchDragPoint;
                // touchDragPoint is used as an offset, not an absolute point: a hero at (3,4) with
                // a drag of (1,0) aims at (4,4).
                Vector2d dPos = heroAgent.Body.Position + pos;
                move.CanPathfind = false;
                move.CanTurn = true;
                move.StartFormalMove(dPos);
            }
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            // Releases the formation slot if the task ends while in formation mode.
            if (_moveFormation)
            {
                _moveFormation = false;
                groupCtrl.ClearFormationPos(heroAgent);
                heroAgent.EndMoveFormation();
            }
            move.CanTurn = true;
            move.StopMove(false);
            heroAgent.SetMoveState(MoveState.Stay);
        }

    }
}
