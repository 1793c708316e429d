/*
 * Behavior-tree action that moves a hero to a tapped point. A non-captain in a group with
 * formation open hands movement to the formation logic, with pathfinding and turning turned off.
 * Otherwise each update takes a pending click through TouchClickPop and starts a pathfinding group
 * move to it. The task succeeds when no click is pending and the hero has stopped, or as soon as a
 * converge hero is set.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 点击移动
    /// </summary>
    [TaskCategory("ls")]
    public class MoveToClick : HeroAction
    {
        private Vector2d _pos;
        private bool _moveFormation;

        public override void OnStart()
        {
            heroAgent.SetMoveState(MoveState.Move);
            _moveFormation = false;
            _pos = Vector2d.zero;
        }

        public override TaskStatus OnUpdate()
        {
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
                    move.StopMultiplier = FPUtils.RawMultipler / 8;
                }
            }
            else
            {
                // Leaving formation mode mid-task clears this hero's formation slot before normal
                // movement resumes.
                if (_moveFormation)
                {
                    _moveFormation = false;
                    groupCtrl.ClearFormationPos(heroAgent);
                    heroAgent.EndMoveFormation();
                }
                // A new click during the move replaces the destination.
                if (heroAgent.TouchClickPop(ref _pos))
                {
                    move.CanPathfind = true;
                    move.CanTurn = true;
                    move.StartFormalMove(_pos, groupCtrl);
                }
                else if (!move.IsMoving || groupCtrl.convergeHero != null)
                {
                    return TaskStatus.Success;
                }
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
            // Turning is restored since formation mode turned it off.
            move.CanTurn = true;
            heroAgent.SetMoveState(MoveState.Stay);
            move.StopMove(true);
        }

    }
}
