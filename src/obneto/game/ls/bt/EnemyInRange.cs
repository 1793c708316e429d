using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 找范围内的敌人 (距离都是定点数的长度, 在影响格子里找). 作为行为树的条件: 攻击范围内有敌人时成功, 并把它设为英雄的目标 (AttackToEnemy 打它)
    /// </summary>
    [TaskCategory("ls")]
    public class EnemyInRange : HeroConditional
    {
        public override TaskStatus OnUpdate()
        {
            // The target is overwritten on every tick, so a failed search also clears the previous
            // target.
            heroAgent.target = FindEnemy(groupCtrl, heroAgent, 0);
            return heroAgent.target ? TaskStatus.Success : TaskStatus.Failure;
        }

        /// <summary>
        /// pos 周围 distance 内 (加上敌人自己的半径) 能打到的所有敌人; 返回的列表是共用的缓存
        /// </summary>
        public static FastList<HeroAgent> FindEnemys(GroupCtrl groupCtrl, ValidTarget validTarget, Vector2d pos, long distance)
        {
            return LSInfluenceManager.ScanEnemys(groupCtrl, validTarget, pos, distance);
        }

        /// <summary>
        /// 英雄攻击范围内 (distance 为 0 时用英雄自己的攻击范围) 最近的敌人
        /// </summary>
        public static HeroAgent FindEnemy(GroupCtrl groupCtrl, HeroAgent hero, long distance)
        {
            // groupCtrl is not used here; the search goes only by the hero.
            return LSInfluenceManager.ScanEnemy(hero, distance);
        }

        /// <summary>
        /// pos 周围 distance 内最近的敌人
        /// </summary>
        public static HeroAgent FindTarget(HeroAgent hero, Vector2d pos, long distance)
        {
            return LSInfluenceManager.ScanEnemy(hero, pos, distance);
        }
    }
}
