/*
 * Moves a skill projectile that accelerates from rest toward a point offset from its start. It
 * applies the skill's buffs to every enemy hero it touches on the way and destroys itself on
 * arrival. For the hash_队长技飞斧 skill it instead turns around at that point and flies back to its
 * group's captain before being destroyed. Contact handling is subscribed once in OnSetup, while
 * OnInitialize resets all per-flight state from bulletParam, which SkillAgentCreator fills before
 * Initialize.
 */
using Lockstep;
using UnityEngine;
using obneto.game.model;

namespace obneto.game.ls
{
    public class SkillBulletAgent : Agent
    {
        #region Member
        public SkillAgentParam bulletParam;

        ISkill skill
        {
            get { return bulletParam.iSkill; }
        }

        Vector2d _startPos;
        Vector2d _nextDstPos;
        HeroAgent _nextDst;
        HeroAgent _nextNextDst;
        /// <summary>
        /// The arrival radius equals the current per-frame speed, so it grows as the projectile
        /// accelerates.
        /// </summary>
        long _fastMinMagnitude
        {
            get { return _bulletSpeedCur; }
        }
        long _fastHideFadeMinMagnitude
        {
            get { return _bulletSpeedCur.Mul(3); }
        }
        bool _needHideFade;
        long _agentAttack;

        /// <summary>
        /// Current speed starts at 0 and gains _bulletSpeedAcc, which is _bulletSpeedMax.Div(7),
        /// each frame while it is below the max and the projectile is not returning.
        /// </summary>
        long _bulletSpeedCur;
        long _bulletSpeedMax;
        long _bulletSpeedAcc;
        bool _isBack;
        Transform _targetEffect;

        protected Vector2d _lastPos; // t-dt step
        #endregion

        protected override void OnSetup()
        {
            Body.onContactEnter += OnContactEnter;
        }

        protected override void OnInitialize()
        {
            Body.contactMask = skill.contactMask;
            SetRadius(skill.hitRange);
            _nextDst = null;
            _nextNextDst = null;
            _startPos = Body.Position;
            _nextDstPos = _startPos + bulletParam.dstPosOffset;

            _bulletSpeedMax = skill.bulletSpeed.Div(LSConst._1S_DeltaFrame);
            _bulletSpeedCur = 0;
            _bulletSpeedAcc = _bulletSpeedMax.Div(7);
            _needHideFade = true;
            // Attack is read once here, so every buff applied during the flight uses the hero's
            // attack at launch.
            _agentAttack = bulletParam.srcHeroData.curAttack;
            _isBack = false;
            // For this skill the captain becomes the second destination and the hide fade is
            // turned off.
            if (skill.idHash == LSData.hash_队长技飞斧)
            {
                _needHideFade = false;
                _nextNextDst = bulletParam.srcGroup.captain;
            }

            // The indicator is shown only when the start is on screen. It is turned to the hero's
            // facing and sized twice hitRange wide and as long as the offset.
            if (!string.IsNullOrEmpty(skill.targetEffectHongUI))
            {
                var pos = _startPos.ToVector3();
                if (Pools.InCamera3Screen(pos))
                {
                    _targetEffect = Pools.SpawnBgAnim2<Transform>(skill.targetEffectHongUIPath);
                    _targetEffect.ResetLocal();
                    _targetEffect.localPosition = _startPos.ToVector3_2d();
                    _targetEffect.localEulerAngles = bulletParam.srcHeroData.heroAgent.transform.localEulerAngles;
                    _targetEffect.SendMessage("SetDimensions",
                      new Vector2(skill.hitRange.ToFloat() * 2, bulletParam.dstPosOffset.Magnitude().ToFloat()));
                }
            }

            _lastPos = Vector2d.zero;
        }

        protected override void OnDeactivate()
        {
            if (_targetEffect)
            {
                Pools.DespawnBgAnim2(_targetEffect);
                _targetEffect = null;
            }
        }

        protected override void OnSimulate()
        {
            // A destination hero that goes inactive leaves dstPos at _lastPos, the projectile's
            // own last position, so the arrival check ends the flight at once.
            var dstPos = _lastPos;
            var dst = _nextDst;
            if (dst != null)
            {
                if (dst.IsActive)
                {
                    dstPos = dst.Body.Position;
                }
            }
            else
            {
                dstPos = _nextDstPos;
            }
            var curPos = Body.Position;
            var distance = dstPos - curPos;
            var mag = distance.FastMagnitude();
            if (mag <= _fastMinMagnitude * _fastMinMagnitude)
            {
                // On arrival, a pending second destination that is still active becomes the target
                // and stops the acceleration. Otherwise the projectile is destroyed.
                if (_nextNextDst != null && _nextNextDst.IsActive)
                {
                    _nextDst = _nextNextDst;
                    _nextNextDst = null;
                    _isBack = true;
                }
                else
                {
                    Destroy();
                }
                return;
            }

            if (!_isBack && _bulletSpeedCur < _bulletSpeedMax)
            {
                _bulletSpeedCur = _bulletSpeedCur.Add(_bulletSpeedAcc);
            }

            var dir = distance;
            dir.Normalize();
            // Moves by the speed after this frame's increase, so the first frame already moves by
            // one acceleration step.
            _lastPos = curPos + dir * _bulletSpeedCur;
            Body.Position = _lastPos;
        }

        #region Spawned
        ParticleFields _spawned;
        protected override void OnAgentSetup(Vector2d pos)
        {
            _spawned = Pools.SpawnParticleInCamera(bulletParam.bulletBundleName, pos.ToVector3(), false, Culling.Camera3);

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

        #region Contact

        /// <summary>
        /// Fires for each hero body that starts touching the projectile. A hit does not destroy the
        /// projectile, so one pass can buff several enemies. The buff level is the source hero's
        /// level, and userData carries the group, the launch attack and the vector from the
        /// projectile to the hero.
        /// </summary>
        protected void OnContactEnter(LSBody other)
        {
            if (other.Layer == (int)LayerType.Hero)
            {
                var agent = (HeroAgent)other.Agent;
                if (IsActive && agent.IsActive)
                {
                    var target = (GroupCtrl)agent.Controller;
                    if (target.IsEnemy(bulletParam.srcGroup))
                    {
                        var userData = BuffUserData.Spawn();
                        userData.groupCtrl = bulletParam.srcGroup;
                        userData.attackValue = _agentAttack;
                        userData.direction = agent.Body.Position - Body.Position;
                        agent.AddBuffs(skill, bulletParam.srcHeroData.level, userData);

                        if (!string.IsNullOrEmpty(skill.hitEffect))
                        {
                            // The hit effect spawns only when the skill names one and the hero can
                            // be seen.
                            if (agent.CanBeSeeFollowXffect())
                            {
                                HeroXffect.SpawnXffect(agent, skill.hitEffectPath, true);
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
