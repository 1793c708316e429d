/*
 * Arguments for creating a hero: the unit, level, birth type, formation row, owning group and an
 * optional spawning block.
 */
using obneto.game.model;

namespace obneto.game.ls
{
    /// <summary>
    /// 创建英雄的参数 (HeroCreator, BlockBossAgent)
    /// </summary>
    public class HeroParam
    {
        public IUnit iUnit;
        public int level;
        public HeroBornType bornType;
        /// <summary>阵型里排的行</summary>
        public int formationIndex;
        public GroupCtrl groupCtrl;
        /// <summary>生出 boss 的机关</summary>
        public BlockAgent blockAgent;

        /// <summary>所在组的皮肤 (NPC 组没有)</summary>
        public IUnitSkin iSkin
        {
            // Returns null when there is no group, in which case GetPrefabPath passes a null skin
            // to iUnit.
            get { return groupCtrl != null ? groupCtrl.iSkin : null; }
        }

        /// <summary>英雄模型 (带皮肤)</summary>
        public AssetName GetPrefabPath()
        {
            return iUnit.GetPrefabPath(iSkin);
        }
    }
}
