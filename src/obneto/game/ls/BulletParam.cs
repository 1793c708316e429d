/*
 * Plain data for one normal-attack projectile: the shooter, its group, the skill, and either a
 * tracked target or a ground point.
 */
using Lockstep;
using obneto.game.model;

namespace obneto.game.ls
{
    /// <summary>
    /// 普通攻击弹道的参数
    /// </summary>
    public class BulletParam
    {
        public HeroAgent src;
        public GroupCtrl srcGroup;
        public ISkill iSkill;
        /// <summary>追踪的目标</summary>
        public HeroAgent dst;
        public Vector2d dstPos;
        /// <summary>打向地点 (而非目标)</summary>
        public bool isHitPos;
        public AssetName bulletBundlName;
    }
}
