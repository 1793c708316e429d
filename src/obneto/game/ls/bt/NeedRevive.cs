/*
 * Condition task with an inverted sense: it fails while the group is active and has hero agents,
 * and succeeds otherwise. Success therefore means the group needs reviving.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 一开始需要检测复活状态.
    /// </summary>
    [TaskCategory("ai")]
    public class NeedRevive : AiConditional
    {
        public NeedRevive()
        {
        }

        public override TaskStatus OnUpdate()
        {
            if (groupCtrl.isActive && groupCtrl.heroAgents._Count > 0)
            {
                //  有效, 失败, 说明不需要复活.
                return TaskStatus.Failure;
            }

            //  需要复活!!
            return TaskStatus.Success;
        }
    }
}
