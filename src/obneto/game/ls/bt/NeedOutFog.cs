/*
 * Condition task that succeeds while the live group's captain is in fog, as reported by the battle
 * manager.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 需要出迷雾.
    /// </summary>
    [TaskCategory("ai")]
    public class NeedOutFog : AiConditional
    {
        public NeedOutFog()
        {
        }

        public override TaskStatus OnUpdate()
        {
            if (ai.NeedOutFog())
            {
                return TaskStatus.Success;
            }

            return TaskStatus.Failure;
        }
    }
}
