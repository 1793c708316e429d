/*
 * Factories for skill projectiles and areas. Each one takes a pooled agent from
 * AgentCreator.Create with its BattleLSScene prefab key, fills a new SkillAgentParam, and then
 * calls Initialize, whose OnInitialize reads that param. The agent receives any position passed as
 * an offset in the param.
 */
using obneto.game.model;
using Lockstep;
using UnityEngine;

namespace obneto.game.ls
{
    public class SkillAgentCreator
    {
        /// <summary>
        /// 技能弹道
        /// </summary>
        public static SkillBulletAgent CreateBullet(HeroAgent srcAgent, ISkill iSkill, Vector2d dstPosOffset)
        {
            // The emit point is bulletPointX and bulletPointY rotated to the hero's facing without
            // scaling. The destination and the initial facing are measured from the body position,
            // not from the emit point.
            var group = srcAgent.groupCtrl;
            var pos = srcAgent.Body.Position;
            var srcPos = pos + new Vector2d(iSkill.bulletPointX, iSkill.bulletPointY).Rotated(srcAgent.Body.Rotation);
            var dstPos = pos + dstPosOffset;

            var bullet = (SkillBulletAgent)AgentCreator.Create(SpawnType.Bullet, BattleLSScene.ls_skillbullet);
            bullet.bulletParam = new SkillAgentParam()
            {
                bulletBundleName = iSkill.skillBulletPath,
                srcHeroData = srcAgent.heroData,
                dstPosOffset = dstPosOffset,
                bodyPos = pos,
                srcPos = srcPos,
                dstPos = dstPos,
                srcGroup = group,
                iSkill = iSkill,
            };

            bullet.Initialize(srcPos, (dstPos - pos).ToRotation(), null);

            return bullet;
        }

        /// <summary>
        /// 飞斧
        /// </summary>
        public static SkillFeigouAgent CreateFeigou(GroupCtrl group, HeroAgent heroAgent, Vector2d dstPos)
        {
            // Always uses the group's captain skill and starts at the captain's position. dstPos
            // is stored as dstPosOffset, and SkillFeigouAgent adds it to the captain's position.
            var iSkill = group.captainSkill;
            var pos = group.captain.Body.Position;

            var bullet = (SkillFeigouAgent)AgentCreator.Create(SpawnType.Bullet, BattleLSScene.ls_skillfeigou);
            bullet.bulletParam = new SkillAgentParam()
            {
                bulletBundleName = iSkill.skillBulletPath,
                dstPosOffset = dstPos,
                srcGroup = group,
                srcHeroData = heroAgent.heroData,
                iSkill = iSkill,
            };

            // Initialized without a rotation, unlike CreateBullet.
            bullet.Initialize(pos, null);

            return bullet;
        }

        /// <summary>
        /// The region is placed at srcPos, and dstPosOffset travels in the param.
        /// </summary>
        public static SkillRegionAgent CreateSkillRegion(GroupCtrl group, HeroData srcHeroData, ISkill iSkill, Vector2d dstPosOffset, Vector2d srcPos)
        {
            var bullet = (SkillRegionAgent)AgentCreator.Create(SpawnType.Bullet, BattleLSScene.ls_skillregion);
            bullet.bulletParam = new SkillAgentParam()
            {
                srcHeroData = srcHeroData,
                bulletBundleName = iSkill.skillBulletPath,
                dstPosOffset = dstPosOffset,
                srcGroup = group,
                iSkill = iSkill,
            };

            bullet.Initialize(srcPos);

            return bullet;
        }

        /// <summary>
        /// Places a captain-skill region at the captain's position plus dstPos, which is why the
        /// offset in the param is zero.
        /// </summary>
        public static SkillRegionAgent CreateSkillRegionDiLei(GroupCtrl group, Vector2d dstPos)
        {
            var iSkill = group.captainSkill;
            var pos = group.captain.Body.Position;

            var bullet = (SkillRegionAgent)AgentCreator.Create(SpawnType.Bullet, BattleLSScene.ls_skillregion);
            bullet.bulletParam = new SkillAgentParam()
            {
                bulletBundleName = iSkill.skillBulletPath,
                dstPosOffset = Vector2d.zero,
                srcGroup = group,
                iSkill = iSkill,
                srcHeroData = group.captain.heroData,
            };

            bullet.Initialize(pos + dstPos);

            return bullet;
        }


        /// <summary>
        /// No bullet bundle name is set; the agent is placed at srcPos and keeps the offset in its
        /// param.
        /// </summary>
        public static SkillDropAgent CreateSkillDropAgent(GroupCtrl group, HeroData srcHeroData, ISkill iSkill, Vector2d dstPosOffset, Vector2d srcPos)
        {
            var bullet = (SkillDropAgent)AgentCreator.Create(SpawnType.Bullet, BattleLSScene.ls_skilldrop);

            bullet.bulletParam = new SkillAgentParam()
            {
                dstPosOffset = dstPosOffset,
                srcHeroData = srcHeroData,
                srcGroup = group,
                iSkill = iSkill,
            };
            bullet.Initialize(srcPos);

            return bullet;
        }
    }
}
