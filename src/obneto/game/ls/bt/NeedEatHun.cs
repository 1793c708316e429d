/*
 * Condition task that succeeds when Ai.NeedEatHun holds: the group is alive and under
 * findHunMaxScore. It does not check that anything to eat exists.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    [TaskCategory("ai")]
    public class NeedEatHun : AiConditional
    {
        public NeedEatHun()
        {
        }

        public override TaskStatus OnUpdate()
        {
            if (ai.NeedEatHun())
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Failure;
        }
    }
}
