/*
 * Pickups on the ground: when a hero touches one, the buffs of the block that spawned it go to the
 * hero's group and the pickup is removed. The box subclass is built from a block and reports its
 * removal to listeners.
 */
using Lockstep;

namespace obneto.game.ls
{
    /// <summary>
    /// 地上的道具 (在 15 层): 英雄碰到就把生出它的机关的 buff 加给英雄的组, 道具消失
    /// </summary>
    public class PropAgent : Agent
    {
        protected BlockAgent _blockAgent;

        public void AddBuff(HeroAgent hero)
        {
            // A pickup that is already gone grants nothing if touched again.
            if (!IsActive)
            {
                return;
            }
            if (_blockAgent != null && _blockAgent.iBlock != null)
            {
                hero.groupCtrl.AddBuffs(_blockAgent.iBlock);
            }
            // Destroyed even when there is no block or buff to give.
            Destroy();
        }
    }

    /// <summary>
    /// 宝箱: 宝箱机关 (BlockBoxAgent) 定时生出的道具
    /// </summary>
    public class BoxAgent : PropAgent
    {
        public ActionList<BoxAgent> onDead = new ActionList<BoxAgent>();

        public static BoxAgent Create(Vector2d pos, obneto.game.model.IUnit iUnit, BlockBoxAgent blockAgent)
        {
            var box = (BoxAgent)AgentCreator.Create(SpawnType.Agent, BattleLSScene.ls_baoxiang);
            box._blockAgent = blockAgent;
            box.Initialize(pos);
            if (iUnit != null)
            {
                // Without iUnit the prefab's own radius stays.
                box.SetRadius(iUnit.radius);
            }
            return box;
        }

        protected override void OnAgentDestroy()
        {
            Pools.SpawnParticleAutoInCamera(BattleLSScene.xft_baoxiang_dead, transform.position);
            onDead.Execute(this);
        }
    }
}
