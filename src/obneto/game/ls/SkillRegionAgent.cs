/*
 * Runs a skill's area effect as a lockstep agent, either as a mine or as a missile depending on
 * whether skill.skillBullet is empty. OnInitialize works out the hit point (body position plus
 * offset), converts the skill's timings to frames and spawns the visuals. OnSimulate then moves a
 * state machine forward one tick at a time: Enim, then Waiting (mine) or Fall (missile), then
 * Execute, then Finish. OnContact moves a waiting mine into Fall when an enemy hero touches it,
 * and Attack applies the skill's buffs around the hit point. OnDeactivate returns every pooled
 * effect.
 */
namespace obneto.game.ls
{
    using System;
    using game.model;
    using Lockstep;
    using UnityEngine;

    /// <summary>
    /// 武将技能区域特效
    /// </summary>
    public class SkillRegionAgent : Agent
    {
        /// <summary>
        /// Enim is the emit/travel phase, Fall the delay before impact, Execute the window in which
        /// hits can repeat, Waiting an armed mine, and Finish destroys the agent on the next tick.
        /// </summary>
        enum State
        {
            Enim,
            Fall,
            Execute,
            Waiting,
            Finish,
        }
        enum Type
        {
            Dilei,
            Daodan,
        }

        public SkillAgentParam bulletParam;
        Transform _targetEffect;
        int _emitTime;
        int _emitTimeMax;
        int _fallTime;
        int _executeTime;
        Vector2d _hidePos;
        Vector3 _srcPos3d;
        Vector3 _hitPos3d;
        Vector3 _hitPos2d;
        /// <summary>
        /// Copied from the source hero at initialization, so each buff carries the attack value the
        /// source hero had when the skill started.
        /// </summary>
        long _captainAttack;
        /// <summary>
        /// Counts frames between repeated hits during Execute. When _attackTimeMax is 0, only the
        /// hit on entering Execute happens.
        /// </summary>
        int _attackTimeCur;
        int _attackTimeMax;
        ParticleFields _bulletEffect;
        ParticleFields _chufaEffect;
        /// <summary>
        /// Frames left until a forced Destroy. Mines get skill.destoryTime, so an untriggered mine
        /// still expires. Missiles get 0, which turns the countdown off.
        /// </summary>
        int _timeDestory;
        State _state;
        Type _type = Type.Dilei;

        obneto.game.model.ISkill skill { get { return bulletParam.iSkill; } }

        protected override void OnSetup()
        {
            // OnContact checks type and state itself, so it is registered for both modes.
            Body.onContact += OnContact;
        }

        protected override void OnInitialize()
        {
            Body.contactMask = skill.contactMask;
            _targetEffect = null;
            // With no ground object to show, the skill behaves as a missile.
            if (String.IsNullOrEmpty(skill.skillBullet))
            {
                _type = Type.Daodan;
            }
            else
            {
                _type = Type.Dilei;
            }
            var dstPosOffset = bulletParam.dstPosOffset;
            // This point is the centre of Attack's search, the place where summons appear and the
            // anchor for the hit effects.
            _hidePos = Body.Position + dstPosOffset;
            _srcPos3d = Body.Position.ToVector3(0.0F);
            _hitPos3d = _hidePos.ToVector3(0.0F);
            _hitPos2d = LSData.ToVector3_2d(_hidePos, 0.0F);
            _captainAttack = bulletParam.srcHeroData.curAttack;
            if (_type == Type.Dilei)
            {
                Body.SetColliderType(ColliderType.Circle);
                // triggerRange sets the mine's contact area. The damage area is hitRange, used
                // separately in Attack.
                SetRadius(skill.triggerRange);
            }
            else
            {
                Body.SetColliderType(ColliderType.None);
            }
            // The marker's scale is the diameter, 2 × hitRange. For example, hitRange 1.5 gives
            // scale 3.
            if (!String.IsNullOrEmpty(skill.targetEffectHongUI) && Pools.InCamera11(_hitPos3d))
            {
                var transform = Pools.SpawnBgAnim2<Transform>(skill.targetEffectHongUIPath);
                XLUITools.ResetLocal(transform);
                transform.localPosition = _hitPos2d;
                var skillRange = FixedMath.ToFloat(skill.hitRange);
                transform.localScale = new Vector3(skillRange * 2, skillRange * 2, 1);
                _targetEffect = transform;
            }
            _state = State.Enim;
            if (skill.bulletSpeed > 0)
            {
                // Travel time is distance divided by speed, e.g. an offset of length 6 at speed 3
                // gives 2 seconds. The tween below uses the same seconds, so the visual arrives
                // when the logic switches state.
                var time = FixedMath.Div(dstPosOffset.Magnitude(), skill.bulletSpeed);
                _emitTimeMax = time.ToFrame();
                if (Pools.InCamera3Screen(_srcPos3d))
                {
                    _bulletEffect = HeroXffect.SpawnXffect(_srcPos3d, skill.emitEffectPath, false);
                }
                // _bulletEffect stays null when the source is off screen, so the tween is only
                // started when it exists.
                if (_bulletEffect)
                {
                    var component = _bulletEffect.GetUserData<TweenPositionPro>();
                    component.Begin(FixedMath.ToFloat(time), _hitPos3d);
                }
            }
            else if (skill.emitTime > 0L)
            {
                // If neither bulletSpeed nor emitTime is positive, _emitTimeMax keeps its earlier
                // value, which OnDeactivate resets to 0.
                _emitTimeMax = skill.emitTime.ToFrame();
                if (!String.IsNullOrEmpty(skill.emitEffect))
                {
                    HeroXffect.SpawnAnimOrXffectAuto(Body.Position.ToVector3(0), skill.emitEffectPath);
                }
            }
            _attackTimeMax = skill.hitInterval.ToFrame();
            _attackTimeCur = 0;
            if (_type == Type.Dilei)
            {
                if (Pools.InCamera5Screen(_srcPos3d))
                {
                    _bulletEffect = HeroXffect.SpawnXffect(_hitPos3d, skill.skillBulletPath, false);
                }
                _timeDestory = skill.destoryTime.ToFrame();
            }
            else
            {
                _timeDestory = 0;
            }
            _emitTime = 0;
            _fallTime = 0;
            _executeTime = 0;
        }

        protected override void OnDeactivate()
        {
            _timeDestory = 0;
            _emitTime = 0;
            _emitTimeMax = 0;
            if (_targetEffect)
            {
                Pools.DespawnBgAnim2(_targetEffect);
                _targetEffect = null;
            }
            if (_bulletEffect)
            {
                Pools.DespawnParticle(_bulletEffect);
                _bulletEffect = null;
            }
            if (_chufaEffect)
            {
                Pools.DespawnParticle(_chufaEffect);
                _chufaEffect = null;
            }
        }
        protected override void OnSimulate()
        {
            // This countdown runs before and apart from the state machine. Reaching zero destroys
            // the agent in this tick.
            if (_timeDestory > 0)
            {
                _timeDestory--;
                if (_timeDestory <= 0)
                {
                    Destroy();
                    return;
                }
            }
            switch (_state)
            {
                case State.Enim:
                    // The check comes before _emitTime++, so with _emitTimeMax 0 the phase ends on
                    // the first tick.
                    if (_emitTime >= _emitTimeMax)
                    {
                        if (_type == Type.Dilei)
                        {
                            _state = State.Waiting;
                            // Hides the mine when the skill is marked isHide and the source group
                            // is not the one in control.
                            if (_bulletEffect && (!bulletParam.srcGroup.inControl && bulletParam.iSkill.isHide))
                            {
                                _bulletEffect.gameObject.SetActiveIfNot(false);
                            }
                        }
                        else
                        {
                            _state = State.Fall;
                            _fallTime = skill.fallTime.ToFrame();
                            if (!String.IsNullOrEmpty(skill.fallEffect))
                            {
                                HeroXffect.SpawnAnimOrXffectAuto(_hitPos3d, skill.fallEffectPath);
                            }
                            if (_bulletEffect)
                            {
                                _bulletEffect.gameObject.SetActiveIfNot(false);
                            }
                        }
                    }
                    _emitTime++;
                    break;
                case State.Fall:
                    // This is a post-decrement check. With _fallTime 2 the values checked are 2, 1
                    // and 0, so impact happens on the third Fall tick.
                    if (_fallTime-- <= 0)
                    {
                        _state = State.Execute;
                        _executeTime = skill.fallDuration.ToFrame();
                        Attack();
                        if (_bulletEffect)
                        {
                            _bulletEffect.gameObject.SetActiveIfNot(false);
                        }
                        if (_chufaEffect)
                        {
                            _chufaEffect.gameObject.SetActiveIfNot(false);
                        }
                    }
                    break;
                case State.Execute:
                    // Hits can still fire in the tick that switches to Finish. Destroy follows one
                    // tick later.
                    if (_executeTime-- <= 0)
                    {
                        _state = State.Finish;
                    }
                    if (_attackTimeMax != 0)
                    {
                        // Also a post-increment check. With _attackTimeMax 2 the values are 0, 1
                        // and 2, so a repeat hit lands every third tick.
                        if (_attackTimeCur++ >= _attackTimeMax)
                        {
                            Attack();
                            _attackTimeCur = 0;
                        }
                    }
                    break;
                case State.Finish:
                    Destroy();
                    break;
                case State.Waiting:
                    // Only OnContact or the destroy countdown can leave this state.
                    break;
            }
        }
        /// <summary>
        /// The summon is created first so its heroData can go into each buff. Every enemy that
        /// matches validTargetEnum within hitRange of _hidePos gets a new BuffUserData with the
        /// copied attack and the source hero's level.
        /// </summary>
        protected void Attack()
        {
            HeroAgent heroAgent = null;
            var groupCtrl = bulletParam.srcGroup;
            if (skill.summonIUnit != null)
            {
                heroAgent = HeroCreator.Create(groupCtrl, _hidePos, skill.summonIUnit, groupCtrl.kingCur.level, 4, HeroBornType.Summon);
            }
            var agentList = bt.EnemyInRange.FindEnemys(groupCtrl, skill.validTargetEnum, _hidePos, skill.hitRange);
            for (var i = 0; i < agentList.Count; i++)
            {
                var heroAgent2 = agentList[i];
                var buffData = BuffUserData.Spawn();
                buffData.groupCtrl = groupCtrl;
                buffData.attackValue = _captainAttack;
                if (heroAgent != null)
                {
                    buffData.heroData = heroAgent.heroData;
                }
                heroAgent2.AddBuffs(skill, bulletParam.srcHeroData.level, buffData);
            }
            if (!String.IsNullOrEmpty(skill.hitSound))
            {
                Pools.SpawnSound(skill.hitSoundAssetName, _hitPos3d);
            }
            if (_type == Type.Dilei && !String.IsNullOrEmpty(skill.fallEffect))
            {
                HeroXffect.SpawnAnimOrXffectAuto(_hitPos3d, skill.fallEffectPath);
            }
        }

        protected override void OnAgentSetup(Vector2d pos)
        {
        }
        protected override void OnAgentDestroy()
        {
        }
        protected void OnContact(Lockstep.LSBody other)
        {
            // Only an armed mine reacts. Once it moves to Fall, later contacts are ignored.
            if (_type == Type.Dilei && _state == State.Waiting && other.Layer == (int)LayerType.Hero)
            {
                var heroAgent = (HeroAgent)other.Agent;
                if (IsActive && heroAgent.IsActive)
                {
                    var controller = (GroupCtrl)heroAgent.Controller;
                    if (controller.IsEnemy(bulletParam.srcGroup))
                    {
                        if (!String.IsNullOrEmpty(skill.triggerEffect) && Pools.InCamera3Screen(_hitPos3d))
                        {
                            _chufaEffect = HeroXffect.SpawnXffect(_hitPos3d, skill.triggerEffectPath, false);
                        }
                        if (!String.IsNullOrEmpty(skill.triggerSound))
                        {
                            Pools.SpawnSound(skill.triggerSoundAssetName, _hitPos3d);
                        }
                        _state = State.Fall;
                        // A triggered mine waits triggerTime frames before its first Attack.
                        _fallTime = skill.triggerTime.ToFrame();
                    }
                }
            }
        }
    }
}
