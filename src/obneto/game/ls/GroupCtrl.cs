/*
 * Controls one group of HeroAgent units in a lockstep battle: its members and captain, score and
 * kill streaks, captain-skill charges, group buffs, formation, the choice of the next unit to
 * spawn, and bush visibility. InitParam loads the lineup, skin and optional AI and seeds the
 * captain skill and hero-type sequence, and InitializeGroup then builds the formation, the pooled
 * buff system and the AI. SimulateGroup runs once per lockstep frame, while the OnAdd and OnRemove
 * overrides keep heroAgents, speed and camera-size values in step with membership. A death goes
 * DeadFromDamage, then DestroyFromDead, then DoDestroyFromDead, which scores through ProcessDead
 * and, when the captain falls, takes the whole group down and ends in OnGroupBeKill.
 * DeactivateGroup hands the pooled objects back.
 */
using Lockstep;
using obneto.game.model;
using obneto.game.tcp.pro;
using msgmodel;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace obneto.game.ls
{
    /// <summary>
    /// Sorting with this comparer puts higher score first, or higher boss damage in boss scenes,
    /// and breaks ties by ascending uid.
    /// </summary>
    public class GroupCtrl : AgentCtrl, System.IComparable<GroupCtrl>
    {
        public int uid { get; protected set; }
        public int teamId { get; protected set; }
        public bool isFirst { get; set; }
        public Team team { get; set; }
        /// <summary>
        /// With only a uid the group forms a team of its own, because teamId equals uid, so IsEnemy
        /// treats it as hostile to every group that has a different teamId.
        /// </summary>
        public GroupCtrl(int uid)
        {
            this.uid = uid;
            this.teamId = uid;
        }
        public GroupCtrl(int uid, int teamId)
        {
            this.uid = uid;
            this.teamId = teamId;
        }
        public int num { get; set; }

        protected Color _color;
        protected IUnitSkin _iSkin;

        /// <summary>
        /// Call this before InitializeGroup, because InitializeAI only spawns an Ai when _iAi is
        /// set here. _iAi is set only when aiId &gt; 0; otherwise hasAi stays false. It ends with
        /// RefreshLineupInfo, so the lineup's current king must already carry a captain skill id.
        /// </summary>
        public void InitParam(CommandGroupCreate param, Color color)
        {
            _name = param.name;
            _color = color;
            _iSkin = ProtoItemManager.getIItem<IUnitSkin>(param.skinId);
            if (param.aiId > 0)
            {
                _iAi = ProtoItemManager.getIItem<IAi>(param.aiId);
            }
            _lineup = new GroupLineup(param);
            RefreshLineupInfo();
        }
        /// <summary>
        /// Reshuffles the lineup and then recomputes the captain skill, the hero-type sequence and
        /// the next unit from the new current units.
        /// </summary>
        public void RandomLineup()
        {
            _lineup.Random();
            RefreshLineupInfo();
        }
        /// <summary>
        /// Applies a revive command to the lineup, rebuilds the derived lineup data, and then
        /// records the new captain and units in the per-unit counters.
        /// </summary>
        public void SetReviveCommand(CommandGroupOperation value)
        {
            _lineup.SetCommand(value);
            RefreshLineupInfo();
            CountCaptainAndBingOnce();
        }
        /// <summary>
        /// InitializeCaptainSkill resets the cooldown and charges only for a skill id above zero.
        /// SetHeroTypeSeq appends the first units, up to three, and UpdateNextUnit throws if the
        /// sequence ends up empty, so unitsCur must hold at least one unit.
        /// </summary>
        private void RefreshLineupInfo()
        {
            InitializeCaptainSkill(kingCur.iKing.iSkillId);
            SetHeroTypeSeq(_lineup.unitsCur);
            UpdateNextUnit(false);
        }
        /// <summary>
        /// Runs only for the locally controlled group. It adds one to the captain unit's count in
        /// countCaptain and one to each current lineup unit's count in countBing.
        /// </summary>
        public void CountCaptainAndBingOnce()
        {
            if (inControl)
            {
                CountCaptain(kingCur.iUnit);
                var heros = lineup.unitsCur;
                for (int i = 0; i < heros.Count; i++)
                {
                    CountEatHun(heros[i].iUnit);
                }
            }
        }
        public IKingLv kingCur { get { return _lineup.kingCur; } }
        public int kingLevel { get { return _lineup.kingLevel; } }

        public IUnitSkin iSkin { get { return _iSkin; } }
        public IAi iAi { get { return _iAi; } }
        public GroupLineup lineup { get { return _lineup; } }

        /// <summary>
        /// Marks the locally controlled group. It gates the converge effect, score popups, camera
        /// reset, the death UI instead of a kill message, and lineup counting.
        /// </summary>
        public bool inControl;

        protected IAi _iAi;
        protected Ai _ai;
        protected GroupLineup _lineup;
        public bool hasAi { get { return _iAi != null; } }

        /// <summary>
        /// Subclasses can override these to skip the formation or the buff system. When
        /// hasBuffSystem is false, _buffSystem stays null and every AddBuff, AddBuffs and buff
        /// simulation step does nothing.
        /// </summary>
        public virtual bool hasFormation { get { return true; } }
        public virtual bool hasBuffSystem { get { return true; } }
        /// <summary>
        /// Created once and reused, so every InitializeGroup registers the same delegate instance
        /// with the pooled buff system.
        /// </summary>
        private Action<Buff, bool> _OnBuffChange;
        /// <summary>
        /// Replaces the Formation built by the field initializer with a new one bound to this
        /// group. The buff system is spawned before the AI is initialized.
        /// </summary>
        public virtual void InitializeGroup()
        {
            if (hasFormation)
            {
                _fomation = new Formation();
                _fomation.groupCtrl = this;
            }
            if (hasBuffSystem)
            {
                _buffSystem = Pools.pools.buffSystems.Spawn();
                if (_OnBuffChange == null) { _OnBuffChange = OnBuffChange; }
                _buffSystem.onBuffChange.Add(_OnBuffChange);
            }
            InitializeMoveGroup();
            InitializeAI();
        }
        /// <summary>
        /// The buff system goes back to the pool and is nulled, so later buff calls and simulation
        /// skip it. After _fomation is nulled, formation calls and non-captain adds need another
        /// InitializeGroup first.
        /// </summary>
        public virtual void DeactivateGroup()
        {
            DeactivateAi();
            DeactivateCaptainSkill();
            if (_buffSystem != null)
            {
                Pools.pools.buffSystems.Despawn(_buffSystem);
                _buffSystem = null;
            }
            DeactivateMoveGroup();
            _fomation = null;
        }
        /// <summary>
        /// Order each frame: the AI decides first, then buffs and captain-skill charging advance,
        /// and last the converge target is checked for validity.
        /// </summary>
        public void SimulateGroup()
        {
            if (_ai != null)
            {
                _ai.OnSimlate();
            }
            SimulateCaptainSkil();
            UpdateConvergeHero();
        }
        /// <summary>
        /// Set by OnAdd when an added hero is the captain and cleared when that hero is removed.
        /// Position, scoring and isActive all depend on it being non-null.
        /// </summary>
        public HeroAgent captain;

        /// <summary>
        /// Slots in a FastBucket can be freed, so every loop here runs to PeakCount and skips slots
        /// whose arrayAllocation entry is false. Each hero's fastId holds its slot, and OnRemove
        /// frees it with RemoveAt.
        /// </summary>
        public Lockstep.FastBucket<HeroAgent> heroAgents=new Lockstep.FastBucket<HeroAgent>(32);
        /// <summary>
        /// The fatal damage for each hero, keyed by GlobalID. DeadFromDamage stores it and
        /// DestroyFromDead takes it out.
        /// </summary>
        private Dictionary<ushort, HeroDamage> _heroAgentDeadDamages = new Dictionary<ushort, HeroDamage>();
        protected string _name;
        public override string ToString()
        {
            return name + "(" + heroCount + ")";
        }
        public void InitializeAI()
        {
            if (_iAi != null)
            {
                _ai = Pools.SpawnAi(BattleLSScene.ls_ai);
                _ai.Initialize(this);
            }
        }
        public void DeactivateAi()
        {
            if (_ai != null)
            {
                _ai.Deactivate();
                Pools.DespawnAi(_ai);
                _ai = null;
            }
        }
        public void AddBirthBuff()
        {
            if (_buffSystem != null)
            {
                _buffSystem.Add(LSData.birthBuff, 1);
            }
        }
        public void AddBuffs(IBuffParams buffParams, int level = 1, BuffUserData userData = null)
        {
            if (_buffSystem != null)
            {
                _buffSystem.Add(buffParams, level, userData);
            }
        }
        public void AddBuff(BuffParam buffParam, int level = 1, BuffUserData userData = null)
        {
            if (_buffSystem != null)
            {
                _buffSystem.Add(buffParam, level, userData);
            }
        }
        private UILSSiwang2 _siwang;
        public Color GetColor()
        {
            return _color;
        }
        public string name { get { return _name; } }
        /// <summary>
        /// Captain position on the 2D plane through LSData.ToVector3_2d, or Vector3.zero when there
        /// is no captain.
        /// </summary>
        public Vector3 pos2d
        {
            get
            {
                if (captain)
                {
                    return LSData.ToVector3_2d(captain.Body.Position);
                }
                return Vector3.zero;
            }
        }
        public Vector3 pos3d
        {
            get
            {
                if (captain)
                {
                    return captain.Body.Position.ToVector3();
                }
                return Vector3.zero;
            }
        }
        /// <summary>
        /// With no captain, the position falls back to the origin and the rotation to
        /// Vector2d.right.
        /// </summary>
        public void GetPos(out Vector2d pos, out Vector2d rot)
        {
            if (captain)
            {
                pos = captain.Body.Position;
                rot = captain.Body.Rotation;
            }
            else
            {
                pos = Vector2d.zero;
                rot = Vector2d.right;
            }
        }
        public Vector2d GetFormationPos(HeroAgent hero)
        {
            return _fomation.GetPos(hero);
        }

        public void ClearFormationPos(HeroAgent hero)
        {
            _fomation.ClearPos(hero);
        }
        /// <summary>
        /// Returns false while a wudi buff has set buff_wudi in OnBuffChange.
        /// </summary>
        public bool CanBeSubHp()
        {
            if (buff_wudi)
            {
                return false;
            }
            return true;
        }
        #region 怪物组管理
        /// <summary>
        /// The captain is kept out of the formation and out of battleNum. Speed and camera size are
        /// recomputed after every add, and buffs already active on the group are replayed onto the
        /// newcomer.
        /// </summary>
        protected override void OnAdd(Agent agent)
        {
            HeroAgent heroAgent = (HeroAgent)agent;
            heroAgent.fastId = heroAgents.Add(heroAgent);
            if (heroAgent.isCaptain)
            {
                captain = heroAgent;
            }
            UpdateSpeed();
            UpdateAddOrthographicSize();
            OnHeroAddToAddGroupBuff(heroAgent);
            if (!heroAgent.isCaptain)
            {
                _fomation.Add(heroAgent);
            }
            if(!heroAgent.isCaptain)
            {
                UpdateBattleNum(heroAgent.battleNum);
            }
            if (heroAgent.iUnit.unitTypeEnum == IUnit.UnitType.Boss)
            {
                LSBattleManager.instance.OnBossAdd(heroAgent);
                // Boss units get registered with the battle manager and marked on the battle UI
                // map.
                LSBattleManager.instance.uiZhandou.AddMapSign((HeroAgent)agent, UILSZhandou.MapSignType.Boss);
            }
        }
        /// <summary>
        /// Removal mirrors OnAdd: the slot is freed through fastId, and speed and camera size are
        /// recomputed.
        /// </summary>
        protected override void OnRemove(Agent agent)
        {
            HeroAgent heroAgent = (HeroAgent)agent;
            // Read before the hero is removed, so it tells whether the group was at its space cap
            // before this loss.
            bool isFull = isHeroSpaceFull;
            if (!heroAgent.isCaptain)
            {
                _fomation.Remove(heroAgent);
            }
            if (!heroAgent.isCaptain)
            {
                UpdateBattleNum(-heroAgent.battleNum);
            }
            heroAgents.RemoveAt(heroAgent.fastId);
            UpdateSpeed();
            UpdateAddOrthographicSize();
            if (captain == heroAgent)
            {
                captain = null;
            }
            else
            {
                // The next unit is recomputed only when a full group loses a non-captain and
                // eatCount is 0 or less. In every other case the UI is only told to refresh.
                if (eatCount <= 0 && isFull)
                {
                    UpdateNextUnit(false);
                }
                else
                {
                    onGroupNextUnitStateUIChange.Execute(this, false);
                }
            }
            // Removing a boss calls both OnBossRemove and OnBossDead and takes down its map sign.
            if (heroAgent.iUnit.unitTypeEnum == IUnit.UnitType.Boss)
            {
                LSBattleManager.instance.OnBossRemove(heroAgent);
                LSBattleManager.instance.uiZhandou.RemoveMapSign((HeroAgent)agent, UILSZhandou.MapSignType.Boss);
                LSBattleManager.instance.OnBossDead(heroAgent);
            }
        }
        public bool isActive
        {
            get
            {
                return captain != null && captain.IsActive;
            }
        }
        /// <summary>
        /// A later record for the same GlobalID overwrites the earlier one.
        /// </summary>
        public void DeadFromDamage(HeroAgent agent, ref HeroDamage damage)
        {
            _heroAgentDeadDamages[agent.GlobalID] = damage;
        }
        /// <summary>
        /// With forceDead set, DoDestroyFromDead skips the death particle, the sound and the prop
        /// drop for this hero.
        /// </summary>
        public void DeadFromForce(HeroAgent agent)
        {
            agent.heroData.forceDead = true;
        }
        /// <summary>
        /// When no damage was recorded for the hero, damage keeps the default value TryGetValue
        /// gives and is passed on as is.
        /// </summary>
        public void DestroyFromDead(HeroAgent agent)
        {
            if (LSSetting.DebugLog)
            {
                Debug.Log(LockstepManager.FrameCount + ": " + agent + " dead");
            }
            HeroDamage damage;
            if (_heroAgentDeadDamages.TryGetValue(agent.GlobalID, out damage))
            {
                _heroAgentDeadDamages.Remove(agent.GlobalID);
            }
            DoDestroyFromDead(agent, ref damage, true, false);
        }
        /// <summary>
        /// Scoring happens first, then effects. A dead captain also destroys every other member
        /// with sound off and fromCaptainDead true, and each of them goes through ProcessDead with
        /// the captain's damage. OnGroupBeKill runs only after the captain itself is destroyed.
        /// </summary>
        public void DoDestroyFromDead(HeroAgent agent, ref HeroDamage damage, bool playDeadSound, bool fromCaptainDead)
        {
            ProcessDead(agent, ref damage);
            if (!agent.heroData.forceDead && agent.iUnit.unitTypeEnum != IUnit.UnitType.Boss)
            {
                Vector3 pos = agent.transform.position;
                ParticleFields xft = Pools.SpawnParticleAutoInCamera(agent.deadPrefabPath, pos);
                if (xft && playDeadSound)
                {
                    Pools.SpawnSound(BattleLSScene.sound_die, pos);
                }
            }
            // Read before Destroy, because the captain check at the end still needs it.
            bool isCaptain = agent.isCaptain;
            if (isCaptain)
            {
                // For example, a captain dying with three members alive makes ProcessDead run four
                // times, each paying the killer for one hero.
                for (int i = 0; i < heroAgents.PeakCount; ++i)
                {
                    if (heroAgents.arrayAllocation[i])
                    {
                        HeroAgent all = heroAgents[i];
                        if (all != agent)
                        {
                            DoDestroyFromDead(all, ref damage, false, true);
                        }
                    }
                }
            }
            if (!agent.heroData.forceDead)
            {
                agent.CreatePropFromHeroDead(ref damage, fromCaptainDead);
            }
            agent.Destroy();
            if (isCaptain)
            {
                OnGroupBeKill(ref damage);
            }
        }
        private Action _OnUISiwangAnimHideStart;
        /// <summary>
        /// deadScore equals killScore * (1 + biggerCount). With killScore 10 and biggerCount 2 the
        /// attacker gets 30, but only if its captain is active, as AddScore requires. This group
        /// loses soulScoreAdd * (1 + biggerCount), and SubScore floors the result at 0.
        /// </summary>
        private void ProcessDead(HeroAgent agent, ref HeroDamage deadDamage)
        {
            GroupCtrl srcGroup = deadDamage.attackGroupCtrl;
            GroupCtrl dstGroup = this;
            var heroData = agent.heroData;
            int deadScore = heroData.iUnit.killScore * (1 + heroData.biggerCount);
            if (srcGroup != null)
            {
                srcGroup.AddScore(deadScore, agent.Body.Position);
                srcGroup.AddKillHeroCount();
            }
            int deadSoulAdd = LSBattleManager.iScene.soulScoreAdd * (1 + heroData.biggerCount);
            dstGroup.SubScore(deadSoulAdd);
        }
        /// <summary>
        /// Hides any open death UI and destroys every remaining member. It empties the hero-type
        /// sequence, so the next SetHeroTypeSeq starts from an empty list, and clears the converge
        /// target.
        /// </summary>
        public void ReviveClear()
        {
            if (_siwang)
            {
                _siwang.Hide();
                _siwang = null;
            }
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    heroAgents[i].Destroy();
                }
            }
            ClearHeroTypeSeq();
            ClearConvergeHero();
        }
        /// <summary>
        /// CalcKillCount has to run before ShowKillMessage, because the message reads the
        /// attacker's new streak and first-blood flag. This group's ClearKillCount runs last, so
        /// the message can still see the victim's _killCountSerial.
        /// </summary>
        protected void OnGroupBeKill(ref HeroDamage deadDamage)
        {
            GroupCtrl attackGroup = deadDamage.attackGroupCtrl;
            if (attackGroup != null)
            {
                attackGroup.CalcKillCount();
                attackGroup.AddKillCount();
                attackGroup.onKillOther.Execute();
            }
            AddBeKillCount();
            // Then eatCount goes back to zero, so the next OnRemove check starts from no eaten
            // units.
            ResetScore();
            eatCount = 0;

            LSBattleManager.instance.OnGroupBeKill(this);
            LSBattleManager manager = LSBattleManager.instance;
            // Remote groups and replays get a kill-feed message. The local player instead gets the
            // death UI, when revive is allowed.
            if (inControl == false || LSBattleManager.isReplay)
            {
                if (attackGroup != null)
                {
                    attackGroup.ShowKillMessage(this);
                }
                else
                {
                    // No attacking group was recorded, so the message uses the attacker name
                    // carried in the damage.
                    ShowBeKillMessage(deadDamage.attackName, this);
                }
            }
            else
            {
                manager.HideEffect();
                if (LSBattleManager.canRevive)
                {
                    manager.uiZhandou.SetVisible(false);
                    UILSSiwang2 ui = UILSSiwang2.Create();
                    _siwang = ui;
                    ui.src = this;
                    ui.attackerName = deadDamage.GetName();
                    ui.Show();
                    // The lambda is created once. It captures the manager from the first call,
                    // clears _siwang, and shows the battle UI again once the hide animation
                    // starts.
                    if (_OnUISiwangAnimHideStart == null) { _OnUISiwangAnimHideStart = () => { _siwang = null; manager.uiZhandou.SetVisible(true); }; }
                    ui.onAnimHideStart = _OnUISiwangAnimHideStart;
                }
            }
            ClearKillCount();
        }
        /// <summary>
        /// Clears the HP of every current member through its heroData.
        /// </summary>
        public void SubAllHeroCtrlsHp()
        {
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    heroAgents[i].heroData.ClearHp();
                }
            }
        }
        /// <summary>
        /// Counts every occupied slot, the captain included. heroCountCalc counts only Bing units.
        /// </summary>
        public int heroCount { get { return heroAgents._Count; } }
        public int heroCountCalc
        {
            get
            {
                int count = 0;
                var allocation = heroAgents.arrayAllocation;
                for (int i = 0; i < heroAgents.PeakCount; ++i)
                {
                    if (allocation[i])
                    {
                        HeroAgent v = heroAgents[i];
                        if (v.iUnit.unitTypeEnum == IUnit.UnitType.Bing)
                        {
                            ++count;
                        }
                    }
                }
                return count;
            }
        }
        /// <summary>
        /// Adds up the space of Bing members only. The captain and other unit types take no space
        /// here.
        /// </summary>
        public int heroSpaceCalc
        {
            get
            {
                int spaceCount = 0;
                var allocation = heroAgents.arrayAllocation;
                for (int i = 0; i < heroAgents.PeakCount; ++i)
                {
                    if (allocation[i])
                    {
                        HeroAgent v = heroAgents[i];
                        if (v.iUnit.unitTypeEnum == IUnit.UnitType.Bing)
                        {
                            spaceCount += v.iUnit.space;
                        }
                    }
                }
                return spaceCount;
            }
        }
        /// <summary>
        /// For example, with unitMax 20 and Bing members of space 5, 5 and 10, the total is 20 and
        /// this returns true.
        /// </summary>
        public bool isHeroSpaceFull
        {
            get
            {
                int unit = LSBattleManager.iScene.unitMax;
                int spaceCount = heroSpaceCalc;
                if (spaceCount >= unit)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The group is never its own enemy, and groups that share a teamId are not enemies. ctrl
        /// must not be null, because ctrl.teamId is read whenever ctrl differs from this.
        /// </summary>
        public bool IsEnemy(GroupCtrl ctrl)
        {
            if (ctrl != this && ctrl.teamId != teamId)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 集火
        private HeroAgent _convergeHero;
        public HeroAgent convergeHero { get { return _convergeHero; } }
        /// <summary>
        /// The target is dropped when this group is inactive, when the target is inactive or can no
        /// longer be attacked by this group, or when it is beyond the cancel distance from the
        /// captain. isActive is tested first, so captain is non-null when the distance is read.
        /// </summary>
        private void UpdateConvergeHero()
        {
            if (_convergeHero)
            {
                if (!isActive || !_convergeHero.IsActive || !_convergeHero.CanBeAttacked(this)
                || _convergeHero.Body.Position.FastDistance(captain.Body.Position) > LSSetting.SettingConvergeHeroCancelDistance)
                {
                    ClearConvergeHero();
                }
            }
        }
        /// <summary>
        /// Setting the same target again does nothing. Any real change resets every member's
        /// formationCount through ClearFormationOpen.
        /// </summary>
        public void SetConvergeHero(HeroAgent hero)
        {
            if (_convergeHero != hero)
            {
                _convergeHero = hero;
                ClearFormationOpen();
                // The marker effect exists only for the local group. A reused effect is turned off
                // and on again to restart it on the new target, and clearing the target despawns
                // it.
                if (inControl)
                {
                    if (hero)
                    {
                        if (!_convergeXft)
                        {
                            _convergeXft = Pools.SpawnParticle(BattleLSScene.xft_converge);
                        }
                        else
                        {
                            _convergeXft.gameObject.SetActive(false);
                            _convergeXft.gameObject.SetActive(true);
                        }
                        _convergeXft.follow.Follow(hero);
                        _convergeXft.scale = hero.heroData.curEffectScale;
                    }
                    else
                    {
                        if (_convergeXft)
                        {
                            Pools.DespawnParticle(_convergeXft);
                            _convergeXft = null;
                        }
                    }
                }
            }
        }
        public void ClearConvergeHero()
        {
            SetConvergeHero(null);
        }
        private ParticleFields _convergeXft;
        #endregion

        #region 气球
        public int scoreCur { get { return _scoreCur; } }
        public int scoreMax { get { return (int)_scoreMax; } }
        public int beKillCount { get { return _beKillCount; } }
        public int killCount { get { return _killCount; } }
        public int killHeroCount { get { return _killHeroCount; } }
        public int wushaCount { get { return _wushaCount; } }
        public int chaoshenCount { get { return _chaoshenCount; } }
        public long damageValue { get { return _damageValue; } }
        public int damageBossValueInt { get { return (int)_damageBossValueInt; } }
        public long beDamagedValue { get { return _beDamagedValue; } }
        public int eatHunCount { get { return _eatHunCount; } }
        public int battleNum { get { return _battleNum; } }
        public bool isFirstBlood { get { return _isFirstBlood; } }

        /// <summary>
        /// Called with +battleNum when a hero joins, with -battleNum when it leaves, and with
        /// killScore * value when a hero grows or shrinks. The captain is left out.
        /// </summary>
        public virtual void UpdateBattleNum(int num)
        {
            _battleNum += num;
        }
        /// <summary>
        /// The setter writes all three copies. The getter reads the copy picked by the static
        /// _scoreCurIndex, so a compound update such as += reads one copy and then writes all
        /// three.
        /// </summary>
        private int _scoreCur
        {
            get
            {
                switch (_scoreCurIndex)
                {
                    case 0: return __scoreCur;
                    case 1: return __scoreCur2;
                    default: return __scoreCur3;
                }
            }
            set
            {
                __scoreCur = value;
                __scoreCur2 = value;
                __scoreCur3 = value;
            }
        }
        private ObscuredInt __scoreCur;
        private ObscuredInt __scoreCur2;
        private ObscuredInt __scoreCur3;
        /// <summary>
        /// The highest score reached. AddScore can raise it, but ResetScore and SubScore never
        /// lower it.
        /// </summary>
        private ObscuredInt _scoreMax;
        private int _beKillCount;
        private int _killCount;
        private int _killHeroCount;
        private int _wushaCount;
        private int _chaoshenCount;
        private bool _canWushaCount = true;
        private bool _canChaoshenCount = true;
        private long _damageValue;
        private ObscuredInt _damageBossValueInt;
        private long _beDamagedValue;
        private int _eatHunCount;
        private int _battleNum;
        private bool _isFirstBlood;
        /// <summary>
        /// ToHalf uses integer division, so 7 becomes 3. Any value not listed leaves the score as
        /// it is. No score event fires in boss scenes, where ranking uses boss damage.
        /// </summary>
        public void ResetScore()
        {
            switch ((DeadAddScoreType)LSBattleManager.iScene.deathAddScoreType)
            {
                case DeadAddScoreType.ToZero:
                    _scoreCur = 0;
                    break;
                case DeadAddScoreType.ToHalf:
                    _scoreCur = _scoreCur / 2;
                    break;
                case DeadAddScoreType.NoChange:
                    break;
            }
            if (!LSBattleManager.isBossScene)
            {
                onScoreChange.Execute(this);
            }
        }
        /// <summary>
        /// Points are dropped while the captain is missing or inactive, which covers kills credited
        /// after this group's own captain has died.
        /// </summary>
        public void AddScore(int score, Vector2d pos)
        {
            if (captain == null || !captain.IsActive) { return; }
            _scoreCur += score;
            _scoreMax = Mathf.Max(_scoreCur, (int)_scoreMax);
            // The floating popup appears only for the local group, with positive points, outside
            // Survival and boss scenes.
            if (LSBattleManager.iScene.typeEnum != obneto.game.model.ISceneType.Survival
                 && LSBattleManager.isBossScene == false
                && inControl == true
                && score > 0)
            {
                captain.ShowAddScore(score, pos);
            }
            if (!LSBattleManager.isBossScene)
            {
                onScoreChange.Execute(this);
            }
        }
        /// <summary>
        /// The result is clamped at zero. For example, 5 minus 8 gives 0.
        /// </summary>
        public void SubScore(int score)
        {
            _scoreCur -= score;
            _scoreCur = Mathf.Max(0, _scoreCur);
            if (!LSBattleManager.isBossScene)
            {
                onScoreChange.Execute(this);
            }
        }
        public void AddKillCount()
        {
            _killCount++;
        }
        public void AddBeKillCount()
        {
            _beKillCount++;
        }
        public void AddKillHeroCount()
        {
            _killHeroCount++;
            onAddKillHeroCount.Execute();
        }
        public void AddEatHunCount()
        {
            _eatHunCount++;
            onEatHun.Execute();
        }
        public void AddDamageValue(long value)
        {
            _damageValue += value;
        }
        /// <summary>
        /// The long is narrowed with ToInt before it is added to the int counter. Score listeners
        /// hear of it only in boss scenes.
        /// </summary>
        public void AddDamageBossValue(long value)
        {
            _damageBossValueInt += value.ToInt();
            if (LSBattleManager.isBossScene)
            {
                onScoreChange.Execute(this);
            }
        }
        public void AddBeDamagedValue(long value)
        {
            _beDamagedValue += value;
        }
        /// <summary>
        /// value is signed. Growth fires onBigger. Shrinking costs souls: with value -2 and
        /// soulScoreAdd 5, SubScore(10) is called. In both cases battleNum moves by killScore *
        /// value.
        /// </summary>
        public void OnHeroBiggerChange(HeroAgent ctrl, int value)
        {
            UpdateSpeed();
            UpdateAddOrthographicSize();
            UpdateBattleNum(ctrl.iUnit.killScore * value);
            if (value > 0)
            {
                onBigger.Execute();
            }
            else
            {
                SubScore(-value * LSBattleManager.iScene.soulScoreAdd);
            }
        }
        public ActionList onKillOther = new ActionList();
        public ActionList<GroupCtrl> onScoreChange = new ActionList<GroupCtrl>();

        /// <summary>
        /// _killCountSerial counts kills since this group's last death. _killCountSerialInTime
        /// counts a quick chain, which restarts when the frame gap since the previous kill goes
        /// over the window for the current chain length (setting seconds * LSConst._1S_DeltaFrame).
        /// </summary>
        public void CalcKillCount()
        {
            int curFrame = LockstepManager.FrameCount;
            _killCountSerial++;
            int dif = curFrame - _lastSerialTime;
            // For example, with a chain of 1, a second kill after the double-kill window resets
            // the chain to 0, and the increment below makes it 1 again. A chain of 0 matches no
            // case, so the first kill never resets.
            if ((_killCountSerialInTime == 1 && dif > LSSetting.SettingDoubleKillTime * LSConst._1S_DeltaFrame) ||
                (_killCountSerialInTime == 2 && dif > LSSetting.SettingTripleKillTime * LSConst._1S_DeltaFrame) ||
                (_killCountSerialInTime == 3 && dif > LSSetting.SettingFourKillTime * LSConst._1S_DeltaFrame) ||
                (_killCountSerialInTime >= 4 && dif > LSSetting.SettingFiveKillTime * LSConst._1S_DeltaFrame))
            {
                _killCountSerialInTime = 0;
                _canWushaCount = true;
            }
            _killCountSerialInTime++;
            _lastSerialTime = curFrame;

            LSBattleManager manager = LSBattleManager.instance;
            // First blood goes only to the first call in the battle, the one that finds
            // hasFirstBlood unset. Every later kill clears _triggerFirstBlood.
            if (manager.hasFirstBlood)
            {
                _triggerFirstBlood = false;
            }
            else
            {
                manager.hasFirstBlood = true;
                _triggerFirstBlood = true;
                _isFirstBlood = true;
            }
            // wusha is counted once per quick chain, when the chain reaches 5, and the flag comes
            // back only when the chain resets or the group dies. chaoshen is counted once per
            // life, at 8 kills since the last death.
            if (_canWushaCount && _killCountSerialInTime >= 5)
            {
                _wushaCount++;
                _canWushaCount = false;
            }
            if (_canChaoshenCount && _killCountSerial >= 8)
            {
                _chaoshenCount++;
                _canChaoshenCount = false;
            }
        }
        //死亡后清除统计数据
        public void ClearKillCount()
        {
            // Only streak state is reset here. The lifetime totals such as _killCount, _wushaCount
            // and _chaoshenCount are kept.
            _killCountSerial = 0;
            _killCountSerialInTime = 0;
            _lastSerialTime = 0;
            _triggerFirstBlood = false;
            _canWushaCount = true;
            _canChaoshenCount = true;
        }
        protected int _killCountSerial;
        protected int _killCountSerialInTime;
        protected int _lastSerialTime;
        protected bool _triggerFirstBlood;
        public ActionList onAddKillHeroCount = new ActionList();
        public ActionList onEatHun = new ActionList();
        public ActionList onBigger = new ActionList();
        /// <summary>
        /// Used when a death has no attacking group. It shows the victim on the left with the given
        /// description text.
        /// </summary>
        public void ShowBeKillMessage(string desText, GroupCtrl beKillGroup)
        {
            UILSZhandou messageBox = LSBattleManager.instance.uiZhandou;
            KillMsgShow param = new KillMsgShow()
            {
                left = beKillGroup.name,
                leftColor = beKillGroup.GetColor(),
                text = desText,
                type = KillType.BeKill,
            };
            messageBox.ShowKillMsg(ref param);
        }
        /// <summary>
        /// Priority goes first blood, then a quick chain of 2 or more, then a life streak of 3 or
        /// more, then a normal kill. The normal case checks the victim's own streak to pick its
        /// text and sound.
        /// </summary>
        public void ShowKillMessage(GroupCtrl right)
        {
            UILSZhandou messageBox = LSBattleManager.instance.uiZhandou;
            KillMsgShow param = new KillMsgShow()
            {
                left = name,
                leftColor = GetColor(),
                right = right.name,
                rightColor = right.GetColor(),
            };
            if (_triggerFirstBlood)
            {
                param.type = KillType.Chaoshen;
                param.text = LSData.Local("第一滴血_提示语");
                Pools.SpawnSound(BattleLSScene.yy_1xue);
            }
            else if (_killCountSerialInTime >= 2)
            {
                switch (_killCountSerialInTime)
                {
                    case 2:
                        param.type = KillType.Kill2;
                        Pools.SpawnSound(BattleLSScene.yy_2sha);
                        break;
                    case 3:
                        param.type = KillType.Kill3;
                        Pools.SpawnSound(BattleLSScene.yy_3sha);
                        break;
                    case 4:
                        param.type = KillType.Kill4;
                        Pools.SpawnSound(BattleLSScene.yy_4sha);
                        break;
                    case 5:
                        param.type = KillType.Kill5;
                        Pools.SpawnSound(BattleLSScene.yy_5sha);
                        break;
                    default:
                        // A chain of 6 or more shows the Kill5 type with the six-kill sound. Only
                        // a chain of exactly 6 also sends a CSPushGameEvent to the server.
                        if (_killCountSerialInTime == 6)
                        {
                            LSNetwork.instance.SendIProtoObject(new CSPushGameEvent()
                            {
                                uid = LSBattleManager.ctrlUid,
                                roomId = LSBattleManager.roomId,
                                type = GameEventType.GameEvent_SixKill,
                            });
                        }
                        param.type = KillType.Kill5;
                        Pools.SpawnSound(BattleLSScene.yy_6sha);
                        break;
                }
                // The localization key is built by putting the chain count in front of a fixed
                // suffix, so every possible chain length needs its own key.
                param.text = LSData.Local(_killCountSerialInTime + "杀_提示语");
            }
            else if (_killCountSerial >= 3)
            {
                param.type = KillType.Chaoshen;
                switch (_killCountSerial)
                {
                    case 3:
                        param.text = LSData.Local("大杀特杀_提示语");
                        Pools.SpawnSound(BattleLSScene.yy_3liansha);
                        break;
                    case 4:
                        param.text = LSData.Local("已经暴走_提示语");
                        Pools.SpawnSound(BattleLSScene.yy_4liansha);
                        break;
                    case 5:
                        param.text = LSData.Local("无人可挡_提示语");
                        Pools.SpawnSound(BattleLSScene.yy_5liansha);
                        break;
                    case 6:
                        param.text = LSData.Local("主宰比赛_提示语");
                        Pools.SpawnSound(BattleLSScene.yy_6liansha);
                        break;
                    case 7:
                        param.text = LSData.Local("接近神了_提示语");
                        Pools.SpawnSound(BattleLSScene.yy_7liansha);
                        break;
                    default:
                        param.text = LSData.Local("已经超神_提示语");
                        Pools.SpawnSound(BattleLSScene.yy_8liansha);
                        break;
                }
            }
            else
            {
                param.type = KillType.Normal;
                if (right._killCountSerial >= 3)
                {
                    param.text = LSData.Local("终结_提示语");
                    Pools.SpawnSound(BattleLSScene.yy_zhongjie);
                }
                else
                {
                    param.text = LSData.Local("消灭_提示语");
                }
            }
            messageBox.ShowKillMsg(ref param);
        }
        /// <summary>
        /// For example, scores of 50 and 30 give -(20), which is negative, so the higher score
        /// sorts first. Equal values fall back to uid - other.uid.
        /// </summary>
        public int CompareTo(GroupCtrl other)
        {
            int value = 0;
            if (LSBattleManager.isBossScene)
            {
                value = -(damageBossValueInt - other.damageBossValueInt);
            }
            else
            {
                value = -(this.scoreCur - other.scoreCur);
            }
            if (value == 0)
            {
                return this.uid - other.uid;
            }
            return value;
        }
        #endregion

        #region 星球大战
        /// <summary>
        /// Adds up the fixed-point radius of every member, the captain included.
        /// </summary>
        public long GetSumRadius()
        {
            long sumRadius = 0;
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    sumRadius += heroAgents[i].radius;
                }
            }
            return sumRadius;
        }
        [NonSerialized]
        public float addOrthographicSize;
        [NonSerialized]
        public float addOrthographicSize2;
        /// <summary>
        /// Sums space over all members, the captain included, and separately sums (scale - 1) *
        /// space. A hero with scale 1.5 and space 2 adds 2 to the first total and 1.0 to the
        /// second.
        /// </summary>
        private void UpdateAddOrthographicSize()
        {
            addOrthographicSize = 0;
            addOrthographicSize2 = 0;
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    HeroAgent hero = heroAgents[i];
                    float curScale = hero.heroData.curScale.ToFloat();
                    int space = hero.iUnit.space;
                    addOrthographicSize += space;
                    addOrthographicSize2 += (curScale - 1) * space;
                }
            }
        }

        /// <summary>
        /// With no members it returns early, leaving the divide below with a nonzero count. The
        /// fixed-point average speed is cut by SettingHeroSpeedDecay per unit of Bing space and
        /// floored at FixedMath.One.
        /// </summary>
        public void UpdateSpeed()
        {
            int heroCount = this.heroCount;
            if (heroCount == 0) { return; }
            long sumSpeed = 0;
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    HeroData hero = heroAgents[i].heroData;
                    sumSpeed = sumSpeed.Add(hero.curSpeed);
                }
            }
            sumSpeed = sumSpeed.Div(heroCount);
            // For example, an average of 3.0 with decay 0.02 and space 10 gives 3.0 * (1 - 0.2) =
            // 2.4. The floor of one is applied before the buff multipliers.
            long speed = FixedMath.Max(FixedMath.One, sumSpeed.Mul(FixedMath.One - LSSetting.SettingHeroSpeedDecay.Mul(heroSpaceCalc)));
            speed = speed.Mul(buff_jiasu).Mul(buff_lastminute_jiasu);
            // Every member gets the same group speed, so the members move together.
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    HeroAgent hero = heroAgents[i];
                    hero.SetSpeedAveraging(speed);
                }
            }
        }

        #endregion

        #region 星星

        /// <summary>
        /// Matches the capacity the sequence list is created with.
        /// </summary>
        public int heroTypeSeqMax
        {
            get
            {
                return 3;
            }
        }
        private int _heroTypeSeqIndex;
        private IUnitLv _nextUnit;
        private int _nextUnitFormationIndex;
        private FastList<IUnitLv> _heroTypeSeq = new FastList<IUnitLv>(3);
        public FastList<IUnitLv> GetHeroTypeSeq()
        {
            return _heroTypeSeq;
        }
        /// <summary>
        /// Appends at most heroTypeSeqMax units and leaves the existing entries in place.
        /// ClearHeroTypeSeq is what empties it.
        /// </summary>
        public void SetHeroTypeSeq(List<IUnitLv> iUnits)
        {
            for (int i = 0; i < Math.Min(heroTypeSeqMax, iUnits.Count); ++i)
            {
                _heroTypeSeq.Add(iUnits[i]);
            }
        }
        public void ClearHeroTypeSeq()
        {
            _heroTypeSeq.FastClear();
            _heroTypeSeqIndex = 0;
        }

        /// <summary>
        /// 获取下一个英雄
        /// </summary>
        /// <returns></returns>
        public IUnitLv GetNextHeroType(out int formationIndex)
        {
            formationIndex = _heroTypeSeqIndex;
            var seq = _heroTypeSeq;
            var c = seq[_heroTypeSeqIndex++];
            if (_heroTypeSeqIndex >= seq.Count)
            {
                _heroTypeSeqIndex = 0;
            }
            return c;
        }

        List<int> _calcCount = new List<int>();
        public void UpdateNextUnit(bool fullChange)
        {
            int temp;
            UpdateNextUnit(out temp, fullChange);
        }
        /// <summary>
        /// Adds up the space of non-captain, non-summon members for each formation slot and picks
        /// the slot with the least. For example, space [4, 2, 2] picks slot 1, because the strict
        /// &lt; keeps the lowest index on a tie. Members whose formationIndex is out of range are
        /// ignored.
        /// </summary>
        public IUnitLv UpdateNextUnit(out int minFormationIndex, bool fullChange)
        {
            _calcCount.Clear();
            for (int i = 0; i < _heroTypeSeq.Count; ++i)
            {
                _calcCount.Add(0);
            }
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    HeroAgent hero = heroAgents[i];
                    if (!hero.isCaptain && !hero.isSummon)
                    {
                        int index = hero.formationIndex;
                        if (index >= 0 && index < _calcCount.Count)
                        {
                            _calcCount[index] += hero.iUnit.space;
                        }
                    }
                }
            }
            int min = int.MaxValue;
            minFormationIndex = -1;
            for (int i = 0; i < _calcCount.Count; ++i)
            {
                int c = _calcCount[i];
                if (c < min)
                {
                    min = c;
                    minFormationIndex = i;
                }
            }
            // min stays at int.MaxValue only when the sequence is empty, and then this throws.
            if (min == int.MaxValue)
            {
                throw new System.Exception("can't run this line.");
            }
            IUnitLv next = null;
            // The loop ends with next equal to _heroTypeSeq[minFormationIndex].
            for (int i = 0; i < _heroTypeSeq.Count; ++i)
            {
                if (minFormationIndex == i)
                {
                    next = _heroTypeSeq[i];
                    break;
                }
            }
            _nextUnit = next;
            _nextUnitFormationIndex = minFormationIndex;
            onGroupNextUnitStateUIChange.Execute(this, fullChange);
            return _nextUnit;
        }
        public void OnGroupEatCountChange()
        {
            onGroupNextUnitStateUIChange.Execute(this, false);
        }
        /// <summary>
        /// Returns the cached result of the last UpdateNextUnit without recomputing it.
        /// </summary>
        public IUnitLv GetNextUnit(out int minFormationIndex)
        {
            minFormationIndex = _nextUnitFormationIndex;
            return _nextUnit;
        }
        public IUnitLv GetNextUnit()
        {
            return _nextUnit;
        }

        public ActionList<GroupCtrl, bool> onGroupNextUnitStateUIChange = new ActionList<GroupCtrl, bool>();
        #endregion

        #region 移动
        /// <summary>
        /// A press (OnDown) drops the converge target first. Every member then receives the same
        /// point and command type.
        /// </summary>
        public void ExecuteCommandPos(CommandPos value)
        {
            Vector2d pos = new Vector2d(value.x, value.y);
            CommandPos.Type type = value.type;
            if (type == CommandPos.Type.OnDown)
            {
                //手动把小怪拉到一个位置,把要集火的英雄取消
                ClearConvergeHero();
            }

            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    HeroAgent hero = heroAgents[i];
                    hero.Execute(pos, type);
                }
            }
        }

        /// <summary>
        /// Created lazily on first access. DeactivateMoveGroup nulls it, so the next access builds
        /// a fresh group.
        /// </summary>
        public MovementGroup moveGroup
        {
            get
            {
                if (_moveGroup == null)
                {
                    _moveGroup = MovementGroupHelper.CreateGroup();
                }
                return _moveGroup;
            }
        }
        private MovementGroup _moveGroup;

        public void InitializeMoveGroup()
        {
        }
        public void DeactivateMoveGroup()
        {
            if (_moveGroup != null)
            {
                _moveGroup.Deactivate();
                _moveGroup = null;
            }
        }

        #endregion

        #region CaptainSkill

        public ISkill captainSkill { get { return _captainSkill; } }
        /// <summary>
        /// Reports whether the cooldown counter has reached its maximum. With no skill it is always
        /// false.
        /// </summary>
        public bool captainSkillCDFinish
        {
            get
            {
                if (_captainSkill != null)
                {
                    return _captainSkillCur >= _captainSkillMax;
                }
                return false;
            }
        }
        /// <summary>
        /// Sets the counter to full, so the next active simulation frame grants a charge.
        /// </summary>
        public void ClearCDInGuide()
        {
            _captainSkillCur = _captainSkillMax;
            OnCaptainSkillCDChange();
        }

        private ISkill _captainSkill;
        private int _captainSkillCur;
        /// <summary>
        /// Starts at int.MaxValue, so the cooldown never completes until a skill is initialized.
        /// </summary>
        private int _captainSkillMax = int.MaxValue;
        private int _captainSkillCount;

        public Action<int, int, int> onCaptainSkillCDChange;
        private void OnCaptainSkillCDChange()
        {
            if (onCaptainSkillCDChange != null)
            {
                onCaptainSkillCDChange(_captainSkillCur, _captainSkillMax, _captainSkillCount);
            }
        }

        /// <summary>
        /// storeCount, but never below 1, while a skill exists, and 0 with no skill.
        /// </summary>
        public int _captainSkillCountMax
        {
            get
            {
                if (_captainSkill != null)
                {
                    return _captainSkill.storeCount > 1 ? _captainSkill.storeCount : 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// A skillId of zero or less leaves the previous skill state alone. The cooldown is counted
        /// in frames, taken from the debug override when it is positive and otherwise from the
        /// cooldown scaled by king level.
        /// </summary>
        public void InitializeCaptainSkill(int skillId)
        {
            if (skillId > 0)
            {
                this._captainSkill = ProtoItemManager.getIItem<ISkill>(skillId);
                this._captainSkillCur = 0;
                this._captainSkillMax = LSSetting.DebugCaptainSkillCD > 0 ? LSSetting.DebugCaptainSkillCD : GroupLineup.GetUpgrade(kingLevel, _captainSkill.cooldown, _captainSkill.cooldownUpgrade).ToFrame();
                this._captainSkillCount = 0;
            }
        }
        private void DeactivateCaptainSkill()
        {
        }
        /// <summary>
        /// Buffs are simulated even when the guide holds captain-skill charging. Charging only
        /// advances while the group is active.
        /// </summary>
        private void SimulateCaptainSkil()
        {
            if (_buffSystem != null)
            {
                _buffSystem.Simulate();
            }
            if (LSBattleManager.curType == LSBattleType.Guide && LSBattleManager.instance.guideSimulateCaptainSkill == false)
            {
                return;
            }
            if (_captainSkill != null)
            {
                if (isActive)
                {
                    // The counter climbs to max, and then each frame adds a charge until the cap.
                    // It restarts only while charges are still below the cap. With storeCount 2
                    // and max 300, the first charge comes at frame 300, the counter goes back to
                    // 0, and the second charge comes 300 frames later with the counter held at
                    // 300.
                    if (_captainSkillCur < _captainSkillMax)
                    {
                        _captainSkillCur++;
                    }
                    else
                    {
                        if (_captainSkillCount < _captainSkillCountMax)
                        {
                            _captainSkillCount++;
                            if (_captainSkillCount < _captainSkillCountMax)
                            {
                                _captainSkillCur = 0;
                            }
                        }
                    }
                    OnCaptainSkillCDChange();
                }
            }
        }

        /// <summary>
        /// Needs an active group and at least one charge. A Buff skill is added to the group at the
        /// king level. An Attack skill works out a target offset from the captain before it is
        /// dispatched.
        /// </summary>
        public void ExecuteCatpainSkill(CommandGroupOperation value)
        {
            if (!isActive || _captainSkillCount <= 0) { return; }
            ISkill skill = captainSkill;
            bool skillExecute = false;
            switch (captainSkill.skillTypeEnum)
            {
                case SkillType.Buff:
                    {
                        captain.PlayCaptainSkillAnim();
                        if (_buffSystem != null)
                        {
                            _buffSystem.Add(captainSkill, _lineup.kingLevel);
                            skillExecute = true;
                        }
                    }
                    break;
                case SkillType.Attack:
                    {
                        if (skill.bulletLinkTypeEnum != BulletLinkType.Link)
                        {
                            captain.PlayCaptainSkillAnim();
                        }
                        var pos = new Lockstep.Vector2d();
                        if (value.xSpecified && value.ySpecified)
                        {
                            pos.x = value.x;
                            pos.y = value.y;
                            if (skill.bulletTypeEnum == BulletType.Region)
                            {
                                // A Region target beyond range is pulled back to the range along
                                // the same direction, with FastMagnitude compared against the
                                // squared range. A Direction target is always stretched to full
                                // range.
                                if (pos.FastMagnitude() > skill.skillRange * skill.skillRange)
                                {
                                    pos.Normalize();
                                    pos *= skill.skillRange;
                                }
                            }
                            else if (skill.bulletTypeEnum == BulletType.Direction)
                            {
                                pos.Normalize();
                                pos *= skill.skillRange;
                            }
                        }
                        else
                        {
                            // With no coordinates given, the skill fires straight ahead of the
                            // captain at full range.
                            Vector2d rot = captain.Body.Rotation.ToDirection();
                            rot.Normalize();
                            pos = rot * skill.skillRange;
                        }
                        skillExecute = ExecuteCaptainSkill(ref pos);
                    }
                    break;
            }
            if (skillExecute)
            {
                if (!string.IsNullOrEmpty(skill.castSound))
                {
                    Pools.SpawnSound(skill.castSoundAssetName, captain.transform.position);
                }
                // When the charges were at the cap, the counter was held at max, so it restarts
                // here to begin recharging. For example, with cap 2 and 2 charges, the counter
                // goes to 0 and one charge is left. Below the cap the counter is already running.
                if (_captainSkillCount >= _captainSkillCountMax)
                {
                    _captainSkillCur = 0;
                }
                _captainSkillCount--;
                OnCaptainSkillCDChange();
            }
        }
        public void OnCaptainSkillMoveStart(int index)
        {
        }
        /// <summary>
        /// Handles aiming from input. While the drag is in progress the region or direction
        /// indicator is shown. When it finishes, or the group goes inactive, the indicator is
        /// hidden, and a finished drag that was not cancelled sends the skill through
        /// LSBattleManager.
        /// </summary>
        public void OnCaptainSkillMove(int index, Vector3 pos, bool finish, bool cancel)
        {
            {
                ISkill skill = captainSkill;
                switch (skill.bulletTypeEnum)
                {
                    case BulletType.Region:
                        {
                            if (finish || !isActive)
                            {
                                if (_skillRegion)
                                {
                                    _skillRegion.Hide();
                                }
                                if (finish && !cancel)
                                {
                                    // The z component is used as a scale factor on the normalized
                                    // x/y direction, so the offset is direction * z * skillRange.
                                    float side = pos.z;
                                    pos.z = 0;
                                    pos = pos.normalized * side * skill.skillRange.ToFloat();
                                    LSBattleManager.instance.SendCaptainSkill(this, new Vector2d(pos.x, pos.y), false);
                                }

                            }
                            else
                            {
                                if (!_skillRegion)
                                {
                                    _skillRegion = SkillRegion.Create();
                                }
                                if (!_skillRegion.isShow)
                                {
                                    _skillRegion.Show(skill);
                                }
                                _skillRegion.SetCancel(cancel);
                                _skillRegion.SetPosition(captain.transform.localPosition, pos);
                            }
                        }
                        break;
                    case BulletType.Direction:
                        {
                            if (finish || !isActive)
                            {
                                if (_skillDirection)
                                {
                                    _skillDirection.Hide();
                                }
                                if (finish && !cancel)
                                {
                                    // For a direction skill only the direction of the drag counts,
                                    // and the offset is always set to full range.
                                    pos = pos.normalized * skill.skillRange.ToFloat();
                                    LSBattleManager.instance.SendCaptainSkill(this, new Vector2d(pos.x, pos.y), false);
                                }
                            }
                            else
                            {
                                if (!_skillDirection)
                                {
                                    _skillDirection = SkillDirection.Create();
                                }
                                if (!_skillDirection.isShow)
                                {
                                    _skillDirection.Show();
                                    _skillDirection.SetLength(skill.skillRange.ToFloat());
                                }
                                _skillDirection.SetCancel(cancel);
                                _skillDirection.SetDirection(captain.transform.localPosition, pos);
                            }
                        }
                        break;
                    default:
                        {
                            if (finish && !cancel)
                            {
                                // Skills with no aiming shape are sent without a position.
                                LSBattleManager.instance.SendCaptainSkill(this, false);
                            }
                        }
                        break;
                }
            }
        }
        private SkillDirection _skillDirection;
        private SkillRegion _skillRegion;

        #endregion

        #region Buff

        private BuffSystem _buffSystem;
        public bool buff_wudi;
        /// <summary>
        /// These multipliers start at FixedMath.One. OnBuffChange adds a buff's value when the buff
        /// arrives and subtracts it when the buff ends, so a jiasu value of 0.5 moves 1.0 to 1.5
        /// and back again.
        /// </summary>
        public long buff_jiasu = Lockstep.FixedMath.One;
        public long buff_lastminute_jiasu = Lockstep.FixedMath.One;
        public long buff_gongjitisheng = Lockstep.FixedMath.One;
        public long buff_shengmingtisheng = Lockstep.FixedMath.One;
        /// <summary>
        /// Counts the active instances of each IBuff, kept up to date by GroupBuffChixuChange.
        /// </summary>
        public Dictionary<IBuff, int> buff_chixu = new Dictionary<IBuff, int>();
        public ActionList<IBuff, bool, int> onGroupBuffChixuChange = new ActionList<IBuff, bool, int>();
        /// <summary>
        /// Replays every active group buff onto a hero that has just joined. The last argument is
        /// true here and false for live changes in OnBuffChange.
        /// </summary>
        public void OnHeroAddToAddGroupBuff(HeroAgent heroAgent)
        {
            if (_buffSystem == null) { return; }
            Lockstep.FastBucket<Buff> buffs = _buffSystem.buffs;
            for (int i = 0; i < buffs.PeakCount; ++i)
            {
                if (buffs.arrayAllocation[i])
                {
                    Buff buff = buffs[i];
                    heroAgent.OnGroupBuffChange(buff, true, true);
                }
            }
        }
        private void RemoveHeroBuff(BuffType type)
        {
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    HeroAgent hero = heroAgents[i];
                    hero.RemoveBuff(type);
                }
            }
        }
        /// <summary>
        /// After the type-specific work, every member is told about the change. The huifu heal
        /// applies only when the buff is added, as a percentage heal on each member.
        /// </summary>
        private void OnBuffChange(Buff buff, bool add)
        {
            switch (buff.type)
            {
                case BuffType.jiasu:
                    {
                        if (add)
                        {
                            buff_jiasu = buff_jiasu.Add(buff.value);
                        }
                        else
                        {
                            buff_jiasu = buff_jiasu.Sub(buff.value);
                        }
                        UpdateSpeed();
                        if (buff.iBuff == LSData.yidongjiasuYaoshui)
                        {
                            GroupBuffChixuChange(buff, add);
                        }
                    }
                    break;
                case BuffType.wudi:
                    {
                        // Both invulnerability and invisibility remove chaofeng from the members,
                        // and invulnerability also removes yuandidazhuan.
                        buff_wudi = add;
                        if (add)
                        {
                            RemoveHeroBuff(BuffType.chaofeng);
                            RemoveHeroBuff(BuffType.yuandidazhuan);
                        }
                    }
                    break;
                case BuffType.yinshen:
                    {
                        if (add)
                        {
                            RemoveHeroBuff(BuffType.chaofeng);
                        }
                    }
                    break;
                case BuffType.huifu:
                    {
                        if (add)
                        {
                            long value = buff.value;
                            for (int i = 0; i < heroAgents.PeakCount; ++i)
                            {
                                if (heroAgents.arrayAllocation[i])
                                {
                                    HeroAgent hero = heroAgents[i];
                                    hero.OnHealPercent(value);
                                }
                            }
                        }
                    }
                    break;
                case BuffType.gongjitisheng:
                    {
                        if (add)
                        {
                            buff_gongjitisheng = buff_gongjitisheng.Add(buff.value);
                        }
                        else
                        {
                            buff_gongjitisheng = buff_gongjitisheng.Sub(buff.value);
                        }
                        GroupBuffChixuChange(buff, add);
                    }
                    break;
                case BuffType.shengmingtisheng:
                    {
                        if (add)
                        {
                            buff_shengmingtisheng = buff_shengmingtisheng.Add(buff.value);
                        }
                        else
                        {
                            buff_shengmingtisheng = buff_shengmingtisheng.Sub(buff.value);
                        }
                        GroupBuffChixuChange(buff, add);
                    }
                    break;
                default:
                    break;
            }
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    HeroAgent hero = heroAgents[i];
                    hero.OnGroupBuffChange(buff, add, false);
                }
            }
        }
        /// <summary>
        /// Keeps the per-buff count at zero or above and sends the new count along with the add or
        /// remove flag.
        /// </summary>
        private void GroupBuffChixuChange(Buff buff,bool add)
        {
            int oldCount = 0;
            IBuff iBuff = buff.iBuff;
            this.buff_chixu.TryGetValue(iBuff, out oldCount);
            if (add)
            {
                oldCount++;
            }
            else
            {
                oldCount--;
                if(oldCount<0)
                {
                    oldCount = 0;
                }
            }
            this.buff_chixu[iBuff] = oldCount;
            onGroupBuffChixuChange.Execute(iBuff, add, oldCount);
        }
        #endregion

        #region Release

        /// <summary>
        /// Shows the emoji on the captain. Without a captain it does nothing.
        /// </summary>
        public void ExecuteEmoji(int emoji)
        {
            if (captain != null)
            {
                captain.ShowEmoji(emoji);
            }
        }

        #endregion

        #region 吃

        private Dictionary<IUnit, int> _countBing ;
        public Dictionary<IUnit, int> countBing { get { return _countBing; } }
        /// <summary>
        /// The dictionary is created on first use, so countBing returns null until something has
        /// been counted.
        /// </summary>
        public void CountEatHun(IUnit unit)
        {
            if(_countBing==null)
            {
                _countBing = new Dictionary<IUnit, int>();
            }
            int meetCount = 0;
            _countBing.TryGetValue(unit, out meetCount);
            _countBing[unit] = ++meetCount;
        }
        private Dictionary<IUnit, int> _countCaptain;
        public Dictionary<IUnit, int> countCaptain { get { return _countCaptain; } }
        public void CountCaptain(IUnit unit)
        {
            if(_countCaptain==null)
            {
                _countCaptain = new Dictionary<IUnit, int>();
            }
            int meetCount = 0;
            _countCaptain.TryGetValue(unit, out meetCount);
            _countCaptain[unit] = ++meetCount;
        }
        #endregion

        #region 树丛可见
        private Dictionary<int, int> __shucongCanSee;        //树丛可见记录
        /// <summary>
        /// Fetched once from LSBattleManager for this group on first use and then cached.
        /// </summary>
        private Dictionary<int, int> _shucongCanSee
        {
            get
            {
                if (__shucongCanSee == null)
                {
                    __shucongCanSee = LSBattleManager.instance.GetTeamShucongCanSee(this);
                }
                return __shucongCanSee;
            }
        }
        public bool CanSeeShucong(int shucongId)
        {
            return _shucongCanSee.ContainsKey(shucongId);
        }
        /// <summary>
        /// Counts how many heroes of this group are in each bush. For example, two heroes entering
        /// give counts 1 and 2, and only the first call returns true.
        /// </summary>
        public bool EnterShucong(int shucongId, HeroAgent hero)
        {
            int enterCount;
            bool firstEnter = false;
            if (!_shucongCanSee.TryGetValue(shucongId, out enterCount))
            {
                enterCount = 0;
                firstEnter = true;
            }
            _shucongCanSee[shucongId] = ++enterCount;
            return firstEnter;
        }
        /// <summary>
        /// Returns true only when the last hero leaves and the entry is removed. Leaving a bush
        /// that was never entered returns false and changes nothing.
        /// </summary>
        public bool LeaveShucong(int shucongId, HeroAgent hero)
        {
            int enterCount;
            bool lastLeave = false;
            if (_shucongCanSee.TryGetValue(shucongId, out enterCount))
            {
                if (--enterCount <= 0)
                {
                    _shucongCanSee.Remove(shucongId);
                    lastLeave = true;
                }
                else
                {
                    _shucongCanSee[shucongId] = enterCount;
                }
            }
            return lastLeave;
        }
        #endregion

        #region Formation

        protected Formation _fomation = new Formation();
        public FormationType formationType { get { return _fomation.type; } set { _fomation.type = value; } }
        public bool formationOpen { get; set; }
        /// <summary>
        /// Sets every member's formationCount to 1, leaves open mode, and applies the chosen
        /// formation type.
        /// </summary>
        public void ExecuteFormationClick(FormationType type)
        {
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    HeroAgent hero = heroAgents[i];
                    hero.formationCount = 1;
                }
            }
            formationOpen = false;
            formationType = type;
        }
        public void ClearFormationOpen()
        {
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    HeroAgent hero = heroAgents[i];
                    hero.formationCount = 0;
                }
            }
            formationOpen = false;
        }
        /// <summary>
        /// Member counts are reset only when the group moves into open mode. A repeated open call
        /// just changes the type.
        /// </summary>
        public void ExecuteFormationOpen(FormationType type)
        {
            if (!formationOpen)
            {
                ClearFormationOpen();
                formationOpen = true;
            }
            formationType = type;
        }
        public void ExecuteFormationClose(FormationType type)
        {
            formationOpen = false;
            formationType = type;
        }
        public bool findHeroOpen { get; set; }
        /// <summary>
        /// OnRemove reads this when deciding whether to recompute the next unit, and OnGroupBeKill
        /// sets it back to zero.
        /// </summary>
        public int eatCount { get; set; }
        public void ExecuteAttack(bool value)
        {
            findHeroOpen = value;
        }
        #endregion

        #region Skill

        /// <summary>
        /// Picks the handler by the skill's idHash. An unknown id returns false, so
        /// ExecuteCatpainSkill uses up no charge.
        /// </summary>
        private bool ExecuteCaptainSkill(ref Vector2d pos)
        {
            ISkill skill = captainSkill;
            int id = skill.idHash;
            if (id == LSData.hash_队长技闪现)
            {
                return _Execute_队长技闪现(skill, ref pos);
            }
            else if (id == LSData.hash_队长技飓风 || id == LSData.hash_队长技飞斧)
            {
                return _Execute_队长技扔标(skill, ref pos);
            }
            else if (id == LSData.hash_队长技导弹 || id == LSData.hash_队长技水泡
                    || id == LSData.hash_队长技暴雪 || id == LSData.hash_队长技猛兽)
            {
                return _Execute_队长技扔区域(skill, ref pos);
            }
            else if (id == LSData.hash_队长技地雷 || id == LSData.hash_队长技捕兽夹)
            {
                return _Execute_队长技扔地雷(skill, ref pos);
            }
            else if (id == LSData.hash_队长技飞钩)
            {
                return _Execute_队长技飞钩(skill, ref pos);
            }
            return false;
        }
        /// <summary>
        /// Moves every member that can move to a walkable spot found from its own position along
        /// the offset, turns it to face the offset, and resets its click, interpolation, velocity
        /// and behavior tree. It returns true even if no member moved.
        /// </summary>
        private bool _Execute_队长技闪现(ISkill skill, ref Vector2d pos)
        {
            if (inControl)
            {
                LSBattleManager.instance.ResetCameraSmoothTime();
            }
            LSBattleManager instance = LSBattleManager.instance;
            for (int i = 0; i < heroAgents.PeakCount; ++i)
            {
                if (heroAgents.arrayAllocation[i])
                {
                    HeroAgent hero = heroAgents[i];
                    if (hero.CanMove())
                    {
                        if (!string.IsNullOrEmpty(skill.castEffect))
                        {
                            HeroXffect.SpawnXffect(hero, skill.castEffectPath, true);
                        }
                        var b = hero.Body;
                        b.Position = instance.GetWalkablePosFromDirect(b.Position, pos);
                        b.Rotation = pos.ToDirection();
                        hero.ClearClick();
                        b.LerpOverReset();
                        b.Velocity = Lockstep.Vector2d.zero;
                        hero.BreakBehaviorTree();
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Attaches the cast effect to the captain when the skill names one.
        /// </summary>
        private void ShowCastEffect(ISkill skill)
        {
            if (!string.IsNullOrEmpty(skill.castEffect))
            {
                HeroAgent hero = captain;
                ParticleFields xft = HeroXffect.SpawnXffect(hero, skill.castEffectPath, true);
                if (xft)
                {
                    xft.follow.Follow(hero, false, true);
                }
            }
        }
        private bool _Execute_队长技扔标(ISkill skill, ref Vector2d dstPosOffset)
        {
            ShowCastEffect(skill);
            SkillAgentCreator.CreateBullet(captain, skill, dstPosOffset);
            return true;
        }
        private bool _Execute_队长技扔区域(ISkill skill, ref Vector2d posOffset)
        {
            ShowCastEffect(skill);
            Vector2d pos = captain.Body.Position;
            SkillAgentCreator.CreateSkillRegion(this, captain.heroData, skill, posOffset, pos);
            return true;
        }       
        private bool _Execute_队长技扔地雷(ISkill skill, ref Vector2d pos)
        {
            ShowCastEffect(skill);
            SkillAgentCreator.CreateSkillRegionDiLei(this, pos);
            return true;
        }
        /// <summary>
        /// Fails while the group is inactive. Otherwise the captain is told to play the skill
        /// toward pos.
        /// </summary>
        private bool _Execute_队长技飞钩(ISkill skill, ref Vector2d pos)
        {
            if (isActive)
            {
                ShowCastEffect(skill);
                captain.SetNeedPlaySkill(skill, ref pos);
                return true;

            }
            return false;
        }
        /// <summary>
        /// Static, so every group reads the same copy index. Random.Range(0, 3) on ints gives 0, 1
        /// or 2, chosen once when the type is first initialized.
        /// </summary>
        private static int _scoreCurIndex = UnityEngine.Random.Range(0, 3);
        #endregion

    }
}
