/*
 * Action run when the group is down. It fails if the group is actually alive. Otherwise it asks
 * the manager for a revive when LSBattleManager.canRevive allows, or deactivates the AI for good,
 * and succeeds in both cases.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 执行复活.
    /// </summary>
    [TaskCategory("ai")]
    public class PlayRevive : AiAction
    {
        public PlayRevive()
        {
        }

        public override TaskStatus OnUpdate()
        {
            if (groupCtrl.isActive && groupCtrl.heroAgents._Count > 0)
            {
                return TaskStatus.Failure;
            }

            //  处于无效状态. 判断复活逻辑.
            if (LSBattleManager.canRevive)
            {
                manager.SendRevive(groupCtrl, true);
            }
            else
            {
                //  该玩家永久离开去
                groupCtrl.DeactivateAi();
            }

            return TaskStatus.Success;
        }
    }
}
