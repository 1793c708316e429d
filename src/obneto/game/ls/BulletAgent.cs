/*
 * Runs a fired basic-attack projectile that either homes in on a target hero or flies to a fixed
 * point, then deals its damage on arrival. BulletCreator copies the shooter's damage, fills
 * BulletParam and calls Initialize, so OnInitialize can read those fields. Each OnSimulate step
 * moves the bullet one fixed step toward its destination until it is within one step of it. It
 * then applies damage and a hit effect and destroys itself. Visual particles and the ground marker
 * are spawned and despawned alongside.
 */
using Lockstep;
using UnityEngine;
using obneto.game.model;

namespace obneto.game.ls
{
    public class BulletAgent : Agent
    {
        #region Member
        public BulletParam bulletParam;
        public HeroDamage damage;
        /// <summary>
        /// True for Region bullets, which hit everyone within hitRange of bulletParam.dstPos; false
        /// for bullets that follow bulletParam.dst.
        /// </summary>
        bool _isHitPos;

        ISkill _iSkill;
        IUnit _iUnit;
        IUnitSkin _iUnitSkin;
        /// <summary>
        /// Distance moved per frame: bulletSpeed divided by LSConst._1S_DeltaFrame, the same step
        /// used for movement in OnSimulate. It doubles as the arrival radius.
        /// </summary>
        long _fastMinMagnitude;
        Transform _targetXffect;

        protected Vector2d _lastPos; // t-dt step
        #endregion

        protected override void OnInitialize()
        {
            _targetXffect = null;

            var src = bulletParam.src;
            var hd = src.heroData;
            _iUnit = hd.iUnit;
            _iSkill = bulletParam.iSkill;
            _iUnitSkin = hd.iUnitSkin;
            _fastMinMagnitude = _iSkill.bulletSpeed.Div(LSConst._1S_DeltaFrame);
            _isHitPos = bulletParam.isHitPos;
            // A ground marker is shown only for hit-position bullets whose skill names one, and
            // only when the point passes the camera and frame-rate check. Its scale is hitRange
            // doubled, turning the radius into a diameter.
            if (_isHitPos && !string.IsNullOrEmpty(_iSkill.targetEffectHongUI))
            {
                var pos = bulletParam.dstPos.ToVector3();
                if (Pools.InCameraAndFPSOK(pos, Culling.Camera15))
                {
                    _targetXffect = Pools.SpawnHun<Transform>(_iSkill.targetEffectHongUIPath);
                    _targetXffect.localRotation = Quaternion.identity;
                    _targetXffect.localPosition = bulletParam.dstPos.ToVector3_2d();
                    var scale = _iSkill.hitRange.ToFloat();
                    _targetXffect.localScale = new Vector3(scale * 2, scale * 2, 1);
                }

            }
            // Seeds the fallback destination used when a homing target is no longer active.
            _lastPos = _isHitPos ? bulletParam.dstPos : bulletParam.dst.Body.Position;
        }

        protected override void OnDeactivate()
        {
            if (_targetXffect)
            {
                Pools.DespawnHun(_targetXffect);
                _targetXffect = null;
            }

            _iSkill = null;
            _iUnitSkin = null;
            _fastMinMagnitude = 0;
        }

        protected override void OnSimulate()
        {
            // If the homing target is inactive, dstPos stays _lastPos. After the first step that
            // is the bullet's own previous position, so the distance is near zero and the bullet
            // resolves there on this frame.
            var dstPos = _lastPos;
            var dst = bulletParam.dst;
            if (!_isHitPos)
            {
                if (dst.IsActive)
                {
                    dstPos = dst.Body.Position;
                }
            }
            else
            {
                dstPos = bulletParam.dstPos;
            }
            var curPos = Body.Position;
            var distance = dstPos - curPos;
            // FastMagnitude is compared with the squared step, so the bullet lands once it is
            // within one step; e.g. with a step of 5 it lands at a distance of 5 or less.
            if (distance.FastMagnitude() <= _fastMinMagnitude * _fastMinMagnitude)
            {
                if (_isHitPos)
                {
                    // Area hit: every enemy of the source group that matches validTargetEnum
                    // within hitRange of the point takes the same damage copy.
                    var enemys = bt.EnemyInRange.FindEnemys(bulletParam.srcGroup, _iSkill.validTargetEnum, dstPos, _iSkill.hitRange);
                    for (int i = 0; i < enemys.Count; i++)
                    {
                        enemys[i].OnDamage(ref damage, null);
                    }

                    HeroXffect.SendBeida(_iSkill, _iUnitSkin, dstPos.ToVector3());
                }
                else
                {
                    // A homing bullet with a hit range splashes around the target's current
                    // position, even if the target has gone inactive. Without a range only an
                    // active target is damaged, and the follow effect plays only if that target
                    // survived and can be seen.
                    if (_iSkill.hitRange > 0)
                    {
                        var pos = dst.Body.Position;
                        var enemys = bt.EnemyInRange.FindEnemys(bulletParam.srcGroup, _iSkill.validTargetEnum, pos, _iSkill.hitRange);
                        for (int i = 0; i < enemys.Count; i++)
                        {
                            enemys[i].OnDamage(ref damage, null);
                        }

                        HeroXffect.SendBeida(_iSkill, _iUnitSkin, pos.ToVector3());
                    }
                    else if (dst.IsActive)
                    {
                        dst.OnDamage(ref damage, null);
                        if (!dst.isDead)
                        {
                            if (dst.CanBeSeeFollowXffect())
                            {
                                HeroXffect.SendBeida(_iUnit, _iSkill, _iUnitSkin, dst, ref damage);
                            }
                        }
                    }
                }
                Destroy();
                return;
            }
            var dir = distance;
            dir.Normalize();
            // Moves exactly one step along the normalized direction and records the new position
            // for the fallback above.
            _lastPos = curPos + dir * _iSkill.bulletSpeed / LSConst._1S_DeltaFrame;
            Body.Position = _lastPos;
            // Rotation follows the flight direction only when the skill sets bulletRot.
            if (_iSkill.bulletRot)
            {
                Body.Rotation = distance.ToRotation();
            }


        }

        #region Spawned
        ParticleFields _spawned;
        protected override void OnAgentSetup(Vector2d pos)
        {
            // SpawnParticleInCamera may return nothing, so the particle is attached only when
            // present. It is parented to the agent so that it follows the bullet.
            _spawned = Pools.SpawnParticleInCamera(bulletParam.bulletBundlName, pos.ToVector3(), false, Culling.Camera3);

            if (_spawned)
            {
                var t = _spawned.transform;
                t.SetParent(this.transform, false);
                t.localPosition = Vector3.zero;
            }
        }

        protected override void OnAgentDestroy()
        {
            if (_spawned)
            {
                Pools.DespawnParticle(_spawned);
                _spawned = null;
            }
        }

        #endregion
    }

    public class BulletCreator
    {
        /// <summary>
        /// Fires hd.iSkill from src at dst. The muzzle is iUnit.bulletPoint rotated to src's facing
        /// and scaled by curScale, and damage is copied from the shooter at this moment. Region
        /// skills aim at dst's position now, while others home in on dst. bulletParam must be
        /// filled before Initialize runs OnInitialize.
        /// </summary>
        public static BulletAgent Create(HeroAgent src, HeroAgent dst)
        {
            var hd = src.heroData;
            var iUnit = hd.iUnit;
            var iUnitSkin = hd.iUnitSkin;
            var iSkill = hd.iSkill;
            var body = src.Body;
            var selfRotation = body.Rotation;
            var pos = body.Position + iUnit.bulletPoint.Rotated(selfRotation.x, selfRotation.y) * hd.curScale;
            var targetPos = dst.Body.Position;

            var bullet = (BulletAgent)AgentCreator.Create(SpawnType.Bullet, BattleLSScene.ls_bullet);
            src.GetDamageValue(out bullet.damage);
            bullet.bulletParam = new BulletParam()
            {
                bulletBundlName = iSkill.GetBulletPath(iUnitSkin),
                src = src,
                srcGroup = src.groupCtrl,
                iSkill = hd.iSkill
            };
            if (iSkill.bulletTypeEnum == BulletType.Region)
            {
                bullet.bulletParam.dstPos = targetPos;
                bullet.bulletParam.isHitPos = true;
            }
            else
            {
                bullet.bulletParam.dst = dst;
                bullet.bulletParam.isHitPos = false;
            }

            bullet.Initialize(pos, (targetPos - pos).ToRotation(), null);

            return bullet;
        }

        /// <summary>
        /// Same as Create, but for another skill aimed at a fixed point. The muzzle comes from the
        /// skill's bulletPointX and bulletPointY, and the bullet always hits a position.
        /// </summary>
        public static BulletAgent CreateFromOtherSkill(HeroAgent src, ISkill iSkill, Vector2d dst)
        {
            var hd = src.heroData;
            var iUnit = hd.iUnit;
            var iUnitSkin = hd.iUnitSkin;
            var body = src.Body;
            var selfRotation = body.Rotation;
            var pos = body.Position + new Vector2d(iSkill.bulletPointX, iSkill.bulletPointY).Rotated(selfRotation.x, selfRotation.y) * hd.curScale;
            var targetPos = dst;

            var bullet = (BulletAgent)AgentCreator.Create(SpawnType.Bullet, BattleLSScene.ls_bullet);
            src.GetDamageValue(out bullet.damage);
            bullet.bulletParam = new BulletParam()
            {
                bulletBundlName = iSkill.GetBulletPath(iUnitSkin),
                src = src,
                srcGroup = src.groupCtrl,
                iSkill = iSkill
            };
            bullet.bulletParam.dstPos = targetPos;
            bullet.bulletParam.isHitPos = true;

            bullet.Initialize(pos, (targetPos - pos).ToRotation(), null);

            return bullet;
        }

    }
}
