/*
 * Condition task that succeeds only when Ai finds a must-eat target within mustEatRange in the
 * current frame.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    [TaskCategory("ai")]
    public class NeedMustEatHun : AiConditional
    {
        public NeedMustEatHun()
        {
        }

        public override TaskStatus OnUpdate()
        {
            if (ai.NeedMustEatHun())
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Failure;
        }
    }
}
