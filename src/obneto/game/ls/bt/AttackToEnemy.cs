/*
 * Behavior-tree action that runs one attack cycle of a hero against heroAgent.target. OnStart
 * compares the time since heroData.lastAttackTime with the current attack interval. It then starts
 * either in Stay, waiting out the rest of the cooldown while checking range, or directly in
 * Attack. In Attack, the hit lands once at the hit frame by one of three paths chosen from the
 * skill. These are a link beam that keeps damaging until the target changes, a delayed bomber
 * blast that ends with the attacker's forced death, or a normal bullet, area or direct hit. OnEnd
 * commits the attack time and releases effects.
 */
namespace obneto.game.ls.bt
{
    using UnityEngine;
    using BehaviorDesigner.Runtime.Tasks;
    using Lockstep;
    using obneto.game.model;

    [TaskCategory("ls")]
    public class AttackToEnemy : HeroAction
    {
        private enum State
        {
            Stay,
            Attack,
        }

        private State _state = State.Stay;
        /// <summary>
        /// Absolute frame at which the Stay cooldown ends; zero when OnStart goes straight to
        /// Attack.
        /// </summary>
        private int _stayTime;
        /// <summary>
        /// Absolute frame at which the attack finishes and the task succeeds.
        /// </summary>
        private int _attackTime;
        /// <summary>
        /// Absolute frame at which the single hit is applied.
        /// </summary>
        private int _attackHitTime;
        /// <summary>
        /// True once the hit has been applied; OnEnd then commits _newAttackTime.
        /// </summary>
        private bool _hasAttack;
        /// <summary>
        /// True once StartAttack has been called, so OnEnd knows to call EndAttack.
        /// </summary>
        private bool _initAttack;
        /// <summary>
        /// Frame on which the attack started; becomes lastAttackTime only if the hit landed.
        /// </summary>
        private int _newAttackTime;

        /// <summary>
        /// Set by DoBomberAttack; while true, OnUpdate only waits for _bomberTime.
        /// </summary>
        private bool _bomberStart = false;
        private int _bomberTime;
        private bool _linkAttackStart = false;
        /// <summary>
        /// Trigger effect shown during the bomber delay; OnEnd despawns it, whether or not the
        /// blast has happened.
        /// </summary>
        private ParticleFields _bomberChufa = null;
        private ParticleFields _linkStart = null;
        private ParticleFields _linkEnd = null;
        private ParticleFields _linkLine = null;
        /// <summary>
        /// True once the link effects are spawned, which happens only while the attacker is in
        /// camera.
        /// </summary>
        private bool _linkEffect = false;
        /// <summary>
        /// Frame on which the link beam next deals damage.
        /// </summary>
        private int _linkAttackFrameCur = 0;

        /// <summary>
        /// Set by the subclass constructors at the end of this file.
        /// </summary>
        protected AttackTrigger _trigger = AttackTrigger.Async;

        public override void OnStart()
        {
            _state = State.Stay;
            _stayTime = 0;
            _attackTime = 0;
            _attackHitTime = 0;
            _hasAttack = false;
            _initAttack = false;
            _newAttackTime = 0;

            _bomberStart = false;
            _bomberTime = 0;
            _linkAttackStart = false;
            _linkEffect = false;
            _linkAttackFrameCur = 0;

            _initAttack = false;
            int curAttackInterval = heroData.curAttackInterval;//当前攻速
            int attackInterval = LSTime.time - heroData.lastAttackTime;//攻击间隔
            // Example: interval 20 frames, last attack on frame 100, now frame 110. Only 10 frames
            // have passed, so the hero stays until frame 120.
            if (attackInterval < curAttackInterval)
            {
                _stayTime = LSTime.time + curAttackInterval - attackInterval;
                InitStay();
            }
            else
            {
                _stayTime = 0;
                InitAttack();
            }
            // Rotation while moving is turned off for the attack and restored in OnEnd.
            heroAgent.moveNeedRotation = false;

            _bomberStart = false;
            _bomberTime = 0;
            _linkAttackStart = false;
        }

        protected void InitAttack()
        {
            _state = State.Attack;
            _hasAttack = false;
            // Both times are offsets from now. If the end frame comes no later than the hit frame,
            // OnUpdate succeeds before any hit is applied.
            _attackTime = LSTime.time + heroAgent.GetAttackTime();
            _attackHitTime = LSTime.time + heroAgent.GetAttackHitTime();
            heroAgent.SetAttackState(AttackState.Attack);
            heroAgent.StartAttack();
            _initAttack = true;
            _newAttackTime = LSTime.time;
        }

        protected void InitStay()
        {
            _state = State.Stay;
            heroAgent.SetAttackState(AttackState.Wait);
        }

        public override TaskStatus OnUpdate()
        {
            // During a pending bomber blast the target is not checked; the blast fires at
            // _bomberTime even if the target is gone.
            if (_bomberStart)
            {
                if (LSTime.time >= _bomberTime)
                {
                    DoBomberBomb();
                    return TaskStatus.Success;
                }
                return TaskStatus.Running;
            }

            HeroAgent target = heroAgent.target;
            // A missing or inactive target ends the task as a success, not a failure.
            if (!target || !target.IsActive)
            {
                return TaskStatus.Success;
            }

            if (_linkAttackStart)
            {
                return UpdateLinkAttack();
            }

            if (_state == State.Attack)
            {
                if (LSTime.time >= _attackTime)
                {
                    return TaskStatus.Success;
                }

                // Permission checks apply only when the target belongs to another group
                // controller; a target in the same group skips them.
                if (!ReferenceEquals(heroAgent.groupCtrl, target.groupCtrl))
                {
                    if (!heroAgent.CanAttack() || !target.CanBeAttacked(groupCtrl) ||
                        !target.CanBeAttacked(heroAgent))
                    {
                        return TaskStatus.Failure;
                    }
                }

                // The hit is applied once per cycle, on the first update at or after the hit
                // frame.
                if (!_hasAttack && LSTime.time >= _attackHitTime)
                {
                    _hasAttack = true;
                    var iSkill = heroData.iSkill;
                    // Link skills take priority; otherwise a positive triggerTime selects the
                    // delayed bomber path.
                    if (iSkill.bulletLinkTypeEnum == BulletLinkType.Link)
                    {
                        StartLinkAttack();
                        // Called at once so the first link damage and effects happen on the hit
                        // frame. Its status is discarded here, and later frames return it through
                        // the _linkAttackStart branch.
                        UpdateLinkAttack();
                    }
                    else if (heroData.iSkill.triggerTime > 0)
                    {
                        DoBomberAttack();
                    }
                    else
                    {
                        DoNormalAttack();
                    }
                }
                heroAgent.AttackTurn(target);
            }
            else
            {
                if (!ReferenceEquals(heroAgent.groupCtrl, target.groupCtrl))
                {
                    if (!heroAgent.CanAttack() || !target.CanBeAttacked(groupCtrl) ||
                        !target.CanBeAttacked(heroAgent))
                    {
                        return TaskStatus.Failure;
                    }
                }

                // While cooling down in Stay, the hero must remain in attack range, or the task
                // fails.
                long distance;
                if (!heroAgent.IsInAttackRange(target, out distance))
                {
                    return TaskStatus.Failure;
                }

                heroAgent.AttackTurn(target);
                if (LSTime.time >= _stayTime)
                {
                    InitAttack();
                }
            }
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
            if (_initAttack)
            {
                // Pairs with the StartAttack call in InitAttack.
                heroAgent.EndAttack();
            }

            // lastAttackTime advances only when a hit was applied, so a cycle cut off before the
            // hit frame leaves the cooldown unchanged.
            if (_hasAttack)
            {
                heroData.lastAttackTime = _newAttackTime;
            }
            // The target is cleared at the end of every run, whatever the result.
            heroAgent.target = null;
            heroAgent.moveNeedRotation = true;
            heroAgent.SetAttackState(AttackState.Stay);

            if (_bomberStart && _bomberChufa)
            {
                Pools.DespawnParticle(_bomberChufa);
                _bomberChufa = null;
            }

            if (_linkAttackStart)
            {
                EndLinkAttack();
            }
        }

        protected void DoNormalAttack()
        {
            HeroAgent target = heroAgent.target;
            // Units with bullets fire one, units with a positive hitRange damage an area around
            // themselves, and all others damage the target directly.
            if (heroData.hasBullet)
            {
                BulletCreator.Create(heroAgent, target);
            }
            else if (heroData.hitRange > 0)
            {
                RangeAttack(groupCtrl, heroAgent);
            }
            else
            {
                HeroDamage damage;
                target.OnDamage(heroAgent, out damage);
                // Beida feedback is sent only to a target that survived and can show follow
                // effects.
                if (!target.isDead && target.CanBeSeeFollowXffect())
                {
                    HeroXffect.SendBeida(heroAgent, target, ref damage);
                }
            }

            ISkill iSkill = heroData.iSkill;
            // The emit effect is spawned at the attacker, turned by its z angle.
            if (!string.IsNullOrEmpty(iSkill.emitEffect))
            {
                Pools.SpawnParticleAutoInCamera(iSkill.GetEmitEffectPath(heroData.iUnitSkin), transform.position,
                    transform.localScale.x, new Vector3(0, -transform.localEulerAngles.z, 0));
            }
        }

        protected void DoBomberAttack()
        {
            _bomberStart = true;
            // triggerTime is converted to frames and added to now.
            _bomberTime = LSTime.time + heroData.iSkill.triggerTime.ToFrame();
            // Effect scale grows with the skill's hit range times the hero's effect scale.
            float scale = heroData.curEffectScale*heroData.iSkill.hitRange.ToFloat();
            _bomberChufa = Pools.SpawnParticleInCamera(heroData.iSkill.triggerEffectPath, transform.position, false,
                scale, new Vector3(0, -transform.localEulerAngles.z, 0));
        }

        protected void DoBomberBomb()
        {
            float scale = heroData.curEffectScale*heroData.iSkill.hitRange.ToFloat();
            Pools.SpawnParticleAutoInCamera(heroData.iSkill.GetFallEffectPath(heroData.iUnitSkin), transform.position,
                scale, new Vector3(0, -transform.localEulerAngles.z, 0));
            RangeAttack(groupCtrl, heroAgent);
            // After the blast, the attacker dies through its group controller.
            groupCtrl.DeadFromForce(heroAgent);
        }

        public static void RangeAttack(GroupCtrl groupCtrl, HeroAgent heroAgent)
        {
            HeroData heroData = heroAgent.heroData;
            // The search is centred on the attacker, with a radius of hit range plus the
            // attacker's own radius, filtered by validTarget. Every enemy found takes damage.
            FastList<HeroAgent> findEnemys = EnemyInRange.FindEnemys(groupCtrl, heroAgent.validTarget,
                heroAgent.Body.Position, heroData.hitRange + heroData.curRadius);
            for (int i = 0; i < findEnemys.Count; i++)
            {
                HeroAgent target = findEnemys[i];
                HeroDamage damage;
                target.OnDamage(heroAgent, out damage);
                if (!target.isDead && target.CanBeSeeFollowXffect())
                {
                    HeroXffect.SendBeida(heroAgent, target, ref damage);
                }
            }
        }

        protected void StartLinkAttack()
        {
            _linkAttackStart = true;
            _linkEffect = false;
            _linkAttackFrameCur = 0;
        }

        protected void EndLinkAttack()
        {
            // Does nothing if the attacker never entered the camera, since the effects were then
            // never spawned.
            if (_linkEffect)
            {
                Pools.DespawnParticle(_linkStart);
                Pools.DespawnParticle(_linkEnd);
                // The line is unlinked before its particle returns to the pool.
                ParticleLink particleLink = _linkLine.GetUserData<ParticleLink>();
                particleLink.Unlink();
                Pools.DespawnParticle(_linkLine);
                _linkStart = null;
                _linkEnd = null;
                _linkLine = null;
            }
        }

        protected TaskStatus UpdateLinkAttack()
        {
            HeroAgent target = heroAgent.target;
            IUnit iUnit = heroData.iUnit;

            heroAgent.AttackTurn(target);
            Vector3 heroAgentPos = transform.position;
            Vector3 targetPos = target.transform.position;
            // Effects spawn once, on the first update where the attacker is in camera; if it
            // enters the camera later, the beam appears then.
            if (!_linkEffect && Pools.InCamera11(heroAgentPos))
            {
                ISkill iSkill = heroData.iSkill;
                _linkStart = Pools.SpawnParticle(iSkill.GetCastEffectPath(heroData.iUnitSkin));
                _linkEnd = Pools.SpawnParticle(iSkill.GetHitEffectPath(heroData.iUnitSkin));
                _linkLine = Pools.SpawnParticle(iSkill.GetBulletPath(heroData.iUnitSkin));
                _linkStart.follow.Follow(heroAgent, heroAgent.pointChushou);
                _linkEnd.follow.Follow(target);
                ParticleLink particleLink = _linkLine.GetUserData<ParticleLink>();
                particleLink.Link(heroAgent.pointChushou, target.transform);
                _linkEffect = true;
            }

            // The first call damages at once because _linkAttackFrameCur starts at 0. After that
            // there is one hit per curAttackInterval frames: an interval of 15 at frame 200 gives
            // the next hit at 215.
            if (LSTime.time >= _linkAttackFrameCur)
            {
                target.OnDamage(heroAgent);
                _linkAttackFrameCur = LSTime.time + heroData.curAttackInterval;
            }

            // The beam continues only while EnemyInRange.FindEnemy still returns the same target;
            // any change ends the task with success.
            HeroAgent newTarget = EnemyInRange.FindEnemy(groupCtrl, heroAgent, 0);
            if (target != newTarget)
            {
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }
    }

    /// <summary>
    /// Same behaviour as AttackToEnemy except that _trigger is AfterStand.
    /// </summary>
    [TaskCategory("ls")]
    public class AttackToEnemyAfterStand : AttackToEnemy
    {
        public AttackToEnemyAfterStand()
        {
            _trigger = AttackTrigger.AfterStand;
        }
    }

    /// <summary>
    /// Same behaviour as AttackToEnemy except that _trigger is PrecedeMove.
    /// </summary>
    [TaskCategory("ls")]
    public class AttackToEnemyPrecedeMove : AttackToEnemy
    {
        public AttackToEnemyPrecedeMove()
        {
            _trigger = AttackTrigger.PrecedeMove;
        }
    }
}
