/*
 * Condition task mapping Ai.NeedFight to Success or Failure. That check is not memoized per frame,
 * though the enemy scan behind it is.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 需要战斗.
    /// </summary>
    [TaskCategory("ai")]
    public class NeedFight : AiConditional
    {
        public NeedFight()
        {
        }

        public override TaskStatus OnUpdate()
        {
            if (ai.NeedFight())
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Failure;
        }
    }
}
