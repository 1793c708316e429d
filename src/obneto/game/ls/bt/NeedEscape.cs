/*
 * Condition task mapping Ai.NeedEscape to Success or Failure. Ai caches the result per frame and
 * restarts the escape cooldown when it finds an enemy.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 需要逃跑.
    /// </summary>
    [TaskCategory("ai")]
    public class NeedEscape : AiConditional
    {
        public NeedEscape()
        {
        }

        public override TaskStatus OnUpdate()
        {
            if (ai.NeedEscape())
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Failure;
        }
    }
}
