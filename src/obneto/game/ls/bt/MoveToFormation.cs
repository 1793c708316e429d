/*
 * Behavior-tree action that walks a hero into its slot in the group's formation and then hands it
 * to automatic formation rotation. It succeeds as soon as the group is inactive or the hero no
 * longer needs formation; otherwise it keeps running. A change of formationType resets progress
 * and stops the current move. After each arrival the slot position is requested again. A moved
 * slot starts a new move, while an unchanged slot sets _equalPos; the next arrived update stops
 * movement, and later ones keep starting FormationRot. OnEnd stops any move still in progress.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 阵型移动
    /// </summary>
    [TaskCategory("ls")]
    public class MoveToFormation : HeroAction
    {
        /// <summary>
        /// A move toward the slot has begun.
        /// </summary>
        private bool _start;
        /// <summary>
        /// Movement has been stopped at the slot.
        /// </summary>
        private bool _end;
        /// <summary>
        /// The slot was unchanged at the last arrival check.
        /// </summary>
        private bool _equalPos;
        private Vector2d _pos;
        private FormationType _type;

        public override void OnStart()
        {
            _start = false;
            _end = false;
            _equalPos = false;
            _pos = Vector2d.zero;
            // Starts at Bottom, so if the group uses another type, the first update goes through
            // the reset branch before starting.
            _type = FormationType.Bottom;
        }

        public override TaskStatus OnUpdate()
        {
            if (!groupCtrl.isActive)
            {
                return TaskStatus.Success;
            }

            if (!heroAgent.needFormation)
            {
                return TaskStatus.Success;
            }

            // StopMove also clears this hero's slot in groupCtrl before a new slot is requested
            // below.
            if (_type != groupCtrl.formationType)
            {
                _type = groupCtrl.formationType;
                _start = false;
                _end = false;
                StopMove();
            }

            if (!_start)
            {
                _start = true;
                _pos = groupCtrl.GetFormationPos(heroAgent);
                _type = groupCtrl.formationType;
                StartMove();
            }

            //自动运到阵型到达表现
            if (_start && move.Arrived)
            {
                // Arrival is checked against a freshly requested slot: if the slot moved while the
                // hero walked, it walks again.
                if (!_equalPos)
                {
                    var newPos = groupCtrl.GetFormationPos(heroAgent);
                    _type = groupCtrl.formationType;
                    if (newPos != _pos)
                    {
                        _pos = newPos;
                        StartMove();
                    }
                    else
                    {
                        _equalPos = true;
                    }
                }
                else if (!_end)
                {
                    _end = true;
                    StopMove();
                }
                else
                {
                    // Called on every later update while arrived; StopMove and OnEnd call
                    // StopAutoRot to undo it.
                    heroAgent.StartAutoRot(HeroAgent.RotType.FormationRot);
                }
            }
            return TaskStatus.Running;
        }

        private void StartMove()
        {
            // Any new move resets _equalPos so arrival at the new slot is checked again.
            _equalPos = false;
            heroAgent.StartMoveFormation(HeroAgent.MoveFormationType.None);
            heroAgent.SetMoveState(MoveState.Move);
            move.CanPathfind = true;
            move.StartFormalMove(_pos);
        }

        private void StopMove()
        {
            heroAgent.SetMoveState(MoveState.Stay);
            heroAgent.EndMoveFormation();
            move.StopMove(false);
            groupCtrl.ClearFormationPos(heroAgent);
            heroAgent.StopAutoRot(HeroAgent.RotType.FormationRot);
        }

        public override void OnEnd()
        {
            // Only a move that was started and not yet stopped needs StopMove.
            if (_start && !_end)
            {
                _end = true;
                StopMove();
            }

            // formationCount is reset on every end, whether or not a move was stopped.
            heroAgent.formationCount = 0;
            heroAgent.StopAutoRot(HeroAgent.RotType.FormationRot);
        }

    }
}
