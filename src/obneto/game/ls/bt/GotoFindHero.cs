/*
 * Behavior-tree action that moves a hero toward an enemy found near its group's captain. On each
 * update it fails if the group's find-hero mode is off, or if no target is found within 6 units of
 * the captain. It stands still while the target is in attack range and otherwise starts a new move
 * toward the target. It never returns success itself, so it runs until a failure or until the tree
 * ends it, and OnEnd stops movement.
 */
namespace obneto.game.ls.bt
{
    using BehaviorDesigner.Runtime.Tasks;
    using Lockstep;

    /// <summary>
    /// 主动寻敌移动
    /// </summary>
    [TaskCategory("ls")]
    public class GotoFindHero : HeroAction
    {
        public override void OnStart()
        {
        }

        public override TaskStatus OnUpdate()
        {
            if (!groupCtrl.findHeroOpen)
            {
                return TaskStatus.Failure;
            }
            Vector2d captainPos = groupCtrl.captain.Body.Position;
            // The search is centred on the captain, not on this hero, so every member of the group
            // looks around the same point.
            HeroAgent target = EnemyInRange.FindTarget(groupCtrl.captain, captainPos, ((long) 6).Create());
            if (target == null)
            {
                return TaskStatus.Failure;
            }

            long distance;
            if (heroAgent.IsInAttackRange(target, out distance))
            {
                heroAgent.SetMoveState(MoveState.Stay);
                move.StopMove(false);
                return TaskStatus.Running;
            }
            else
            {
                StartMove(target);
                return TaskStatus.Running;
            }
        }

        private void StartMove(HeroAgent target)
        {
            heroAgent.SetMoveState(MoveState.Move);
            move.CanPathfind = true;

            Vector2d targetPos = target.Body.Position;
            Vector2d pos = heroAgent.Body.Position;

            long distance = pos.Distance(targetPos);
            // The move target is pulled back along the line so the two bodies stop at touching
            // distance. For a distance of 10 and radii of 1 and 1, the hero aims 8 along the line
            // toward the target.
            long speed = distance - target.radius - heroAgent.radius;
            long moveX = (targetPos.x - pos.x)*speed/distance + pos.x;
            long moveY = (targetPos.y - pos.y)*speed/distance + pos.y;

            move.StartFormalMove(new Vector2d(moveX, moveY));
        }

        public override void OnEnd()
        {
            heroAgent.SetMoveState(MoveState.Stay);
            move.StopMove(false);
        }
    }
}
