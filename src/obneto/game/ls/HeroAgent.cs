/*
 * Runs one battle unit in a frame-stepped simulation by wrapping a HeroData record, which
 * OnSetParam creates and OnResetParam drops, and keeping most per-unit state in properties that
 * read and write that record. Animation, alpha, tips and the health bar are passed on to HeroBody.
 * OnSetup wires contact and movement callbacks, OnInitialize resets state, spawns a pooled
 * BuffSystem and picks the born state, and OnDeactivate returns pooled objects and clears flags.
 * Each OnSimulate step runs buffs, recovery, decaying attack bonuses, rotation, formation moves,
 * size decay and extra skills. Buff events adjust speed, alpha, radius and particles, damage flows
 * through OnDamage into HeroData and group statistics, and eating HunAgents grows the group
 * through AddBing.
 */
using System.Collections.Generic;
using UnityEngine;
using Lockstep;
using obneto.game.model;
using msgmodel;

namespace obneto.game.ls
{
    public class HeroAgent : Agent
    {
        /// <summary>
        /// Behavior tree component found on the same GameObject in OnSetup. OnInitialize enables it
        /// and OnDeactivate disables it. Both calls are guarded by Unity's bool conversion, so a
        /// unit without the component is accepted.
        /// </summary>
        private BehaviorDesigner.Runtime.BehaviorTree _btTree;
        public HeroData heroData;
        public HeroBody heroBody;
        /// <summary>
        /// Partial alpha. The unit's own side sees it at this value while buff_yinshen or
        /// buff_yinbi_noattack holds, and an enemy sees it at this value while it hides in a
        /// shucong but is attacking or can be seen there.
        /// </summary>
        public const float yinshenAlpha = 0.5f;
        /// <summary>
        /// Fixed-point fraction. With UNIT_VALUE at 65536, as the comment in OnBuffChange states,
        /// this is (long)(0.2 * 65536) = 13107, so UpdateCanxue's threshold FixedMath.Mul(13107,
        /// hpMax) comes to roughly one fifth of hpMax.
        /// </summary>
        private const long canxuePercent = (long) (0.2 * LSConstValue.UNIT_VALUE);
        public HeroParam heroParam;
        /// <summary>
        /// Listeners run with this agent each time UpdateBloodSlider refreshes the health bar, so
        /// they fire after damage, healing, recovery and size changes.
        /// </summary>
        public ActionList<HeroAgent> onBloodChange = new ActionList<HeroAgent>();
        /// <summary>
        /// Cached delegate for UpdatePriorty. It is created once, so every activation adds the same
        /// instance to the Move start and stop lists.
        /// </summary>
        private System.Action _UpdatePriorty;
        private Move _move;
        /// <summary>
        /// Cached delegate for OnBuffChange. It is created on first use and added to each newly
        /// spawned BuffSystem's onBuffChange list.
        /// </summary>
        private System.Action<Buff, bool> _OnBuffChange;

        /// <summary>
        /// Only Normal lets a unit attack, be attacked or take damage. InitializeBornState chooses
        /// Born or Normal, and Zuandi() sets Zuandi.
        /// </summary>
        public enum BornState
        {
            Born,
            Normal,
            Zuandi,
            Dead,
        }

        /// <summary>
        /// Only StartMove makes SimulateMoveFormation issue a formal move every frame.
        /// StartFormalMove and None leave it idle.
        /// </summary>
        public enum MoveFormationType
        {
            None,
            StartMove,
            StartFormalMove,
        }

        /// <summary>
        /// FormationRot makes SimulateRotation turn the unit toward the captain's rotation each
        /// frame. None turns nothing.
        /// </summary>
        public enum RotType
        {
            None,
            FormationRot,
        }

        public HeroAgent()
        {
        }

        /// <summary>
        /// Subclasses return false to skip subscribing OnContactEnter in OnSetup, which means the
        /// unit never eats HunAgents or picks up props by contact.
        /// </summary>
        public virtual bool needContact
        {
            get { return true; }
        }

        /// <summary>
        /// One-time wiring: the visual side gets its agent, then the behavior tree and contact
        /// handler are attached, and then the Move ability's start and stop events are tied to
        /// priority updates.
        /// </summary>
        protected override void OnSetup()
        {
            heroBody.OnSetup(this);
            _btTree = gameObject.GetComponent<BehaviorDesigner.Runtime.BehaviorTree>();
            if (needContact)
            {
                Body.onContactEnter += OnContactEnter;
            }

            // When a Move ability exists, every movement start and stop recalculates the body
            // priority, so a captain keeps priority 50 through motion changes.
            _move = GetAbility<Move>();
            if (_move)
            {
                if (_UpdatePriorty == null)
                {
                    _UpdatePriorty = UpdatePriorty;
                }

                _move.onStartMove.Add(_UpdatePriorty);
                _move.onStopMove.Add(_UpdatePriorty);
            }
        }

        /// <summary>
        /// Builds a fresh HeroData from heroParam and links it back to this agent. Nearly every
        /// property below reads heroData, so this must run before OnInitialize or any simulation.
        /// </summary>
        protected override void OnSetParam()
        {
            heroData = new HeroData(heroParam);
            heroData.heroAgent = this;
        }

        /// <summary>
        /// Breaks the link in both directions. After this, every property that reads heroData
        /// without a null check throws; only isAttacking guards against null.
        /// </summary>
        protected override void OnResetParam()
        {
            heroData.heroAgent = null;
            heroData = null;
        }

        public Move move
        {
            get { return _move; }
        }

        /// <summary>
        /// The pooled BuffSystem is stored on heroData instead of the agent. It is assigned in
        /// OnInitialize and set to null in OnDeactivate.
        /// </summary>
        private BuffSystem _buffSystem
        {
            get { return heroData.buffSystem; }
            set { heroData.buffSystem = value; }
        }

        /// <summary>
        /// Reads heroParam instead of heroData, so it is valid even before OnSetParam builds the
        /// data record.
        /// </summary>
        [Lockstep]
        public int formationIndex
        {
            get { return heroParam.formationIndex; }
        }

        /// <summary>
        /// Subclasses returning false get no BuffSystem. AddBuffs and RemoveBuff then do nothing,
        /// GetBuff returns null, and OnSimulate skips buff simulation.
        /// </summary>
        public virtual bool hasBuffSystem
        {
            get { return true; }
        }

        /// <summary>
        /// Chooses the captain's death effect for captains and the common one for other units.
        /// </summary>
        public virtual AssetName deadPrefabPath
        {
            get { return isCaptain ? BattleLSScene.xft_dead_captain : BattleLSScene.xft_dead; }
        }

        public bool isSummon
        {
            get { return heroParam.bornType == HeroBornType.Summon; }
        }

        public int level
        {
            get { return heroParam.level; }
        }

        /// <summary>
        /// Prepares a pooled unit for a new activation. Collider and body settings come first, then
        /// speed and priority, then the born animation and buff system, and last the reset of
        /// input, movement, attack and formation state left over from an earlier life.
        /// </summary>
        protected override void OnInitialize()
        {
            Body.contactId = iUnit.contactId;
            heroBody.OnInitialize();
            if (_btTree)
            {
                _btTree.EnableBehavior();
            }

            // Air units ignore layer 0 and fly. Other units set both values back explicitly,
            // because a pooled agent may still hold the previous unit's settings.
            if (iUnit.amTypeEnum == AmType.Air)
            {
                Body.ignoreLayer0 = true;
                if (move)
                {
                    move.isFly = true;
                }
            }
            else
            {
                Body.ignoreLayer0 = false;
                if (move)
                {
                    move.isFly = false;
                }
            }

            // The collider radius comes from heroData.curRadius, the size that the current
            // biggerCount produces.
            long radius = heroData.curRadius;
            SetRadius(radius);
            // Zeroing the base speed first means SetSpeedAveraging writes it fresh and then pushes
            // the product of all multipliers into move.Speed.
            _speedAveraging = 0;
            SetSpeedAveraging(heroData.curSpeed);
            // Priority starts at 0, and UpdatePriorty then raises it to 50 for a captain. It reads
            // cannotUpdatePriorty as heroData holds it at this point, before that flag is cleared
            // a few lines below.
            Body.Priority = 0;
            UpdatePriorty();
            Body.hasColliderId = true;
            moveNeedRotation = true;
            InitializeBornState();

            // Spawns a pooled BuffSystem bound to this unit's iUnit and subscribes OnBuffChange.
            // OnDeactivate despawns it, so each activation gets its own instance.
            if (hasBuffSystem)
            {
                _buffSystem = Pools.pools.buffSystems.Spawn();
                _buffSystem.Init(iUnit);
                if (_OnBuffChange == null)
                {
                    _OnBuffChange = OnBuffChange;
                }

                _buffSystem.onBuffChange.Add(_OnBuffChange);
            }

            // Formation speed returns to the neutral multiplier 1.0. isMovingFormation and the
            // formation and rotation types are cleared, so a recycled unit does not resume
            // formation movement.
            _formationSpeed = LSConstValue.UNIT_VALUE;
            isMovingFormation = false;
            cannotUpdatePriorty = false;
            breakBehaviorTreeOnce = false;
            _clickPos = Vector2d.zero;
            touchClick = false;
            touchDragPoint = Vector2d.zero;
            touchDrag = false;
            _moveState = MoveState.Stay;
            _attackState = AttackState.Stay;
            attackRot = Vector2d.zero;
            _moveFormationType = MoveFormationType.None;
            _rotType = RotType.None;
            // Refreshes the group duration-buff display and, for captains only, subscribes to the
            // group's change event.
            GroupBuffChixuInitialize();
            // -1 marks "no size-decay countdown pending". UpdateSimulateSubBiggerCountTime uses it
            // to decide whether to start a new countdown or shorten the one already running.
            _subBiggerCountTime = -1;
            _eatCount = 0;
            InitializeOtherSkill();

            // Sets the body as a trigger or a solid collider from iUnit. Both branches are written
            // out so that pooled reuse cannot keep a stale setting.
            if (iUnit.isTrigger)
            {
                Body.SetTriger(true);
            }
            else
            {
                Body.SetTriger(false);
            }
        }

        /// <summary>
        /// Reverses OnInitialize. The captain's group-buff subscription is removed first, then the
        /// pooled BuffSystem is returned, the behavior tree stopped, and input, target, particles,
        /// pending skill and extra-skill state cleared.
        /// </summary>
        protected override void OnDeactivate()
        {
            GroupBuffChixuDeactivate();

            // Despawning and then setting the field to null makes later AddBuffs and OnSimulate
            // calls skip buff work until the next OnInitialize.
            if (_buffSystem != null)
            {
                Pools.pools.buffSystems.Despawn(_buffSystem);
                _buffSystem = null;
            }

            if (_btTree)
            {
                _btTree.DisableBehavior();
            }

            _clickPos = Vector2d.zero;
            touchClick = false;
            touchDrag = false;
            touchDragPoint = Vector2d.zero;
            _moveState = MoveState.Stay;
            _attackState = AttackState.Stay;
            // Clearing the target drops the reference to another agent, so a recycled unit does
            // not start with its previous target.
            target = null;
            moveNeedRotation = true;
            breakBehaviorTreeOnce = false;
            // Dropping this reference stops UpdateAlpha from writing alpha to the effect. The
            // effect object itself is not released here.
            _xftBianguowang = null;
            // Resets the damage nesting counter, so the next activation's first OnDamage call
            // counts as the outermost one.
            _inDamgeDepth = 0;
            ClearNeedPlaySkill();
            ClearBuffParticles();
            _chixujiagongSubFrame = 0;
            heroBody.OnDeactivate();
            attackRot = Vector2d.zero;
            _moveFormationType = MoveFormationType.None;
            _rotType = RotType.None;
            DeactivateOtherSkill();
        }

        /// <summary>
        /// Layer 13 bodies are cast to HunAgent and layer 15 bodies to PropAgent, so only those
        /// agent types may sit on those layers. A HunAgent is eaten only when both agents and the
        /// group are active and LSBattleManager.RemoveHun returns true; only then is it destroyed.
        /// </summary>
        protected virtual void OnContactEnter(LSBody other)
        {
            if (other.Layer == 13)
            {
                var hun = ((HunAgent) other.Agent);
                if (IsActive && hun.IsActive && groupCtrl.isActive &&
                    LSBattleManager.instance.RemoveHun(hun))
                {
                    // Grows the group by the HunAgent's biggerCount plus one at the HunAgent's
                    // position, with the eat sound played.
                    OnEatHun(hun.biggerCount, hun.Body.Position);
                    hun.Destroy();
                }
            }
            else if (other.Layer == 15)
            {
                // The prop applies its own buff to this hero. No activity check is made here,
                // unlike the HunAgent branch.
                var prop = (PropAgent) other.Agent;
                prop.AddBuff(this);
            }
        }

        /// <summary>
        /// Per-frame order: buffs simulate first, so any buff added or removed this frame has
        /// already changed speed and flags before recovery, bonus decay, rotation, formation
        /// movement, size decay and extra skills run.
        /// </summary>
        protected override void OnSimulate()
        {
            if (_buffSystem != null)
            {
                _buffSystem.Simulate();
            }

            Recovery();
            SimalateChixujiagong();
            SimulateRotation();
            SimulateMoveFormation();
            SimulateSubBiggerCount();
            SimulateOtherSkill();
        }

        /// <summary>
        /// Produces text such as "Name(GroupName,12)": the GameObject name, the group name, and the
        /// iUnit id in parentheses.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}({1},{2})", name, groupCtrl.name, heroData.iUnit.id);
        }

        /// <summary>
        /// One-shot flag stored on heroData. BreakBehaviorTree sets it, and OnInitialize and
        /// OnDeactivate clear it.
        /// </summary>
        [Lockstep]
        public bool breakBehaviorTreeOnce
        {
            get { return heroData.breakBehaviorTreeOnce; }
            set { heroData.breakBehaviorTreeOnce = value; }
        }

        public void BreakBehaviorTree()
        {
            breakBehaviorTreeOnce = true;
        }

        /// <summary>
        /// While true, UpdatePriorty returns at once, so the body keeps whatever priority was set
        /// last.
        /// </summary>
        [Lockstep]
        public bool cannotUpdatePriorty
        {
            get { return heroData.cannotUpdatePriorty; }
            set { heroData.cannotUpdatePriorty = value; }
        }

        /// <summary>
        /// Captains get body priority 50 and everyone else 0. The method runs on each movement
        /// start and stop and once during OnInitialize, and does nothing while cannotUpdatePriorty
        /// is set.
        /// </summary>
        public void UpdatePriorty()
        {
            if (cannotUpdatePriorty)
            {
                return;
            }

            if (isCaptain)
            {
                Body.Priority = 50;
            }
            else
            {
                Body.Priority = 0;
            }
        }

        public float alphaAnim
        {
            get { return heroBody.alphaAnim; }
        }

        public float alphaFinal
        {
            get { return heroBody.alphaFinal; }
        }

        /// <summary>
        /// Returns false when no group is under control. Otherwise it returns true if the
        /// controlled group is not an enemy, or if this hero is inside a shucong (id not
        /// INT_VALUE_INVAILD) that the controlled group can see.
        /// </summary>
        public bool CanSeeByGroupCtrlInCtrlInShucong()
        {
            var groupInCtrl = LSBattleManager.instance.groupCtrlInCtrl;
            if (groupInCtrl != null)
            {
                if (!groupInCtrl.IsEnemy(groupCtrl) ||
                    (shucongId != ConstValue.INT_VALUE_INVAILD &&
                     groupInCtrl.CanSeeShucong(shucongId)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the hero's alpha as seen by the controlled group. Example: an enemy with buff_yinbi
        /// in shucong 3 that is not attacking, viewed by a group that cannot see shucong 3, gets
        /// alpha 0 and its tip hidden. Once it starts attacking it shows at yinshenAlpha.
        /// </summary>
        public void UpdateAlpha()
        {
            float value;
            var groupInCtrl = LSBattleManager.instance.groupCtrlInCtrl;
            // The hero's own or a friendly group still sees it, only faded while buff_yinshen or
            // buff_yinbi_noattack holds, and its tip stays visible.
            if (groupCtrl.inControl || (groupInCtrl != null && !groupInCtrl.IsEnemy(groupCtrl)))
            {
                value = buff_yinshen || buff_yinbi_noattack ? yinshenAlpha : 1;
                SetTipVisible(true);
            }
            else if (buff_yinshen)
            {
                value = 0;
                SetTipVisible(false);
            }
            else if (buff_yinbi && shucongId != ConstValue.INT_VALUE_INVAILD)
            {
                if (isAttacking || CanSeeByGroupCtrlInCtrlInShucong())
                {
                    value = yinshenAlpha;
                    SetTipVisible(true);
                }
                else
                {
                    value = 0;
                    SetTipVisible(false);
                }
            }
            else
            {
                value = 1;
                SetTipVisible(true);
            }

            // The chosen alpha goes to the body, with 0.15f as the second argument, to every
            // persistent buff particle, and to the attached effect if one exists, so they all fade
            // together.
            heroBody.SetAlpha(value, 0.15f);
            UpdateBuffParticlesAlpha(value);

            if (_xftBianguowang)
            {
                _xftBianguowang.alpha = value;
            }
        }

        /// <summary>
        /// Null-safe on both sides: it reads false and ignores writes when heroData is missing,
        /// which happens after OnResetParam.
        /// </summary>
        [Lockstep]
        public bool isAttacking
        {
            get
            {
                if (heroData != null)
                {
                    return heroData.isAttacking;
                }

                return false;
            }
            protected set
            {
                if (heroData != null)
                {
                    heroData.isAttacking = value;
                }
            }
        }

        /// <summary>
        /// Alpha is refreshed because buff_yinbi_noattack, and through it visibility inside a
        /// shucong, depends on isAttacking.
        /// </summary>
        public void StartAttack()
        {
            isAttacking = true;
            UpdateAlpha();
        }

        public void EndAttack()
        {
            isAttacking = false;
            UpdateAlpha();
        }

        /// <summary>
        /// Buffs are dropped for dead units and for units without a BuffSystem. Otherwise the
        /// BuffSystem adds them, and that later calls OnBuffChange.
        /// </summary>
        public void AddBuffs(IBuffParams buffParams, int level, BuffUserData userData = null)
        {
            if (isDead)
            {
                return;
            }

            if (_buffSystem != null)
            {
                _buffSystem.Add(buffParams, level, userData);
            }
        }

        /// <summary>
        /// Does nothing when no BuffSystem exists, for example for subclasses with hasBuffSystem
        /// false or after OnDeactivate.
        /// </summary>
        public void RemoveBuff(BuffType type)
        {
            if (_buffSystem != null)
            {
                _buffSystem.Remove(type);
            }
        }

        public Buff GetBuff(BuffType type)
        {
            if (_buffSystem != null)
            {
                return _buffSystem.GetBuff(type);
            }

            return null;
        }

        /// <summary>
        /// A fixed-point factor used in UpdateSpeed. OnBuffChange subtracts buff.value on add and
        /// adds it back on removal. Starting from 65536 (1.0), a buff with value 16384 gives 49152,
        /// a 0.75 factor, until removed.
        /// </summary>
        [Lockstep]
        public long buff_huansu
        {
            get { return heroData.buff_huansu; }
            protected set { heroData.buff_huansu = value; }
        }

        /// <summary>
        /// True only while a source agent is recorded and that source is still active, so the
        /// effect ends by itself when the source stops being active.
        /// </summary>
        [Lockstep]
        public bool buff_chaofeng
        {
            get { return heroData.buff_chaofengAgent != null && heroData.buff_chaofengAgent.isActive; }
        }

        [Lockstep]
        public long buff_huifutisheng
        {
            get { return heroData.buff_huifutisheng; }
            protected set { heroData.buff_huifutisheng = value; }
        }

        /// <summary>
        /// Requires buff_yinbi, no attack in progress, and a valid shucong id. CanBeAttacked,
        /// UpdateAlpha and CanBeSeeHealXffect all build on it.
        /// </summary>
        [Lockstep]
        public bool buff_yinbi_noattack
        {
            get { return buff_yinbi && !isAttacking && shucongId != ConstValue.INT_VALUE_INVAILD; }
        }

        [Lockstep]
        public bool buff_yinbi
        {
            get { return heroData.buff_yinbi; }
            protected set { heroData.buff_yinbi = value; }
        }

        /// <summary>
        /// Combines the hero's own buff with the group-wide one set by OnGroupBuffChange. Either
        /// alone hides the unit and blocks attacks on it.
        /// </summary>
        [Lockstep]
        public bool buff_yinshen
        {
            get { return (heroData.buff_yinshen || heroData.buff_group_yinshen); }
        }

        [Lockstep]
        public long buff_fengkou
        {
            get { return heroData.buff_fengkou; }
            set { heroData.buff_fengkou = value; }
        }

        [Lockstep]
        public bool buff_yaundidazhuan
        {
            get { return heroData.buff_yaundidazhuan; }
            set { heroData.buff_yaundidazhuan = value; }
        }

        [Lockstep]
        public long buff_tixingbianda
        {
            get { return heroData.buff_tixingbianda; }
            set { heroData.buff_tixingbianda = value; }
        }

        [Lockstep]
        public long buff_attackSpeedUp
        {
            get { return heroData.buff_attackSpeedUp; }
            set { heroData.buff_attackSpeedUp = value; }
        }

        [Lockstep]
        public long buff_attackAdd
        {
            get { return heroData.buff_attackAdd; }
            set { heroData.buff_attackAdd = value; }
        }
        
        [Lockstep]
        public bool buff_yidongxianzhi
        {
            get { return heroData.buff_yidongxianzhi; }
            set { heroData.buff_yidongxianzhi = value; }
        }

        [Lockstep]
        public bool buff_xuanyun
        {
            get { return heroData.buff_xuanyun; }
        }

        /// <summary>
        /// True while any source agent is recorded. Unlike buff_chaofeng, it does not check whether
        /// that source is still active.
        /// </summary>
        [Lockstep]
        public bool buff_goudaoshenbian
        {
             get { return heroData.buff_goudaoshenbianAgent != null; }
        }

        /// <summary>
        /// Called by the BuffSystem with add true on application and false on removal. Each case
        /// updates heroData, then recalculates derived values such as speed or alpha and spawns or
        /// despawns visuals. Buff types without a case are ignored here.
        /// </summary>
        public void OnBuffChange(Buff buff, bool add)
        {
            switch (buff.type)
            {
                case BuffType.huansu:
                {
                    if (add)
                    {
                        // FixedMath arithmetic keeps the factor deterministic across clients.
                        // Removal adds back exactly what the add took away.
                        buff_huansu = FixedMath.Sub(buff_huansu, buff.value);
                    }
                    else
                    {
                        buff_huansu = FixedMath.Add(buff_huansu, buff.value);
                    }

                    UpdateSpeed();
                }
                    ChangeBuffEffect(buff, add);
                    break;
                // Healing happens once, as a percentage, at application. Removal only clears the
                // effect.
                case BuffType.huifu:
                {
                    if (add)
                    {
                        OnHealPercent(buff.value);
                    }
                }
                    ChangeBuffEffect(buff, add);
                    break;
                case BuffType.chaofeng:
                {
                    if (add)
                    {
                        // Records the source hero and halves movement through buff_chaofengJiansu.
                        // CanMove also turns false while the source stays active.
                        var agent = buff.userData.heroData;
                        heroData.buff_chaofengAgent = agent;
                        heroData.buff_chaofengJiansu = 32768; // 0.5  =  32768
                    }
                    else
                    {
                        heroData.buff_chaofengAgent = null;
                        heroData.buff_chaofengJiansu = LSConstValue.UNIT_VALUE; // 1  =  65536
                    }

                    UpdateSpeed();
                    ChangeBuffEffect(buff, add);
                    // The controlled captain triggers ShowBeikong when this buff is added.
                    // yuandidazhuan, yidongxianzhi, xuanyun and goudaoshenbian do the same.
                    if (add && groupCtrl.inControl && isCaptain)
                    {
                        LSBattleManager.instance.uiZhandou.ShowBeikong();
                    }
                }
                    break;

                // The value is replaced, not summed, so the latest application wins, and any
                // removal sets it to 0.
                case BuffType.huifutisheng:
                {
                    if (add)
                    {
                        buff_huifutisheng = buff.value;
                    }
                    else
                    {
                        buff_huifutisheng = 0;
                    }
                }
                    ChangeBuffEffect(buff, add);
                    break;
                // Alpha is recalculated only when the flag actually changes, which skips work for
                // repeated adds.
                case BuffType.yinbi:
                {
                    if (buff_yinbi != add)
                    {
                        buff_yinbi = add;
                        UpdateAlpha();
                    }
                }
                    break;
                // A speed-up sets the factor to 1.0 + value and a slow-down to 1.0 - value2;
                // removal restores exactly 1.0. Example: value 13107 gives 65536 + 13107 = 78643,
                // about 1.2.
                case BuffType.fengkoujiajiansu:
                {
                    if (add)
                    {
                        bool jiasu = buff.userData.fengkoujiajiansu;
                        if (jiasu)
                        {
                            buff_fengkou = LSConstValue.UNIT_VALUE + buff.value;
                        }
                        else
                        {
                            buff_fengkou = LSConstValue.UNIT_VALUE - buff.value2;
                        }
                    }
                    else
                    {
                        buff_fengkou = LSConstValue.UNIT_VALUE;
                    }

                    UpdateSpeed();
                    ChangeBuffEffect(buff, add);
                }
                    break;
                case BuffType.yinshen:
                {
                    heroData.buff_yinshen = add;
                    UpdateAlpha();
                }
                    break;
                // While the group has buff_wudi, this buff is forced off and never shows the
                // captain notice.
                case BuffType.yuandidazhuan:
                {
                    if (groupCtrl.buff_wudi)
                    {
                        buff_yaundidazhuan = false;
                    }
                    else
                    {
                        buff_yaundidazhuan = add;
                        if (add && groupCtrl.inControl && isCaptain)
                        {
                            LSBattleManager.instance.uiZhandou.ShowBeikong();
                        }
                    }
                }
                    break;
                // One-off damage of value + value2 × attackValue in fixed point. Example: value
                // 10, value2 0.5 and attackValue 40 give 10 + 20 = 30. It is credited to the
                // source group when one is set, otherwise to attackName, and no attacker HeroAgent
                // is passed to OnDamage.
                case BuffType.zaochengshanghai:
                {
                    if (add)
                    {
                        var userData = buff.userData;
                        HeroDamage damage;
                        if (userData.groupCtrl != null)
                        {
                            HeroDamage.Create(out damage, userData.groupCtrl, 
                                buff.value + FixedMath.Mul(buff.value2, userData.attackValue));
                        }
                        else
                        {
                            HeroDamage.Create(out damage, userData.attackName,
                                buff.value + FixedMath.Mul(buff.value2, userData.attackValue));
                        }
                    
                        OnDamage(ref damage);
                    }
                }
                    break;
                // Damage as a fraction of this hero's hpMax. Example: value 0.1 with hpMax 500
                // deals 50.
                case BuffType.zaochengshanghaiPercent:
                {
                    if (add)
                    {
                        var userData = buff.userData;
                        HeroDamage damage;
                        if (userData.groupCtrl != null)
                        {
                            HeroDamage.Create(out damage, userData.groupCtrl, FixedMath.Mul(buff.value, heroData.hpMax));
                        }
                        else
                        {
                            HeroDamage.Create(out damage, userData.attackName, FixedMath.Mul(buff.value, heroData.hpMax));
                        }
                    
                        OnDamage(ref damage);
                    }
                }
                    break;
                case BuffType.yidongxianzhi:
                {
                    buff_yidongxianzhi = add;
                    if (add && groupCtrl.inControl && isCaptain)
                    {
                        LSBattleManager.instance.uiZhandou.ShowBeikong();
                    }
                }
                    break;
                // Each application adds the source hero's curAttack × value to a bonus total, up
                // to skillYinyouzheChixujiagongCount stacks; extra stacks are ignored. Removal is
                // not handled here, because SimalateChixujiagong decays the stacks over time.
                case BuffType.chixujiagong:
                {
                    var hero = buff.userData.heroData;
                    if (add && heroData.buff_chixujiagongCount < LSData.skillYinyouzheChixujiagongCount)
                    {
                        heroData.buff_chixujiagongCount++;
                        heroData.buff_chixujiagong += FixedMath.Mul(hero.curAttack, buff.value);
                        ChangeBuffEffect(buff, add);
                        UpdateChixujiagongTip();
                    }
                }
                    break;
                // Shares the stack counter with chixujiagong but adds buff.value directly to a
                // percentage total.
                case BuffType.chixujiagongPercent:
                {
                    var hero = buff.userData.heroData;
                    if (add && heroData.buff_chixujiagongCount < LSData.skillYinyouzheChixujiagongCount)
                    {
                        heroData.buff_chixujiagongCount++;
                        heroData.buff_chixujiagongPercent += buff.value;
                        ChangeBuffEffect(buff, add);
                        UpdateChixujiagongTip();
                    }
                }
                    break;
                // Locks the bonus to one source hero. Switching to a different source resets the
                // total to 0 first, and each application adds this hero's own curAttack × value.
                case BuffType.chixujiagongsuodingmubiao:
                {
                    var hero = buff.userData.heroData;
                    if (add)
                    {
                        if (hero != heroData.buff_chixujiagongLock)
                        {
                            heroData.buff_chixujiagongLockValue = 0;
                            heroData.buff_chixujiagongLock = hero;
                        }

                        heroData.buff_chixujiagongLockValue += FixedMath.Mul(heroData.curAttack, buff.value);
                    }
                    else
                    {
                        heroData.buff_chixujiagongLockValue = 0;
                        heroData.buff_chixujiagongLock = null;
                    }
                }
                    break;
                case BuffType.xuanyun:
                {
                    heroData.buff_xuanyun = add;
                    if (add && groupCtrl.inControl && isCaptain)
                    {
                        LSBattleManager.instance.uiZhandou.ShowBeikong();
                    }

                    ChangeBuffEffect(buff, add);
                }
                    break;
                // While active, the source agent is recorded and the body ignores layer 0. Removal
                // clears both.
                case BuffType.goudaoshenbian:
                {
                    if (add)
                    {
                        var userData = buff.userData;
                        heroData.buff_goudaoshenbianAgent = userData.heroData;
                        Body.ignoreLayer0 = true;
                    }
                    else
                    {
                        heroData.buff_goudaoshenbianAgent = null;
                        Body.ignoreLayer0 = false;
                    }
                    
                    if (add && groupCtrl.inControl && isCaptain)
                    {
                        LSBattleManager.instance.uiZhandou.ShowBeikong();
                    }
                }
                    break;
                // Stores the push direction as a rotation before normalizing, then sets a
                // per-frame velocity of two units per second. Example: with _1S_DeltaFrame at 20
                // that is 0.1 units a frame along the unit direction.
                case BuffType.jitui:
                {
                    if (add)
                    {
                        heroData.buffJitui = true;
                        var direction = buff.userData.direction;
                        heroData.buffJituiRot = direction.ToRotation();
                        direction.Normalize();
                        heroData.buffJituiSpeed = direction * 2 / LSConst._1S_DeltaFrame;
                    }
                    else
                    {
                        heroData.buffJitui = false;
                        heroData.buffJituiRot = Vector2d.zero;
                        heroData.buffJituiSpeed = Vector2d.zero;
                    }
                }
                    break;
            }
        }
        
        /// <summary>
        /// On add, a buff with triggerEffect spawns a one-shot effect, only when CanBeSeeHealXffect
        /// allows. Any other buff gets one persistent particle keyed by the buff instance, with
        /// fengkoujiajiansu falling back to the speed-up or slow-down asset. On removal, the keyed
        /// particle is despawned. One-shot effects are not tracked and need no cleanup.
        /// </summary>
        private void ChangeBuffEffect(Buff buff, bool add)
        {
            var iBuff = buff.iBuff;
            if (add)
            {
                if (!iBuff.triggerEffect.IsNullOrEmpty())
                {
                    if (CanBeSeeHealXffect())
                    {
                        HeroXffect.SpawnBuff(iBuff.triggerEffectPath, this, true, iBuff.isRot, iBuff.effectPointEnum);
                    }
                }
                else if (!_buffParticles.ContainsKey(buff))
                {
                    AssetName assetName = null;
                    if (!iBuff.effect.IsNullOrEmpty())
                    {
                        assetName = iBuff.effectPath;
                    }
                    else if (buff.type == BuffType.fengkoujiajiansu)
                    {
                        bool jiasu = buff.userData.fengkoujiajiansu;
                        if (jiasu)
                        {
                            assetName = BattleLSScene.buff_jiasu;
                        }
                        else
                        {
                            assetName = BattleLSScene.buff_jiansu;
                        }
                    }

                    if (assetName != null)
                    {
                        var particle =
                            HeroXffect.SpawnBuff(assetName, this, false, iBuff.isRot, iBuff.effectPointEnum);
                        if (particle)
                        {
                            _buffParticles[buff] = particle;
                            // New particles start at the body's current alpha, so they match a
                            // hero that is already faded.
                            particle.alpha = alphaFinal;
                        }
                    }
                }
            }
            else
            {
                ParticleFields particle;
                if (_buffParticles.TryGetValue(buff, out particle))
                {
                    HeroXffect.Despawn(particle);
                    _buffParticles.Remove(buff);
                }
            }
        }

        /// <summary>
        /// Persistent buff particles keyed by Buff instance. ChangeBuffEffect adds and removes
        /// entries, UpdateBuffParticlesAlpha fades them, and ClearBuffParticles empties the map on
        /// deactivation.
        /// </summary>
        private readonly Dictionary<Buff, ParticleFields> _buffParticles =
            new Dictionary<Buff, ParticleFields>();

        /// <summary>
        /// Despawns every tracked particle and then clears the map. Removing inside the loop would
        /// break the enumerator.
        /// </summary>
        private void ClearBuffParticles()
        {
            if (_buffParticles.Count == 0)
            {
                return;
            }

            var enumerator = _buffParticles.GetEnumerator();
            while (enumerator.MoveNext())
            {
                ParticleFields particle = enumerator.Current.Value;
                HeroXffect.Despawn(particle);
            }

            _buffParticles.Clear();
        }

        /// <summary>
        /// Walks the dictionary with its struct enumerator and gives every tracked particle the
        /// same alpha.
        /// </summary>
        private void UpdateBuffParticlesAlpha(float alpha)
        {
            var enumerator = _buffParticles.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var particle = enumerator.Current.Value;
                particle.alpha = alpha;
            }
        }

        /// <summary>
        /// Handles buffs applied to the whole group. When onHeroAdd is true, effects are skipped
        /// for huifu, gongjitisheng, shengmingtisheng and the yidongjiasuYaoshui speed buff, while
        /// flags and stats are still updated.
        /// </summary>
        public void OnGroupBuffChange(Buff buff, bool add, bool onHeroAdd)
        {
            switch (buff.type)
            {
                case BuffType.jiasu:
                {
                    if (buff.iBuff == LSData.yidongjiasuYaoshui)
                    {
                        if (!onHeroAdd)
                        {
                            ChangeBuffEffect(buff, add);
                        }
                    }
                    else
                    {
                        ChangeBuffEffect(buff, add);
                    }
                }
                    break;
                // The group's wudi buff makes the body blink for as long as it lasts.
                case BuffType.wudi:
                {
                    heroBody.blink = add;
                }
                    break;
                case BuffType.yinshen:
                {
                    heroData.buff_group_yinshen = add;
                    UpdateAlpha();
                }
                    break;
                case BuffType.huifu:
                {
                    if (!onHeroAdd)
                    {
                        ChangeBuffEffect(buff, add);
                    }
                }
                    break;
                // Attack speed and attack bonuses come from value and value2 and are reset to 0 on
                // removal.
                case BuffType.kuangbao:
                {
                    if (add)
                    {
                        buff_attackSpeedUp = buff.value;
                        buff_attackAdd = buff.value2;
                    }
                    else
                    {
                        buff_attackSpeedUp = 0;
                        buff_attackAdd = 0;
                    }
                }
                    break;
                // After the size bonus changes, UpdateRadius resizes both the collider and the
                // model scale.
                case BuffType.tixingbianda:
                {
                    if (add)
                    {
                        buff_tixingbianda = buff.value;
                    }
                    else
                    {
                        buff_tixingbianda = 0;
                    }

                    UpdateRadius();
                }
                    break;
                case BuffType.gongjitisheng:
                {
                    if (!onHeroAdd)
                    {
                        ChangeBuffEffect(buff, add);
                    }
                }
                    break;
                // hpMax is recalculated and the health bar refreshed on both add and removal, so
                // the bar's ratio follows the new maximum.
                case BuffType.shengmingtisheng:
                {
                    heroData.UpdateHpMax();
                    UpdateBloodSlider();

                    if (!onHeroAdd)
                    {
                        ChangeBuffEffect(buff, add);
                    }
                }
                    break;
            }
        }


        /// <summary>
        /// INT_VALUE_INVAILD means the hero is outside every shucong. The visibility and attack
        /// checks test for that value first.
        /// </summary>
        [Lockstep]
        public int shucongId
        {
            get { return heroData.shucongId; }
            protected set { heroData.shucongId = value; }
        }

        /// <summary>
        /// Registers with the group and records the shucong id whatever the group returns, then
        /// passes the group's result back.
        /// </summary>
        public bool EnterShucong(BlockAgent block)
        {
            var id = block.groupId;
            var result = groupCtrl.EnterShucong(id, this);
            shucongId = id;
            return result;
        }

        /// <summary>
        /// Unregisters from the group and always resets the id to INT_VALUE_INVAILD, then passes
        /// the group's result back.
        /// </summary>
        public bool LeaveShucong(BlockAgent block)
        {
            var id = block.groupId;
            var result = groupCtrl.LeaveShucong(id, this);
            shucongId = ConstValue.INT_VALUE_INVAILD;
            return result;
        }

        /// <summary>
        /// Base speed before any multiplier. SetSpeedAveraging sets it, and UpdateSpeed reads it.
        /// </summary>
        [Lockstep]
        private long _speedAveraging
        {
            get { return heroData.speedAveraging; }
            set { heroData.speedAveraging = value; }
        }

        public void SetSpeedAveraging(long speed)
        {
            _speedAveraging = speed;
            UpdateSpeed();
        }

        /// <summary>
        /// Speed is base × huansu × fengkou × formation × chaofengJiansu, capped at
        /// SettingHeroSpeedMax. When both formation and fengkou are above 1.0, fengkou is dropped
        /// so the two speed-ups do not stack. Example: base 5, fengkou 1.2 and formation 1.5 give 5
        /// × 1.5 = 7.5, while formation 1.0 gives 6.
        /// </summary>
        private void UpdateSpeed()
        {
            long speed;
            if (_formationSpeed > LSConstValue.UNIT_VALUE && buff_fengkou > LSConstValue.UNIT_VALUE)
            {
                speed = FixedMath.Mul(FixedMath.Mul(FixedMath.Mul(_speedAveraging, buff_huansu), _formationSpeed), heroData.buff_chaofengJiansu);
            }
            else
            {
                speed = FixedMath.Mul(FixedMath.Mul(FixedMath.Mul(FixedMath.Mul(_speedAveraging, buff_huansu), buff_fengkou), _formationSpeed), heroData.buff_chaofengJiansu);
            }

            speed = FixedMath.Min(speed, LSSetting.SettingHeroSpeedMax);
            // Without a Move ability the value is worked out but not stored.
            if (move)
            {
                move.Speed = speed;
            }
        }

        [Lockstep]
        private long _formationSpeed
        {
            get { return heroData.formationSpeed; }
            set { heroData.formationSpeed = value; }
        }

        [Lockstep]
        public bool isMovingFormation
        {
            get { return heroData.isMovingFormation; }
            set { heroData.isMovingFormation = value; }
        }

        [Lockstep]
        private MoveFormationType _moveFormationType
        {
            get { return heroData.moveFormationType; }
            set { heroData.moveFormationType = value; }
        }

        /// <summary>
        /// Switches to formation speed and recalculates movement before setting the moving flag.
        /// EndMoveFormation reverses this with the neutral 1.0 factor.
        /// </summary>
        public void StartMoveFormation(MoveFormationType type)
        {
            _moveFormationType = type;
            _formationSpeed = LSSetting.SettingHeroFormationSpeed;
            UpdateSpeed();
            isMovingFormation = true;
        }

        public void EndMoveFormation()
        {
            _moveFormationType = MoveFormationType.None;
            _formationSpeed = LSConstValue.UNIT_VALUE;
            UpdateSpeed();
            isMovingFormation = false;
        }

        /// <summary>
        /// While the type is StartMove and the group is active, this sends the unit toward its
        /// formation slot every frame and turns it toward the captain's facing.
        /// </summary>
        public void SimulateMoveFormation()
        {
            if (_moveFormationType == MoveFormationType.StartMove && groupCtrl.isActive)
            {
                var pos1 = groupCtrl.GetFormationPos(this);
                move.StartFormalMove(pos1);
                StartTurnRotation(groupCtrl.captain.Body.Rotation);
            }
        }

        public HeroAgent target
        {
            get { return heroData.target; }
            set { heroData.target = value; }
        }

        [Lockstep]
        public long radius
        {
            get { return heroData.curRadius; }
        }

        public IUnit iUnit
        {
            get { return heroData.iUnit; }
        }

        public override bool createInfluencer
        {
            get { return true; }
        }

        [Lockstep]
        public bool isDead
        {
            get { return heroData.isDead; }
        }

        public bool isNotDead
        {
            get { return !heroData.isDead; }
        }

        /// <summary>
        /// FastDistance is compared with a squared threshold, so it is used as a squared distance
        /// and no square root is taken. Example: distance 3 and radius 1 give a threshold of 16.
        /// </summary>
        public bool IsInBeAttackedRange(Vector2d pos, long distance)
        {
            var dis = distance + radius;
            return Body.Position.FastDistance(pos) < dis * dis;
        }

        public bool IsInAttackRange(HeroAgent enemy, out long fastdistance)
        {
            return IsInAttackRange(enemy, out fastdistance, heroData.attackRange, heroData.attackRangeMin);
        }

        /// <summary>
        /// A range of 0 or less never hits and reports fastdistance 0. Otherwise both radii widen
        /// the range, and a positive minimum range turns the test into a ring. Example: range 5,
        /// min 2 and radii 1 and 1 accept squared distances from 16 through 49.
        /// </summary>
        public bool IsInAttackRange(HeroAgent enemy, out long fastdistance,
            long cacheAttackRange, long cacheAttackRangeMin)
        {
            if (cacheAttackRange <= 0)
            {
                fastdistance = 0;
                return false;
            }

            fastdistance = Body.Position.FastDistance(enemy.Body.Position);
            var enemyRadius = enemy.radius;
            var myRadius = radius;
            var dis = cacheAttackRange + enemyRadius + myRadius;
            if (cacheAttackRangeMin <= 0)
            {
                return fastdistance <= dis * dis;
            }

            var dis2 = cacheAttackRangeMin + enemyRadius + myRadius;
            return fastdistance <= dis * dis && fastdistance >= dis2 * dis2;
        }

        /// <summary>
        /// Same squared test as IsInAttackRange without a minimum: the distance is widened by both
        /// radii, and the boundary counts as in range.
        /// </summary>
        public bool IsInRange(HeroAgent enemy, long distance)
        {
            var enemyRadius = enemy.radius;
            var myRadius = radius;
            var dis = distance + enemyRadius + myRadius;
            return Body.Position.FastDistance(enemy.Body.Position) <= dis * dis;
        }

        /// <summary>
        /// Only units in the Normal born state can be attacked. buff_yinshen always hides the unit,
        /// and a hidden unit in a shucong can be attacked only by a group that can see that
        /// shucong.
        /// </summary>
        public bool CanBeAttacked(GroupCtrl group)
        {
            if (heroData.bornState != BornState.Normal)
            {
                return false;
            }

            if (buff_yinshen)
            {
                return false;
            }

            if (buff_yinbi_noattack)
            {
                if (group.CanSeeShucong(shucongId))
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Effects are hidden only when the viewing group is an enemy and this unit is concealed by
        /// buff_yinshen or by buff_yinbi while not attacking.
        /// </summary>
        public bool CanBeSeeHealXffect()
        {
            var groupInCtrl = LSBattleManager.instance.groupCtrlInCtrl;
            if (buff_yinbi_noattack || buff_yinshen)
            {
                if (groupInCtrl != null && groupInCtrl.IsEnemy(groupCtrl))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Following effects show for the controlled group's own units, and for others only while
        /// the body's animated alpha is above 0.
        /// </summary>
        public bool CanBeSeeFollowXffect()
        {
            if (groupCtrl.inControl)
            {
                return true;
            }

            if (alphaAnim > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// buff_yinshen blocks attacking unless the unit's attack is a treat, and any born state
        /// other than Normal blocks it.
        /// </summary>
        public bool CanAttack()
        {
            if (buff_yinshen && !heroData.isTreat)
            {
                return false;
            }

            if (heroData.bornState != BornState.Normal)
            {
                return false;
            }

            return true;
        }

        public bool CanBeAttacked(HeroAgent hero)
        {
            return CanBeAttacked(hero.heroData.iSkill.validTargetEnum);
        }

        /// <summary>
        /// Bit test: the unit's amType cast to ValidTarget must share at least one flag with the
        /// attacker's validTarget mask.
        /// </summary>
        public bool CanBeAttacked(ValidTarget validTarget)
        {
            if (heroData.bornState != BornState.Normal)
            {
                return false;
            }

            if ((validTarget & (ValidTarget) iUnit.amType) != 0)
            {
                return true;
            }

            return false;
        }

        public ValidTarget validTarget
        {
            get { return heroData.iSkill.validTargetEnum; }
        }

        /// <summary>
        /// Any control effect blocks movement. Units whose attackTrigger is AsyncStopMove also
        /// cannot move while attacking.
        /// </summary>
        public bool CanMove()
        {
            if (buff_chaofeng || buff_yaundidazhuan || buff_yidongxianzhi || buff_xuanyun || buff_goudaoshenbian)
            {
                return false;
            }

            if (iUnit.attackTrigger == AttackTrigger.AsyncStopMove && isAttacking)
            {
                return false;
            }

            return true;
        }

        public bool isHpLess(long percent)
        {
            return heroData.isHpLess(percent);
        }

        /// <summary>
        /// Fills a damage record with this hero as the attacker, using its group and data.
        /// </summary>
        public void GetDamageValue(out HeroDamage value)
        {
            HeroDamage.Create(out value, groupCtrl, heroData);
        }

        /// <summary>
        /// The argument is the attacker: its GetDamageValue builds the damage record, and this hero
        /// then takes it.
        /// </summary>
        public void OnDamage(HeroAgent enemy)
        {
            HeroDamage value;
            OnDamage(enemy, out value);
        }

        public void OnDamage(HeroAgent enemy, out HeroDamage damage)
        {
            enemy.GetDamageValue(out damage);
            OnDamage(ref damage, enemy);
        }

        /// <summary>
        /// Nesting counter for OnDamage, so that only the outermost call on this hero handles death
        /// and the health bar.
        /// </summary>
        [Lockstep]
        private int _inDamgeDepth
        {
            get { return heroData.inDamgeDepth; }
            set { heroData.inDamgeDepth = value; }
        }

        /// <summary>
        /// Damage is ignored when the manager forbids damage, the hero is inactive or dead, the
        /// born state is not Normal, or the group cannot lose HP. In the last case an attacker
        /// skill with skillType 1 still gets through.
        /// </summary>
        public void OnDamage(ref HeroDamage value, HeroAgent attacker = null)
        {
            if (!LSBattleManager.instance.canDamage)
            {
                return;
            }

            if (!IsActive || heroData.isDead)
            {
                return;
            }

            var attackHero = value.attackHeroData;
            if (!groupCtrl.CanBeSubHp())
            {
                if (attackHero == null || attackHero.iSkill.skillType != 1)
                {
                    return;
                }
            }

            if (heroData.bornState != BornState.Normal)
            {
                return;
            }

            _inDamgeDepth++;
            var lastIsDead = heroData.isDead;
            var lastHpCur = heroData.hpCur;
            // HeroData returns a signed change; a negative value means HP was lost, and its
            // magnitude goes to this group's damage-taken total, the attacker's damage total, and
            // also to boss damage when this unit is a Boss.
            var attack = heroData.OnDamage(ref value);
            if (attack < 0)
            {
                groupCtrl.AddBeDamagedValue(-attack);
                if (value.attackGroupCtrl != null)
                {
                    value.attackGroupCtrl.AddDamageValue(-attack);
                    if (iUnit.unitTypeEnum == IUnit.UnitType.Boss)
                    {
                        value.attackGroupCtrl.AddDamageBossValue(-attack);
                    }
                }
            }

            var lsbm = LSBattleManager.instance;
            // Manager flags for the controlled group: with inCtrlCanBeHurt false HP returns to
            // full after every hit, and with inCtrlDamageToOneBlood a killing hit leaves the unit
            // at 1.0 HP.
            if (groupCtrl.inControl)
            {
                if (!lsbm.inCtrlCanBeHurt)
                {
                    //damage to hpMax
                    heroData.__hpCur = heroData.hpMax;
                }

                if (lsbm.inCtrlDamageToOneBlood && heroData.isDead)
                {
                    heroData.__hpCur = LSConstValue.UNIT_VALUE;
                }
            }

            // When this is the outermost call and the unit has just died, the group handles the
            // death, and the controlled captain hides the low-health display. Survivors recheck
            // the low-health display, and the health bar blinks with hurt and red flash only when
            // HP changed and the change was damage.
            if (_inDamgeDepth == 1)
            {
                if (!lastIsDead && heroData.isDead)
                {
                    groupCtrl.DeadFromDamage(this, ref value);
                    if (isCaptain && groupCtrl.inControl)
                    {
                        lsbm.HideCanxue();
                    }
                }
                else
                {
                    UpdateCanxue();
                }

                if (lastHpCur != heroData.hpCur)
                {
                    UpdateBloodSlider(true);
                    if (attack<0)
                    {
                        PlayHurt();
                        PlayBlinkRed();
                    }
                }
                else
                {
                    UpdateBloodSlider();
                }
            }

            _inDamgeDepth--;
            // Hit buffs are applied after the counter is decremented and only if the victim
            // survived. A Self target gives the buff to the attacker, and only when that attacker
            // was passed in, alive, active and owns a BuffSystem. Any other target gives it to
            // this hero, recording the attacker's data.
            if (!heroData.isDead && attackHero != null)
            {
                var iSkill = attackHero.iSkill;
                 if (iSkill != null && iSkill.hitBuff > 0)
                {
                    if (iSkill.hitBuffTaragetEnum == HitBuffTarget.Self)
                    {
                        if (attacker && !attacker.isDead && attacker.IsActive && attacker._buffSystem != null)
                        {
                            var userData = BuffUserData.Spawn();
                            userData.heroData = heroData;
                            attacker._buffSystem.Add(iSkill, value.attackHeroData.level, userData);
                        }
                    }
                    else if (_buffSystem != null)
                    {
                        var userData = BuffUserData.Spawn();
                        userData.heroData = attackHero;
                        _buffSystem.Add(iSkill, value.attackHeroData.level, userData);
                    }
                }
            }
        }

        /// <summary>
        /// Empty hook called after a damaging hit; subclasses override it to add a hurt reaction.
        /// </summary>
        public virtual void PlayHurt()
        {
        }

        protected void PlayBlinkRed()
        {
            heroBody.BlinkRed();
        }

        /// <summary>
        /// Only the controlled group's captain uses this. The low-health display shows at or below
        /// canxuePercent of hpMax and hides above it. The guide is shown when HP falls to
        /// FixedMath.Mul(58982, hpMax) or below and is never hidden here.
        /// </summary>
        private void UpdateCanxue()
        {
            if (isCaptain && groupCtrl.inControl)
            {
                if (heroData.hpCur <= FixedMath.Mul(canxuePercent, heroData.hpMax))
                {
                    var lsbm = LSBattleManager.instance;
                    lsbm.ShowCanxue();
                }
                else
                {
                    var lsbm = LSBattleManager.instance;
                    lsbm.HideCanxue();
                }

                if (heroData.hpCur <= FixedMath.Mul(58982, heroData.hpMax))
                {
                    var lsbm = LSBattleManager.instance;
                    lsbm.ShowCanxueGuide();
                }
            }
        }

        /// <summary>
        /// Heals by a fraction of hpMax, then blinks the health bar and rechecks the low-health
        /// display.
        /// </summary>
        public void OnHealPercent(long percent)
        {
            heroData.OnHealPercent(percent);
            UpdateBloodSlider(true);
            UpdateCanxue();
        }

        /// <summary>
        /// No regeneration while inactive, dead or in fog. The UI refreshes only when
        /// HeroData.Recovery reports that HP changed.
        /// </summary>
        public void Recovery()
        {
            if (IsActive && !isDead && !IsInFog() && heroData.Recovery())
            {
                UpdateBloodSlider();
                UpdateCanxue();
            }
        }

        public bool IsInFog()
        {
            return LSBattleManager.instance.IsInFog(this);
        }

        [Lockstep]
        public bool isCaptain
        {
            get { return heroData.isCaptain; }
        }

        public GroupCtrl groupCtrl
        {
            get { return (GroupCtrl) agentCtrl; }
        }

        /// <summary>
        /// Example: biggerCount 2 and killScore 10 give (2 + 1) × 10 = 30.
        /// </summary>
        [Lockstep]
        public int battleNum
        {
            get { return (heroData.biggerCount + 1) * iUnit.killScore; }
        }

        /// <summary>
        /// Applies a size change by a delta, negative values included, lets the group react,
        /// resizes collider and model, refreshes the health bar, and reschedules the size-decay
        /// countdown.
        /// </summary>
        public void ChangeBigger(int bigger)
        {
            heroData.ChangeBigger(bigger);
            groupCtrl.OnHeroBiggerChange(this, bigger);
            UpdateRadius();
            UpdateBloodSlider();
            UpdateSimulateSubBiggerCountTime(); 
            
        }


        /// <summary>
        /// The collider uses curRadius, and the model scales uniformly by curScale on both planar
        /// axes.
        /// </summary>
        public void UpdateRadius()
        {
            SetRadius(heroData.curRadius);
            var vec3size = LSData.ToVector3_2d(new Vector2d(heroData.curScale, heroData.curScale), 1);
            heroBody.BeginScale(vec3size);
        }

        protected void OnEatHun(int hunBiggerCount, Vector2d pos)
        {
            AddBing(hunBiggerCount, pos, true);
        }

        [Lockstep]
        private int _eatCount
        {
            get { return heroData.eatCount; }
            set { heroData.eatCount = value; }
        }

        /// <summary>
        /// Controlled groups and groups without AI always grow; other AI groups stop once their
        /// battleNum reaches findHunMaxScore. Score is soulScoreAdd × (hunBiggerCount + 1), and
        /// _AddBing runs once per unit. Example: hunBiggerCount 2 gives three calls and three times
        /// soulScoreAdd.
        /// </summary>
        public void AddBing(int hunBiggerCount, Vector2d pos, bool playSound)
        {
            if (groupCtrl.iAi != null && !groupCtrl.inControl && groupCtrl.battleNum >= groupCtrl.iAi.findHunMaxScore)
            {
                return;
            }

            if (playSound)
            {
                Pools.SpawnSound(BattleLSScene.sound_eat, transform.position);
            }

            var group = groupCtrl;
            group.AddScore(LSBattleManager.iScene.soulScoreAdd * (hunBiggerCount + 1), pos);
            group.AddEatHunCount();
            for (int i = 0; i < hunBiggerCount + 1; i++)
            {
                _AddBing(0, pos);
            }
        }

        /// <summary>
        /// With free hero space, the group's eat count fills toward the next unit's space and a new
        /// hero spawns at pos when it is reached. With full space, and only when isUnitLevelup is
        /// set, the food goes to the captain or to the least grown hero of the next type instead.
        /// Without isUnitLevelup, food eaten at full space adds nothing.
        /// </summary>
        private void _AddBing(int hunBiggerCount, Vector2d pos)
        {
            var group = groupCtrl;
            var heroAgents = group.heroAgents;
            int nextId;

            if (groupCtrl.isHeroSpaceFull)
            {
                if (LSBattleManager.iScene.isUnitLevelup)
                {
                    //select least
                    var master = group.captain;
                    if (master != null)
                    {
                        var masterBigger = master.heroData.biggerCount;
                        // With no non-captain heroes, leastBigger stays int.MaxValue, so the
                        // captain always takes the food.
                        var leastBigger = int.MaxValue;

                        for (int i = 0; i < heroAgents.PeakCount; i++)
                        {
                            if (heroAgents.arrayAllocation[i])
                            {
                                var heroAgent = heroAgents[i];
                                if (heroAgent != master)
                                {
                                    leastBigger = Mathf.Min(leastBigger, heroAgent.heroData.biggerCount);
                                }
                            }
                        }

                        HeroAgent levelupAgent = null;
                        // The captain grows only while it is no bigger than every other hero.
                        // Level-ups come from eatCount / space, and the remainder is kept.
                        // Example: space 3 and eatCount 7 give two levels and leave 1.
                        if (masterBigger <= leastBigger)
                        {
                            master._eatCount += (hunBiggerCount + 1);
                            if (master._eatCount >= master.iUnit.space)
                            {
                                levelupAgent = master;
                                var uplvl = master._eatCount / master.iUnit.space;
                                master.ChangeBigger(uplvl);
                                master._eatCount -= uplvl * master.iUnit.space;
                            }
                        }
                        else
                        {
                            // Chooses the hero of the next type with the smallest biggerCount. If
                            // none exists, leastAgent stays null and the food is lost.
                            IUnitLv next = group.GetNextHeroType(out nextId);
                            HeroAgent leastAgent = null;
                            int leastBiggerCount = int.MaxValue;
                            for (int i = 0; i < heroAgents.PeakCount; i++)
                            {
                                if (heroAgents.arrayAllocation[i])
                                {
                                    var heroAgent = heroAgents[i];
                                    if (heroAgent && heroAgent.heroParam.iUnit == next.iUnit)
                                    {
                                        if (heroAgent.heroData.biggerCount < leastBiggerCount)
                                        {
                                            leastAgent = heroAgent;
                                            leastBiggerCount = heroAgent.heroData.biggerCount;
                                        }
                                    }
                                }
                            }

                            if (leastAgent)
                            {
                                leastAgent._eatCount += (hunBiggerCount + 1);
                                if (leastAgent._eatCount >= leastAgent.iUnit.space)
                                {
                                    levelupAgent = leastAgent;
                                    var uplvl = leastAgent._eatCount / leastAgent.iUnit.space;
                                    leastAgent.ChangeBigger(uplvl);
                                    leastAgent._eatCount -= uplvl * leastAgent.iUnit.space;
                                }
                            }
                        }

                        
                        // The growth effect follows the hero that levelled up, but visibility is
                        // judged for the eating hero.
                        if (levelupAgent && CanBeSeeHealXffect())
                        {
                            var particle = Pools.SpawnParticleAutoInCamera(BattleLSScene.xft_bigger, levelupAgent.transform.position);
                            if (particle)
                            {
                                particle.follow.Follow(levelupAgent);
                            }
                        }
                        
                    }
                }
            }
            else
            {
                // Not full: the group's eat count accumulates, and once it reaches
                // next.iUnit.space a new hero is created, that much space is subtracted and the
                // next unit is chosen again. Example: space 2 with eatCount 1 spawns on the next
                // unit eaten and leaves 0.
                var next = group.GetNextUnit(out nextId);
                group.eatCount += (hunBiggerCount + 1);
                if (group.eatCount >= next.iUnit.space)
                {
                    var heroAgent = HeroCreator.Create(pos, this, next.iUnit, next.level, nextId);
                    group.eatCount -= next.iUnit.space;
                    group.UpdateNextUnit(true);
                }
                else
                {
                    group.OnGroupEatCountChange();
                }
            }
        }

        /// <summary>
        /// Copies only the drag state; a pending click is not carried over.
        /// </summary>
        public void CloneTouchState(HeroAgent ctrl)
        {
            touchDrag = ctrl.touchDrag;
            touchDragPoint = ctrl.touchDragPoint;
        }

        /// <summary>
        /// Clears both pending flags but keeps the stored points.
        /// </summary>
        public void ClearTouch()
        {
            touchClick = false;
            touchDrag = false;
        }

        // input data list    
        [Lockstep]
        public Vector2d _clickPos
        {
            get { return heroData.clickPos; }
            set { heroData.clickPos = value; }
        }

        [Lockstep]
        public bool touchClick
        {
            get { return heroData.touchClick; }
            set { heroData.touchClick = value; }
        }

        /// <summary>
        /// Pops a pending click: it copies the position and clears the flag, so each click is
        /// returned at most once.
        /// </summary>
        public bool TouchClickPop(ref Vector2d clickPos)
        {
            if (touchClick)
            {
                clickPos = _clickPos;
                touchClick = false;
                return true;
            }

            return false;
        }

        public void ClearClick()
        {
            touchClick = false;
        }

        [Lockstep]
        public Vector2d touchDragPoint
        {
            get { return heroData.touchDragPoint; }
            set { heroData.touchDragPoint = value; }
        }

        [Lockstep]
        public bool touchDrag
        {
            get { return heroData.touchDrag; }
            set { heroData.touchDrag = value; }
        }

        /// <summary>
        /// Applies an input command. A click stores its point and flag, a drag sets the drag point,
        /// and a drag cancel stops dragging, records the point and drops any pending click.
        /// </summary>
        public void Execute(Vector2d pos, CommandPos.Type type)
        {
            switch (type)
            {
                case CommandPos.Type.Click:
                    _clickPos = pos;
                    touchClick = true;
                    break;
                case CommandPos.Type.Drag:
                    touchDrag = true;
                    touchDragPoint = pos;
                    break;
                case CommandPos.Type.DragCancel:
                    touchDrag = false;
                    touchDragPoint = pos;
                    ClearClick();
                    break;
            }
        }

        public int GetAttackTime()
        {
            return heroData.attackLength;
        }

        /// <summary>
        /// Frame at which the attack animation lands its hit, taken from the unit definition.
        /// </summary>
        public int GetAttackHitTime()
        {
            return heroData.iUnit.attackKeyFrameFrame;
        }

        #region anim

        // behavoir tree dependents
        private MoveState _moveState
        {
            get { return heroData.moveState; }
            set { heroData.moveState = value; }
        }

        private AttackState _attackState
        {
            get { return heroData.attackState; }
            set { heroData.attackState = value; }
        }

        public void PlayCaptainSkillAnim()
        {
            heroBody.PlayCaptainSkillAnim(AnimAttack);
        }

        public const string AnimAttack = "attack";
        public const string AnimAttack1 = "attack1";
        public const string AnimStand = "stand";
        public const string AnimRun = "run";
        public const string AnimBorn = "born";
        public const string AnimDead = "dead";
        public const string AnimZuandi = "zuandi";
        public const string AnimSkill1 = "skill1";
        public const string AnimSkill2 = "skill2";
        public const string AnimSkill3 = "skill3";

        /// <summary>
        /// Movement animations change only while attack state is Stay or Wait, so a running attack
        /// animation is not overwritten.
        /// </summary>
        public int SetMoveState(MoveState state)
        {
            int frame = 0;
            _moveState = state;
            if (_attackState == AttackState.Stay || _attackState == AttackState.Wait)
            {
                if (state == MoveState.Move)
                {
                    Play(Anim.Run);
                }
                else
                {
                    Play(Anim.Stand);
                }
            }

            return frame;
        }

        /// <summary>
        /// Attack plays the attack animation. Any other state falls back to run or stand depending
        /// on whether the unit is moving.
        /// </summary>
        public void SetAttackState(AttackState state)
        {
            _attackState = state;
            if (state == AttackState.Attack)
            {
                Play(Anim.Attack);
            }
            else
            {
                if (_moveState == MoveState.Move)
                {
                    Play(Anim.Run);
                }
                else
                {
                    Play(Anim.Stand);
                }
            }
        }

        /// <summary>
        /// Maps Anim values to clip names. Attack passes stop true, and for Direct bullet-link
        /// skills it also plays the cast sound and spawns a cast effect. That effect is scaled by
        /// the unit's x scale, rotated by the negative z angle about Y, and made to follow the
        /// unit.
        /// </summary>
        public void Play(Anim type)
        {
            switch (type)
            {
                case Anim.Attack:
                {
                    Play(AnimAttack, true);
                    var iSkill = heroData.iSkill;
                    if (iSkill.bulletLinkTypeEnum == BulletLinkType.Direct)
                    {
                        if (!iSkill.castSound.IsNullOrEmpty())
                        {
                            Pools.SpawnSound(iSkill.castSoundAssetName, transform.position);
                        }

                        if (!iSkill.castEffect.IsNullOrEmpty())
                        {
                            var xft = Pools.SpawnParticleAutoInCamera(
                                iSkill.GetCastEffectPath(heroData.iUnitSkin), transform.position,
                                transform.localScale.x, new Vector3(0, -transform.localEulerAngles.z, 0));
                            if (xft)
                            {
                                xft.follow.Follow(this);
                            }
                        }
                    }
                }
                    break;
                case Anim.Attack1:
                {
                    Play(AnimAttack1, true);
                }
                    break;
                case Anim.Stand:
                {
                    Play(AnimStand, false);
                }
                    break;
                case Anim.Run:
                {
                    Play(AnimRun, false);
                }
                    break;
                case Anim.Born:
                {
                    Play(AnimBorn, false);
                }
                    break;
                case Anim.Dead:
                {
                    Play(AnimDead, false);
                }
                    break;
                case Anim.Zuandi:
                {
                    Play(AnimZuandi, false);
                }
                    break;
                case Anim.OtherSkill0:
                {
                    Play(AnimSkill1, false);
                }
                    break;
                case Anim.OtherSkill1:
                {
                    Play(AnimSkill2, false);
                }
                    break;
                case Anim.OtherSkill2:
                {
                    Play(AnimSkill3, false);
                }
                    break;
            }
        }

        /// <summary>
        /// Only Stand can be queued; other types are ignored.
        /// </summary>
        public void PlayQueue(Anim type)
        {
            switch (type)
            {
                case Anim.Stand:
                {
                    PlayQueue(AnimStand);
                }
                    break;
            }
        }

        protected void Play(string name, bool stop, bool setAnimIfInactive = true)
        {
            heroBody.Play(name, stop, setAnimIfInactive);
        }

        protected void PlayQueue(string name)
        {
            heroBody.PlayQueue(name);
        }

        #endregion

        [Lockstep]
        public bool moveNeedRotation
        {
            get { return heroData.moveNeedRotation; }
            set { heroData.moveNeedRotation = value; }
        }

        [Lockstep]
        public Vector2d attackRot
        {
            get { return heroData.attackTargetDirection; }
            set { heroData.attackTargetDirection = value; }
        }

        /// <summary>
        /// Moves the body's facing part of the way toward the target each call by turningSpeed,
        /// passing y before x, and does nothing while moveNeedRotation is false.
        /// </summary>
        public void StartTurnDirection(Vector2d targetDirection)
        {
            if (!moveNeedRotation)
            {
                return;
            }

            var curDirection = Body.Rotation;
            curDirection.Lerp(targetDirection.y, targetDirection.x, turningSpeed);
            Body.Rotation = curDirection;
        }

        /// <summary>
        /// Stores the direction to the target with its components swapped (dy, dx), which matches
        /// the argument order SimulateRotation passes to Lerp.
        /// </summary>
        public void AttackTurn(HeroAgent target)
        {
            attackRot = new Vector2d(target.Body.Position.y - Body.Position.y,
                target.Body.Position.x - Body.Position.x);           
        }

        public void AttackTurn(Vector2d rot)
        {
            attackRot = rot;
        }

        public void StartTurnRotation(Vector2d dst)
        {
            if (!moveNeedRotation)
            {
                return;
            }

            Vector2d src = Body.Rotation;
            src.Lerp(dst, turningSpeed);
            Body.Rotation = src;
        }

        /// <summary>
        /// While moveNeedRotation is false, the body turns toward attackRot each frame.
        /// FormationRot then turns it toward the captain's facing, and while buff_yaundidazhuan
        /// holds, PlayYuandidazhan runs every frame.
        /// </summary>
        private void SimulateRotation()
        {
            if (!moveNeedRotation)
            {
                var curDirection = Body.Rotation;
                curDirection.Lerp(attackRot.x, attackRot.y, turningSpeed);
                Body.Rotation = curDirection;
            }

            if (_rotType == RotType.FormationRot && groupCtrl.isActive)
            {
                StartTurnRotation(groupCtrl.captain.Body.Rotation);
            }

            if (buff_yaundidazhuan)
            {
                bt.PlayYuandidazhuan.PlayYuandidazhan(this);
            }
        }

        [Lockstep]
        private RotType _rotType
        {
            get { return heroData.rotType; }
            set { heroData.rotType = value; }
        }

        public void StartAutoRot(RotType rotType)
        {
            _rotType = rotType;
        }

        /// <summary>
        /// Clears the rotation mode only when the requested type is the active one, so one mode's
        /// stop cannot cancel another mode.
        /// </summary>
        public void StopAutoRot(RotType rotType)
        {
            if (rotType == _rotType)
            {
                _rotType = RotType.None;
            }
        }

        public Transform pointChushou
        {
            get { return heroBody.pointChushou; }
        }

        protected override void OnAgentSetup(Vector2d pos)
        {
            heroBody.OnAgentSetup();
        }

        protected override void OnAgentDestroy()
        {
            heroBody.OnAgentDestroy();
        }

        public bool GetKingNamePosition(out Vector3 v3)
        {
            return heroBody.GetKingNamePosition(out v3);
        }

        public bool GetBiaoqingPosition(out Vector3 v3)
        {
            return heroBody.GetBiaoqingPosition(out v3);
        }

        public void UpdateWithGroupCtrlChange()
        {
            UpdateAlpha();
            UpdateTipColor();
        }

        private void UpdateTipColor()
        {
            heroBody.UpdateTipColor();
        }

        public void SetTipVisible(bool value)
        {
            heroBody.SetTipVisible(value);
        }

        public void ShowAddScore(int score, Vector2d pos)
        {
            if (!groupCtrl.inControl)
            {
                return;
            }

            if (!Pools.InCameraAndFPSOK(pos.ToVector3(0), Culling.Camera))
            {
                return;
            }

            LSBattleManager.instance.scene.ShowScore(LSData.ToVector3_2d(pos, 0), score);
        }

        public void ShowEmoji(int id)
        {
            heroBody.ShowEmoji(id);
        }

        protected void UpdateBloodSlider(bool blink=false)
        {
            heroBody.UpdateBloodSlider(blink);
            onBloodChange.Execute(this);

        }

        public float GetBloodSliderPercent()
        {
            return FixedMath.ToFloat(FixedMath.Div(heroData.hpCur, heroData.hpMax));
        }


 
        private void GroupBuffChixuInitialize()
        {
            UpdateGroupBuffChixu();
            if (isCaptain)
            {
                if (_OnGroupBuffChixuChange == null)
                {
                    _OnGroupBuffChixuChange = OnGroupBuffChixuChange;
                }

                groupCtrl.onGroupBuffChixuChange.Add(_OnGroupBuffChixuChange);
            }
        }

        private void GroupBuffChixuDeactivate()
        {
            if (isCaptain)
            {
                heroBody.GroupBuffChixuDeactivate();
                groupCtrl.onGroupBuffChixuChange.Remove(_OnGroupBuffChixuChange);
            }
        }

        protected void UpdateGroupBuffChixu()
        {
            heroBody.UpdateGroupBuffChixu();
        }

        private System.Action<IBuff, bool, int> _OnGroupBuffChixuChange;

        protected void OnGroupBuffChixuChange(IBuff iBuff, bool add, int count)
        {
            heroBody.OnGroupBuffChixuChange(iBuff, add, count);
        }

        /// <summary>
        /// Mixes the base hash with the Move ability's and the movement group's registered lockstep
        /// state using the factor 23. When a StringBuilder is given, it also writes the iUnit id in
        /// front of the output.
        /// </summary>
        public override int GetStateHash(System.Text.StringBuilder sb = null)
        {
            if (sb != null)
            {
                sb.Append("iUnit(");
                sb.Append(iUnit.id);
                sb.Append("), ");
            }


            int hash = base.GetStateHash(sb);
            if (move)
            {
                var movercontainer = LSVariableManager.Register(typeof(Move));
                hash = hash * 23 + movercontainer.GetStateHash(move, sb);
                if (move.MyMovementGroup != null)
                {
                    var mgcontainer = LSVariableManager.Register(typeof(MovementGroup));
                    hash = hash * 23 + mgcontainer.GetStateHash(move.MyMovementGroup, sb);
                }
            }

            return hash;
        }

        [Lockstep]
        public int formationCount
        {
            get { return heroData.formationCount; }
            set { heroData.formationCount = value; }
        }

        /// <summary>
        /// True when this unit has a positive formation count or the group's formation is open.
        /// </summary>
        [Lockstep]
        public bool needFormation
        {
            get { return formationCount > 0 || groupCtrl.formationOpen; }
        }

        [Lockstep]
        public bool formationOpen
        {
            get { return groupCtrl.formationOpen; }
        }

        private ParticleFields _xftBianguowang;
        /// <summary>
        /// Lerp factor per call: 65536 × 2 / 5 = 26214, about 0.4 of the remaining turn.
        /// </summary>
        public const long turningSpeed = LSConstValue.UNIT_VALUE * 2 / 5;

        /// <summary>
        /// A non-null effect gets the body's current alpha and switches the body offset on; null
        /// switches the offset off.
        /// </summary>
        public void SetXftBianguowang(ParticleFields xftBianguowang)
        {
            _xftBianguowang = xftBianguowang;
            if (_xftBianguowang)
            {
                _xftBianguowang.alpha = alphaFinal;
                heroBody.SetOffset(true);
            }
            else
            {
                heroBody.SetOffset(false);
            }
        }

        public const int captainDeadDouCount = 5; //最后固定掉落玩家头像豆子数

        /// <summary>
        /// Drops come only when the attacker's group exists and is active. A non-captain drops on a
        /// captain death or a random roll below dropRate: nothing in Direct mode, one HunAgent in
        /// Fall mode, otherwise iUnit.space pops. A captain always pops Jiaxue, then one pop or
        /// HunAgent carrying biggerCount plus captainDeadDouCount plain ones.
        /// </summary>
        virtual public void CreatePropFromHeroDead(ref HeroDamage damage, bool fromCaptainDead)
        {
            var attackGroup = damage.attackGroupCtrl;
            if (attackGroup == null || !attackGroup.isActive)
            {
                return;
            }

            var attackCaptain = attackGroup.captain;
            var biggerCount = heroData.biggerCount;
            var pos = attackCaptain.Body.Position;
            // This local holds the attacking captain's radius, not this unit's, and sets the
            // scatter circle for the Fall-mode drops.
            var radius = attackCaptain.radius;
            var deadPos = Body.Position;

            if (!isCaptain)
            {
                if (fromCaptainDead || LSUtility.GetRandomOne() < LSBattleManager.iScene.dropRate)
                {
                    if (LSSetting.SettingEatDouType == EatDouType.Direct)
                    {
                        return;
                    }
                    else if (LSSetting.SettingEatDouType == EatDouType.Fall)
                    {
                        HunCreator.CreateHunFromHeroDead(this);
                    }
                    else
                    {
                        for (int i = 0; i < iUnit.space; i++)
                        {
                            PopJiaDou.Create(PopJiaDou.Type.Jiadou, this, attackCaptain, biggerCount);
                        } 
                    }
                }
            }
            else
            {
                PopJiaDou.Create(PopJiaDou.Type.Jiaxue, this, attackCaptain, 0);

                if (LSSetting.SettingEatDouType == EatDouType.Direct)
                {
                    PopJiaDou.Create(PopJiaDou.Type.Jiadou, this, attackCaptain, biggerCount);
                    for (int i = 0; i < captainDeadDouCount; i++)
                    {
                        PopJiaDou.Create(PopJiaDou.Type.Jiadou, this, attackCaptain, 0);
                    }
                }
                else if (LSSetting.SettingEatDouType == EatDouType.Fall)
                {
                    // In Fall mode a captain's drops appear only if its death position is
                    // walkable. The extra ones land at random points on a circle around that spot.
                    if (LSBattleManager.instance.IsWalkable(deadPos))
                    {
                        HunCreator.Create(deadPos, HunType.Hero, biggerCount);
                        for (int i = 0; i < captainDeadDouCount; i++)
                        {
                            HunCreator.Create(
                                deadPos + LSUtility.GenerateRandomPointOnCircle(radius), 
                                HunType.Hero, 0);
                        }
                    }
                }
                else
                {
                    PopJiaDou.Create(PopJiaDou.Type.Jiadou, this, attackCaptain, biggerCount);
                    for (int i = 0; i < captainDeadDouCount; i++)
                    {
                        PopJiaDou.Create(PopJiaDou.Type.Jiadou, this, attackCaptain, 0);
                    } 
                }
           
            }


        }

        private void InitChixujiagongTip()
        {
            heroBody.InitChixujiagongTip();
        }

        private void UpdateChixujiagongTip()
        {
            heroBody.UpdateChixujiagongTip();
        }

        private ISkill _needPlaySkill
        {
            get { return heroData.needPlaySkill; }
            set { heroData.needPlaySkill = value; }
        }

        [Lockstep]
        private Vector2d _needPlaySkillPos
        {
            get { return heroData.needPlaySkillPos; }
            set { heroData.needPlaySkillPos = value; }
        }

        [Lockstep]
        public bool needPlaySkill
        {
            get { return _needPlaySkill != null; }
        }

        /// <summary>
        /// Hands over the pending skill and its position and then clears it, so each request is
        /// taken once.
        /// </summary>
        public void GetNeedPlaySkill(out ISkill skill, out Vector2d pos)
        {
            skill = _needPlaySkill;
            pos = _needPlaySkillPos;
            ClearNeedPlaySkill();
        }

        public void ClearNeedPlaySkill()
        {
            _needPlaySkill = null;
        }

        public void SetNeedPlaySkill(ISkill skill, ref Vector2d pos)
        {
            _needPlaySkill = skill;
            _needPlaySkillPos = pos;
        }

        [Lockstep]
        private int _chixujiagongSubFrame
        {
            get { return heroData.chixujiagongSubFrame; }
            set { heroData.chixujiagongSubFrame = value; }
        }

        /// <summary>
        /// While stacks exist, the counter advances each frame; the test uses the value before the
        /// increment, so a stack decays once it has reached skillYinyouzheChixujiagongFrame. One
        /// stack is removed and both totals shrink in proportion. Example: three stacks worth 90
        /// fall to 60, then 30, then 0.
        /// </summary>
        private void SimalateChixujiagong()
        {
            if (heroData.buff_chixujiagongCount > 0)
            {
                if (_chixujiagongSubFrame++ >= LSData.skillYinyouzheChixujiagongFrame)
                {
                    var count = heroData.buff_chixujiagongCount;
                    heroData.buff_chixujiagongCount--;
                    heroData.buff_chixujiagong =
                        heroData.buff_chixujiagong * (count - 1) / count;
                    heroData.buff_chixujiagongPercent =
                        heroData.buff_chixujiagongPercent * (count - 1) / count;
                    _chixujiagongSubFrame = 0;
                    UpdateChixujiagongTip();
                }                
            }
            else
            {
                _chixujiagongSubFrame = 0;                
            }

        }

        [Lockstep]
        private int _subBiggerCountTime
        {
            get { return heroData.subBiggerCountTime; }
            set { heroData.subBiggerCountTime = value; }
        }

        /// <summary>
        /// Applies only when biggerCount is above 0. The duration is max(1, levelDownTime +
        /// (biggerCount / step) × timestep) seconds, converted to frames. A running countdown is
        /// only ever shortened. Example: levelDownTime 10, step 2, timestep 5 and biggerCount 3
        /// give 15 seconds.
        /// </summary>
        private void UpdateSimulateSubBiggerCountTime()
        {
            if (heroData.biggerCount > 0)
            {
                var scene = LSBattleManager.iScene;
                var step = scene.levelDownLevelStep;
                var timestep = scene.levelDownTimeStep;
                var oldvalue = scene.levelDownTime * LSConst._1S_DeltaFrame;
                var newvalue = Mathf.Max(1, 
                        scene.levelDownTime + (heroData.biggerCount / step) * timestep) * LSConst._1S_DeltaFrame;
                if (_subBiggerCountTime < 0)
                {
                    _subBiggerCountTime = newvalue;
                }
                else
                {
                    _subBiggerCountTime = Mathf.Min(_subBiggerCountTime,newvalue);
                }
            }            
            
        }

        /// <summary>
        /// Counts down each frame and, on reaching 0, marks no countdown, then shrinks by one.
        /// Because the value is already -1, ChangeBigger's reschedule starts a fresh countdown
        /// while biggerCount is still above 0, so size keeps decaying step by step.
        /// </summary>
        private void SimulateSubBiggerCount()
        {
            if (_subBiggerCountTime > 0)
            {
                if (--_subBiggerCountTime <= 0)
                {
                    _subBiggerCountTime = -1;
                    ChangeBigger(-1);
                }
            }
        }

        /// <summary>
        /// Units without extra skills skip this. The lists belong to the agent and are cleared
        /// instead of reallocated on reuse, then given to heroData before it initializes the
        /// cooldowns.
        /// </summary>
        private void InitializeOtherSkill()
        {
            if (iUnit.otherISkills == null)
            {
                return;
            }

            if (__otherSkillCD == null)
            {
                __otherSkillCD = new FastList<int>();
                __otherSkillCDMax = new FastList<int>();
                __otherSkillCDReady = new FastList<bool>();
                __readySkillQueue = new FastQueue<HeroData.ReadySkill>();
            }
            else
            {
                __otherSkillCD.FastClear();
                __otherSkillCDMax.FastClear();
                __otherSkillCDReady.FastClear();
                __readySkillQueue.FastClear();
            }

            heroData.otherSkillCD = __otherSkillCD;
            heroData.otherSkillCDMax = __otherSkillCDMax;
            heroData.otherSkillCDReady = __otherSkillCDReady;
            heroData.readySkillQueue = __readySkillQueue;

            heroData.InitializeOtherSkill();
        }

        [Lockstep] private FastList<int> __otherSkillCD;
        [Lockstep] private FastList<int> __otherSkillCDMax;
        [Lockstep] private FastList<bool> __otherSkillCDReady;
        [Lockstep] private FastQueue<HeroData.ReadySkill> __readySkillQueue;

        private void SimulateOtherSkill()
        {
            if (iUnit.otherISkills == null)
            {
                return;
            }

            heroData.SimulateOtherSkill();
        }

        private void DeactivateOtherSkill()
        {
            if (iUnit.otherISkills == null)
            {
                return;
            }

            heroData.DeactivateOtherSkill();
        }

        /// <summary>
        /// Direction bullets have their offset normalized and scaled to skillRange. The skill's
        /// idHash then chooses one of three LSData hashes: a bullet from the hero, a drop agent, or
        /// a bullet at position plus offset. Any other hash returns false.
        /// </summary>
        public bool ExecuteOtherSkill(ref HeroData.ReadySkill readySkill)
        {
            var iSkill = readySkill.iSkill;
            var idHash = iSkill.idHash;
            var skillOffset = readySkill.skillOffset;
            if (iSkill.bulletTypeEnum == BulletType.Direction)
            {
                skillOffset.Normalize();
                skillOffset *= iSkill.skillRange;
            }
            if (idHash == LSData.hash_BOSS技滚石)
            {
                SkillAgentCreator.CreateBullet(this, iSkill, skillOffset);
                return true;
            }
            if (idHash == LSData.hash_BOSS技火球)
            {
                SkillAgentCreator.CreateSkillDropAgent(groupCtrl,
                        heroData, readySkill.iSkill,
                        skillOffset,
                        Body.Position);
                return true;
            }
            if (idHash == LSData.hash_BOSS技小火球)
            {
                BulletCreator.CreateFromOtherSkill(this, iSkill, Body.Position + skillOffset);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Units with no born animation frames start in Normal at once. Others play the born
        /// animation and stay in Born, which blocks attacks and damage.
        /// </summary>
        private void InitializeBornState()
        {
            if (iUnit.bornAnimFrame <= 0)
            {
                Play(Anim.Stand);
                heroData.bornState = BornState.Normal;
            }
            else
            {
                Play(Anim.Born);
                heroData.bornState = BornState.Born;
            }
        }

        /// <summary>
        /// Plays the Zuandi animation, sets the Zuandi state, which blocks attacking and being
        /// attacked, and records the target position.
        /// </summary>
        public void Zuandi(Vector2d pos)
        {
            Play(Anim.Zuandi);
            heroData.bornState = BornState.Zuandi;
            heroData.bornStateZuandiPos = pos;
        }
    }
}
