using Lockstep;
using obneto.game.model;

namespace obneto.game.ls
{
    /// <summary>
    /// 技能体 (弹道, 区域, 飞钩, 掉落) 的参数
    /// </summary>
    public class SkillAgentParam
    {
        public AssetName bulletBundleName;
        public HeroData srcHeroData;
        /// <summary>
        /// Offset from the start point. Its length is the flight distance for bullets and hooks.
        /// </summary>
        public Vector2d dstPosOffset;
        /// <summary>施法者位置</summary>
        public Vector2d bodyPos;
        /// <summary>弹道出发点</summary>
        public Vector2d srcPos;
        public Vector2d dstPos;
        public GroupCtrl srcGroup;
        public ISkill iSkill;
    }
}
