/*
 * Drives a thrown skill projectile through the Forward, Back and Destroy states. It flies at
 * constant speed from the captain toward the offset point, and the first enemy captain it touches
 * gets the skill's buffs. It then turns back toward a point just ahead of the start, dragging that
 * hero along each frame. Reaching either endpoint or losing the dragged hero ends in Destroy, and
 * ClearHitAgent restarts the hero's goudaoshenbian buff if this source hero applied it.
 * OnVisualize stretches the particle from the start to the current position.
 */
using Lockstep;
using UnityEngine;
using obneto.game.model;

namespace obneto.game.ls
{
    public class SkillFeigouAgent : Agent
    {
        #region Member
        public SkillAgentParam bulletParam;

        ISkill skill
        {
            get { return bulletParam.iSkill; }
        }

        long _bulletSpeedCur;
        Vector2d _startPos;
        Vector3 _startPosV3;
        Vector2d _dstPos;
        Vector2d _backPos;
        long _fastMinMagnitude
        {
            get { return _bulletSpeedCur; }
        }
        long _captainAttack;
        HeroAgent _hitAgent;
        GroupCtrl _groupCtrl;
        HeroData _heroData;

        State _state;

        #endregion

        protected override void OnSetup()
        {
            Body.onContactEnter += OnContactEnter;
        }

        protected override void OnInitialize()
        {
            Body.contactMask = skill.contactMask;
            SetRadius(skill.hitRange);
            _groupCtrl = bulletParam.srcGroup;
            _heroData = bulletParam.srcHeroData;

            _startPos = bulletParam.srcGroup.captain.Body.Position;
            _startPosV3 = _startPos.ToVector3();
            _dstPos = _startPos + bulletParam.dstPosOffset;
            var temp = bulletParam.dstPosOffset;
            temp.Normalize();
            // The return point is the normalized throw direction scaled by two thirds and added to
            // the start, so the projectile stops just short of where it began.
            _backPos = _startPos + (temp / 3) * 2;

            // Speed stays constant and also serves as the arrival radius.
            _bulletSpeedCur = skill.bulletSpeed.Div(LSConst._1S_DeltaFrame);
            // The captain's attack is captured at launch and used for the buff user data.
            _captainAttack = bulletParam.srcGroup.captain.heroData.curAttack;

            _state = State.Forward;
            _hitAgent = null;
        }

        public enum State
        {
            /// <summary>
            /// 飞行中
            /// </summary>
            Forward,
            Back,
            Destroy,
        }

        protected override void OnDeactivate()
        {
        }

        public State state { get { return _state; } }

        /// <summary>
        /// Restarts the buff only if the dragged hero is still active and its goudaoshenbian source
        /// is this projectile's hero; the buff time is then set to hitBuffParam frames. The
        /// reference is cleared in every case.
        /// </summary>
        public void ClearHitAgent()
        {
            if (_hitAgent != null && _hitAgent.IsActive && _hitAgent.heroData.buff_goudaoshenbianAgent == bulletParam.srcHeroData)
            {
                var buff = _hitAgent.GetBuff(BuffType.goudaoshenbian);
                if (buff != null)
                {
                    buff.ResetTime(skill.hitBuffParam.ToFrame());
                }
            }
            _hitAgent = null;
        }

        protected override void OnSimulate()
        {
            // Destroy is terminal here: simulation stops moving the agent.
            if (_state == State.Destroy)
            {
                return;
            }

            if (_state == State.Back)
            {
                // While returning, the hooked hero is pinned to the projectile's position every
                // frame. If that hero became inactive, the throw ends.
                if (_hitAgent != null && _hitAgent.IsActive)
                {
                    _hitAgent.Body.Position = Body.Position;
                }
                else
                {
                    ClearHitAgent();
                    _state = State.Destroy;
                    return;
                }
            }

            var curPos = Body.Position;
            var dstPos = _state == State.Forward ? _dstPos : _backPos;
            var distance = dstPos - curPos;
            // Reaching the forward point without a hit ends in Destroy, as does reaching the
            // return point.
            if (distance.FastMagnitude() <= _fastMinMagnitude * _fastMinMagnitude)
            {
                ClearHitAgent();
                _state = State.Destroy;
                return;
            }

            var dir = distance;
            dir.Normalize();
            Body.Position = curPos + dir * _bulletSpeedCur;
        }

        protected override void OnVisualize()
        {
            if (_particleFeigou)
            {
                _particleFeigou.SetPos(_startPosV3, base.transform.position);
            }
        }

        #region Spawned
        ParticleFields _spawned;
        SkillFeigouFileds _particleFeigou;
        protected override void OnAgentSetup(Vector2d pos)
        {
            // Visuals are spawned only when the start is on screen, so _spawned and
            // _particleFeigou may stay null.
            if (!Pools.InCamera3Screen(pos.ToVector3()))
            {
                return;
            }

            _spawned = Pools.SpawnParticle(bulletParam.bulletBundleName);
            _particleFeigou = _spawned.GetUserData<SkillFeigouFileds>();
        }

        protected override void OnAgentDestroy()
        {
            if (_spawned)
            {
                Pools.DespawnParticle(_spawned);
                _spawned = null;
                _particleFeigou = null;
            }
        }
        #endregion

        #region Contact

        protected void OnContactEnter(LSBody other)
        {
            // Only the forward flight can hit, and only one hero, because the state switches to
            // Back right after a hit.
            if (_state != State.Forward)
                return;

            if (other.Layer == (int)LayerType.Hero)
            {
                var target = (HeroAgent)other.Agent;
                if (IsActive && target.IsActive && _heroData.isActive)
                {
                    // Only enemy captains are caught. The buff level is the group's kingLevel
                    // rather than the hero's level.
                    if (((GroupCtrl)target.Controller).IsEnemy(bulletParam.srcGroup) && target.isCaptain)
                    {
                        _hitAgent = target;

                        var userData = BuffUserData.Spawn();
                        userData.groupCtrl = _groupCtrl;
                        userData.attackValue = _captainAttack;
                        userData.heroData = _heroData;
                        target.AddBuffs(skill, bulletParam.srcGroup.kingLevel, userData);

                        if (!string.IsNullOrEmpty(skill.hitEffect))
                        {
                            HeroXffect.SpawnXffect(target, skill.hitEffectPath, true);
                        }
                        if (!string.IsNullOrEmpty(skill.hitSound))
                        {
                            Pools.SpawnSound(skill.hitSoundAssetName, transform.position);
                        }

                        // Switching to Back here turns the projectile toward _backPos on the next
                        // step, while the thrower plays Attack1 and then queues Stand.
                        _state = State.Back;
                        var heroAgent = _heroData.heroAgent;
                        heroAgent.Play(Anim.Attack1);
                        heroAgent.PlayQueue(Anim.Stand);
                    }
                }
            }
        }
        #endregion
    }
}
