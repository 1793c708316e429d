/*
 * Static helpers that place pooled effects and sounds at a hero or at a point. Auto-spawned
 * effects go through the in-camera spawner and release themselves. Manual effects are returned to
 * the caller, who hands them back through Despawn. Hit feedback uses the skill's hit effect path
 * for the given skin and plays its hit sound, skipping whichever of the two has an empty name.
 */
using obneto.game.model;
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 英雄身上的表现特效: 施法/命中/buff 特效和受击 (被打) 的特效与音效. 只是表现, 不影响模拟
    /// </summary>
    public static class HeroXffect
    {
        /// <summary>
        /// 在英雄处放特效; auto 时到期自动回收 (在视野外不放, 返回 null), 否则由调用者回收
        /// </summary>
        public static ParticleFields SpawnXffect(HeroAgent hero, AssetName assetName, bool auto)
        {
            return SpawnXffect(hero.transform.position, assetName, auto);
        }

        public static ParticleFields SpawnXffect(Vector3 pos, AssetName assetName, bool auto)
        {
            if (auto)
            {
                // In auto mode, placement and release are left to Pools, and callers check the
                // result before using it, as SpawnBuff does.
                return Pools.SpawnParticleAutoInCamera(assetName, pos);
            }
            ParticleFields particle = Pools.SpawnParticle(assetName);
            // Pools may return no particle, so the position is set only on a real one.
            if (particle)
            {
                particle.position = pos;
            }
            return particle;
        }

        /// <summary>
        /// 动画或粒子特效, 放完自动回收
        /// </summary>
        public static void SpawnAnimOrXffectAuto(Vector3 pos, AssetName assetName)
        {
            // The return value is dropped, so nothing here can move or release the effect
            // afterwards.
            Pools.SpawnParticleAutoInCamera(assetName, pos);
        }

        /// <summary>
        /// buff 特效: 跟着英雄 (isRot 时也跟着转), 随英雄缩放
        /// </summary>
        public static ParticleFields SpawnBuff(AssetName assetName, HeroAgent hero, bool auto, bool isRot, EffectPoint effectPoint)
        {
            ParticleFields particle = SpawnXffect(hero, assetName, auto);
            if (particle)
            {
                // Rotation follows the hero only when isRot is set; the last argument is always
                // true here.
                particle.follow.Follow(hero, isRot, true);
            }
            return particle;
        }

        public static void Despawn(ParticleFields particle)
        {
            Pools.DespawnParticle(particle);
        }

        /// <summary>
        /// 范围命中: 在命中点放技能的命中特效和音效
        /// </summary>
        public static void SendBeida(ISkill iSkill, IUnitSkin iUnitSkin, Vector3 pos)
        {
            // The effect and the sound are checked separately, so a skill may have only one of
            // them.
            if (!string.IsNullOrEmpty(iSkill.hitEffect))
            {
                SpawnXffect(pos, iSkill.GetHitEffectPath(iUnitSkin), true);
            }
            if (!string.IsNullOrEmpty(iSkill.hitSound))
            {
                Pools.SpawnSound(iSkill.hitSoundAssetName, pos);
            }
        }

        /// <summary>
        /// 近战命中: 用攻击者的技能
        /// </summary>
        public static void SendBeida(HeroAgent src, HeroAgent dst, ref HeroDamage damage)
        {
            HeroData heroData = src.heroData;
            // Takes the unit, skill and skin from the attacker's own heroData, so the hit effect
            // matches the attacker's skin.
            SendBeida(heroData.iUnit, heroData.iSkill, heroData.iUnitSkin, dst, ref damage);
        }

        /// <summary>
        /// 单体命中: 命中特效放在被打的英雄身上 (hitEffectFollow 时跟着他), 放命中音效
        /// </summary>
        public static void SendBeida(IUnit iUnit, ISkill iSkill, IUnitSkin iUnitSkin, HeroAgent dst, ref HeroDamage damage)
        {
            if (!string.IsNullOrEmpty(iSkill.hitEffect))
            {
                ParticleFields particle = SpawnXffect(dst, iSkill.GetHitEffectPath(iUnitSkin), true);
                // Without hitEffectFollow, the effect stays where the target was when it was hit.
                if (particle && iSkill.hitEffectFollow)
                {
                    particle.follow.Follow(dst, false, true);
                }
            }
            if (!string.IsNullOrEmpty(iSkill.hitSound))
            {
                // The sound plays at the target's position at the moment of the hit.
                Pools.SpawnSound(iSkill.hitSoundAssetName, dst.transform.position);
            }
        }
    }
}
