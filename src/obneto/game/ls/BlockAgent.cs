/*
 * Runs a timed area effect for a group of block pieces: every piece forwards hero contacts to a
 * main piece, which counts the heroes inside and cycles through Cding, CdFinish, Starting and
 * Ending, applying the IBlock's buffs to them. InitializeBlocks must run on each piece with the
 * main piece; it loads the IBlock named by type, and on the main piece only it converts the
 * cooldown, open and close times into tick counts. StateChange and SetChufa switch the display
 * objects on each change, and ShowTip shows a one-time tip when the controlled captain is
 * affected.
 */
using System;
using System.Collections.Generic;
using obneto.game.ls.bt;
using Lockstep;
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// Record of one hero inside a block group; count is how many of the group's piece contacts
    /// that hero currently has, and the hero leaves only when it returns to zero.
    /// </summary>
    public class BlockHero : ISpawnable
    {
        public HeroAgent agent;
        public int count;

        #region pools
        public void OnSpawned()
        {

        }
        /// <summary>
        /// Clears the hero and count so a reused record starts empty.
        /// </summary>
        public void OnDespawned()
        {
            this.agent = null;
            this.count = 0;
        }
        #endregion
    }
    public class BlockAgent : Agent
    {
        /// <summary>
        /// Config loaded by InitializeBlocks; stays null when no entry matches the type.
        /// </summary>
        public obneto.game.model.IBlock iBlock
        {
            get { return this._block; }
        }
        /// <summary>
        /// Autoplay is turned off so chufaAnim plays only when SetChufa or Execute starts it.
        /// </summary>
        protected override void OnSetup()
        {
            this.Body._rotationOffset = new UnityEngine.Vector3(90, 0);
            this.Body.onContactEnter += OnContactEnter;
            this.Body.onContactExit += OnContackExit;
            if (this.chufaAnim)
            {
                this.chufaAnim.playAutomatically = false;
            }
        }
        /// <summary>
        /// 机关_树丛 returns before anything is set, so such a piece gets no config and no main piece.
        /// The config key is the enum member's name, so renaming a member changes which entry is
        /// found. With no entry, contactMask is left unchanged and OnInitializeBlocks is skipped,
        /// though _main is already set.
        /// </summary>
        public void InitializeBlocks(List<BlockAgent> list, BlockAgent main)
        {
            if (this.type == BlockType.机关_树丛)
            {
                return;
            }
            this._main = main;
            this._scene = Manager.GetScene<BattleLSScene>();
            this._block = obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.IBlock>(this.type.ToString());
            if (this._block != null)
            {
                this.Body.contactMask = this._block.contactMask;
                this.OnInitializeBlocks(list, main);
            }
        }
        /// <summary>
        /// Only the main piece gets _update and timers; other pieces just forward contacts. Each
        /// duration is multiplied by LSConst._1S_DeltaFrame and converted with ToInt, and _execMax
        /// is one such unit, the gap between repeated effects during Ending.
        /// </summary>
        protected virtual void OnInitializeBlocks(List<BlockAgent> list, BlockAgent main)
        {
            if (object.ReferenceEquals(main, this))
            {
                this._update = true;
                this._cdMax = (_block.cooldown * LSConst._1S_DeltaFrame).ToInt();
                this._startMax = (_block.openTime * LSConst._1S_DeltaFrame).ToInt();
                this._endMax = (_block.closeTime * LSConst._1S_DeltaFrame).ToInt();
                this._execMax = LSConst._1S_DeltaFrame;
                this._state = BlockState.Cding;
                StateChange();
                this._deadNoticeLocal = string.Empty;
                if (!string.IsNullOrEmpty(this._block.deadNotice))
                {
                    this._deadNoticeLocal = LSData.Local(this._block.deadNotice);
                }
            }
        }
        /// <summary>
        /// Resets timers and state so a reused agent starts in Cding with no main piece;
        /// InitializeBlocks must run again before it updates.
        /// </summary>
        protected override void OnDeactivate()
        {
            this._main = null;
            this._update = false;
            this._cdCur = 0;
            this._cdMax = 0;
            this._startCur = 0;
            this._startMax = 0;
            this._endCur = 0;
            this._endMax = 0;
            this._execCur = 0;
            this._execMax = 0;
            this._state = BlockState.Cding;
        }
        /// <summary>
        /// Advances the main piece's state machine by one tick. Counters are compared before they
        /// are incremented, so a phase lasts max + 1 ticks: with _cdMax 3 the checks see 0, 1, 2
        /// and 3, and FinishCD runs on the fourth tick.
        /// </summary>
        protected override void OnSimulate()
        {
            if (!this._update)
            {
                return;
            }
            switch (this._state)
            {
                case BlockState.Cding:
                    if (this._cdCur++ >= this._cdMax)
                    {
                        FinishCD();
                    }
                    break;
                // Ready but not triggered: the trigger condition is retried every tick until a
                // hero qualifies.
                case BlockState.CdFinish:
                    FinishCD();
                    break;
                case BlockState.Starting:
                    if (this._startCur++ >= this._startMax)
                    {
                        FinishStart();
                        if (this.baoXffect)
                        {
                            this.baoXffect.Active();
                        }
                        if (this.bao)
                        {
                            this.bao.SetActive(true);
                        }
                    }
                    // The slider fills from 0 toward 1 over the Starting phase.
                    if (this.slider)
                    {
                        this.slider.Begin(_sliderTime, 1f * this._startCur / this._startMax);
                    }
                    break;
                case BlockState.Ending:
                    // _execCur starts at _execMax on entering Ending, so the effect fires on the
                    // first tick and then every _execMax + 1 ticks; with _execMax 20 that is ticks
                    // 1, 22 and 43. A value of 0 or less fires every tick.
                    if (this._execMax > 0)
                    {
                        if (this._execCur++ >= this._execMax)
                        {
                            Execute();
                            this._execCur = 0;
                        }
                    }
                    else
                    {
                        Execute();
                    }
                    // Ending also lasts _endMax + 1 ticks while the slider drains from full to
                    // empty.
                    if (this._endCur++ >= this._endMax)
                    {
                        FinishEnd();
                    }
                    if (this.slider)
                    {
                        this.slider.Begin(_sliderTime, 1 - 1f * this._endCur / this._endMax);
                    }
                    break;
            }
        }
        /// <summary>
        /// Hero needs any hero inside, Captain needs one with isCaptain, and any other trigger type
        /// starts even with nobody inside, where Execute then does nothing. On start, the next
        /// phase is Starting if there is an open time, else Ending if there is a close time, else
        /// one Execute and a new cooldown. A failed check in Cding moves to CdFinish, and further
        /// failures change nothing.
        /// </summary>
        protected void FinishCD()
        {
            bool canStart = false;
            switch (this._block.enumTriggerType)
            {
                case TriggerType.Hero:
                    if (this.heroCount > 0)
                    {
                        canStart = true;
                    }
                    break;
                case TriggerType.Captain:
                    if (this.heroCount > 0)
                    {
                        // Slots below PeakCount may be empty after removals; arrayAllocation marks
                        // the live ones.
                        for (int i = 0; i < this._heroes.PeakCount; i++)
                        {
                            if (this._heroes.arrayAllocation[i])
                            {
                                if (this._heroes[i].agent.isCaptain)
                                {
                                    canStart = true;
                                }
                            }
                        }
                    }
                    break;
                default:
                    canStart = true;
                    break;
            }
            if (canStart)
            {
                if (this._startMax > 0)
                {
                    //切换启动阶段
                    this._startCur = 0;
                    this._state = BlockState.Starting;
                    StateChange();
                }
                else if (this._endMax > 0)
                {
                    //切换施放阶段
                    SetStateEnding();
                    StateChange();
                }
                else
                {
                    //执行
                    Execute();
                    this._cdCur = 0;
                    this._state = BlockState.Cding;
                    StateChange();
                }
            }
            else
            {
                if (this._state == BlockState.Cding)
                {
                    this._state = BlockState.CdFinish;
                    StateChange();
                }
            }
        }
        /// <summary>
        /// Presets _execCur to _execMax so the first Ending tick executes at once; callers run
        /// StateChange afterwards.
        /// </summary>
        private void SetStateEnding()
        {
            this._endCur = 0;
            this._execCur = this._execMax;
            this._state = BlockState.Ending;
        }
        /// <summary>
        /// Moves to Ending if there is a close time, otherwise runs one Execute and restarts the
        /// cooldown.
        /// </summary>
        protected void FinishStart()
        {
            if (this._endMax > 0)
            {
                //切换施放阶段
                SetStateEnding();
                StateChange();
            }
            else
            {
                //执行
                Execute();
                this._cdCur = 0;
                this._state = BlockState.Cding;
                StateChange();
            }
        }
        /// <summary>
        /// Restarts the cooldown from zero after Ending.
        /// </summary>
        protected void FinishEnd()
        {
            this._cdCur = 0;
            this._state = BlockState.Cding;
            StateChange();
        }
        #region 
        /// <summary>
        /// Seconds used for each fade and smooth stop in SetChufa.
        /// </summary>
        public float chufaShowHideTime = 0.2f;
        /// <summary>
        /// Does nothing when the display is already in the requested state. Showing activates and
        /// fades in the show lists; hiding fades out the hide lists without deactivating them and
        /// stops their effects smoothly. sliderAlpha is activated in both cases so its fade can
        /// play.
        /// </summary>
        protected void SetChufa(bool value)
        {
            if (this._chufaActive != value)
            {
                if (value)
                {
                    for (int i = 0; i < this.chufaAlphaShowList.Length; i++)
                    {
                        LSUtility.SetActiveIfNot(this.chufaAlphaShowList[i].gameObject, true);
                        this.chufaAlphaShowList[i].Begin(chufaShowHideTime, 0, 1f);
                    }
                    for (int i = 0; i < this.chufaXffectShowList.Length; i++)
                    {
                        this.chufaXffectShowList[i].Active();
                    }
                    if (this.sliderAlpha)
                    {
                        LSUtility.SetActiveIfNot(this.sliderAlpha.gameObject, true);
                        sliderAlpha.Begin(chufaShowHideTime, 0, 1f);
                    }
                }
                else
                {
                    for (int i = 0; i < this.chufaAlphaHideList.Length; i++)
                    {
                        this.chufaAlphaHideList[i].Begin(chufaShowHideTime, 1f, 0);
                    }
                    for (int i = 0; i < this.chufaXffectHideList.Length; i++)
                    {
                        this.chufaXffectHideList[i].StopSmoothly(chufaShowHideTime);
                    }
                    if (this.sliderAlpha)
                    {
                        LSUtility.SetActiveIfNot(this.sliderAlpha.gameObject, true);
                        sliderAlpha.Begin(chufaShowHideTime, 1, 0f);
                    }
                }
                if (this.chufa)
                {
                    LSUtility.SetActiveIfNot(this.chufa, value);
                }
                if (this.chufaAnim)
                {
                    LSUtility.SetActiveIfNot(this.chufaAnim.gameObject, value);
                    if (value)
                    {
                        this.chufaAnim.Play();
                    }
                }
                this._chufaActive = value;
            }
        }
        /// <summary>
        /// 状态变化
        /// </summary>
        protected void StateChange()
        {
            // Every reference is null-checked, so any display object may be left unassigned. Cding
            // shows off, CdFinish shows on and active, Starting shows starting with an empty
            // slider, and Ending shows ending and active with a full slider.
            switch (this._state)
            {
                case BlockState.Cding:
                    SetChufa(false);
                    if (this.off != null)
                    {
                        LSUtility.SetActiveIfNot(this.off, true);
                    }
                    if (this.on != null)
                    {
                        LSUtility.SetActiveIfNot(this.on, false);
                    }
                    if (this.onXffect != null && this.onXffect.gameObject.activeSelf)
                    {
                        this.onXffect.DeActive();
                    }
                    if (this.active != null)
                    {
                        LSUtility.SetActiveIfNot(this.active, false);
                    }
                    if (this.starting != null)
                    {
                        LSUtility.SetActiveIfNot(this.starting, false);
                    }
                    if (this.ending != null)
                    {
                        LSUtility.SetActiveIfNot(this.ending, false);
                    }
                    if (this.endingFade != null)
                    {
                        this.endingFade.StopFade();
                    }
                    break;
                case BlockState.CdFinish:
                    SetChufa(false);
                    if (this.on != null)
                    {
                        LSUtility.SetActiveIfNot(this.on, true);
                    }
                    if (this.off != null)
                    {
                        LSUtility.SetActiveIfNot(this.off, false);
                    }
                    if (this.onXffect != null && !this.onXffect.gameObject.activeSelf)
                    {
                        this.onXffect.Active();
                    }
                    if (this.active != null)
                    {
                        LSUtility.SetActiveIfNot(this.active, true);
                    }
                    if (this.starting != null)
                    {
                        LSUtility.SetActiveIfNot(this.starting, false);
                    }
                    if (this.ending != null)
                    {
                        LSUtility.SetActiveIfNot(this.ending, false);
                    }
                    break;
                case BlockState.Starting:
                    SetChufa(true);
                    if (this.slider != null)
                    {
                        this.slider.Begin(0f, 0f);
                    }
                    if (this.off != null)
                    {
                        LSUtility.SetActiveIfNot(this.off, false);
                    }
                    if (this.on != null)
                    {
                        LSUtility.SetActiveIfNot(this.on, false);
                    }
                    if (this.starting != null)
                    {
                        LSUtility.SetActiveIfNot(this.starting, true);
                    }
                    if (this.ending != null)
                    {
                        LSUtility.SetActiveIfNot(this.ending, false);
                    }
                    if (this.startingFade != null)
                    {
                        this.startingFade.PlayInCamera();
                    }
                    break;
                case BlockState.Ending:
                    SetChufa(true);
                    if (this.slider != null)
                    {
                        this.slider.Begin(0f, 1f);
                    }
                    if (this.off != null)
                    {
                        LSUtility.SetActiveIfNot(this.off, false);
                    }
                    if (this.on != null)
                    {
                        LSUtility.SetActiveIfNot(this.on, false);
                    }
                    if (this.onXffect != null && !this.onXffect.gameObject.activeSelf)
                    {
                        this.onXffect.Active();
                    }
                    if (this.active != null)
                    {
                        LSUtility.SetActiveIfNot(this.active, true);
                    }
                    if (this.starting != null)
                    {
                        LSUtility.SetActiveIfNot(this.starting, false);
                    }
                    if (this.ending != null)
                    {
                        LSUtility.SetActiveIfNot(this.ending, true);
                    }
                    if (this.endingFade != null)
                    {
                        this.endingFade.PlayInCamera();
                    }
                    if (this.startingFade != null)
                    {
                        this.startingFade.StopFade();
                    }
                    break;
            }
        }
        /// <summary>
        /// 执行效果
        /// </summary>
        protected void Execute()
        {
            // With no hero inside, nothing happens, not even the sound.
            if (this.heroCount <= 0)
            {
                return;
            }
            bool hasEffect = false;
            // The first group gives every hero inside a buff from the config at _level, with the
            // localised notice as attackName; 机关_飞鸡 only restarts its animation; 机关_风口 picks the
            // buff variant per hero. Other types have no effect. A tip appears when the captain of
            // the controlled group is among the heroes.
            switch (this.type)
            {
                case BlockType.机关_树丛:
                case BlockType.机关_黑洞:
                case BlockType.机关_温泉:
                case BlockType.机关_沼泽:
                case BlockType.机关_龙卷风:
                case BlockType.机关_火柱:
                case BlockType.机关_火墙:
                    {
                        bool fpaStr = false;
                        for (int i = 0; i < this._heroes.PeakCount; i++)
                        {
                            if (this._heroes.arrayAllocation[i])
                            {
                                BlockHero hero = this._heroes[i];
                                HeroAgent h = hero.agent;
                                if (!fpaStr && h.isCaptain && h.groupCtrl.inControl)
                                {
                                    fpaStr = true;
                                }
                                BuffUserData data = BuffUserData.Spawn();
                                data.attackName = this._deadNoticeLocal;
                                h.AddBuffs(this._block, this._level, data);
                            }
                        }
                        hasEffect = true;
                        if (fpaStr)
                        {
                            this.ShowTip();
                        }
                        break;
                    }
                case BlockType.机关_飞鸡:
                    if (this.chufaAnim)
                    {
                        LSUtility.SetActiveIfNot(this.chufaAnim.gameObject, true);
                        chufaAnim.Stop();
                        chufaAnim.Play();
                    }
                    hasEffect = true;
                    break;
                case BlockType.机关_风口:
                    {
                        bool captionStr = false;
                        Vector2d fengKouForwad = this.Body.Rotation;
                        for (int i = 0; i < this._heroes.PeakCount; i++)
                        {
                            if (this._heroes.arrayAllocation[i])
                            {
                                BlockHero hero = this._heroes[i];
                                HeroAgent h = hero.agent;
                                if (!captionStr && h.isCaptain && h.groupCtrl.inControl)
                                {
                                    captionStr = true;
                                }
                                Vector2d moreCastRotaion = h.Body.Rotation;
                                //武侠与风口方向相同就加速，相反则减速
                                BuffUserData data = BuffUserData.Spawn();
                                // Sign of the dot product of the block's and the hero's facing:
                                // block (1, 0) with hero (0, 1) gives 0, so true; with hero (-1,
                                // 0) it gives -1, so false.
                                if (fengKouForwad.x * moreCastRotaion.x + fengKouForwad.y * moreCastRotaion.y >= 0)
                                {
                                    data.fengkoujiajiansu = true;
                                    h.AddBuffs(this._block, this._level, data);
                                }
                                else
                                {
                                    data.fengkoujiajiansu = false;
                                    h.AddBuffs(this._block, this._level, data);
                                }
                            }
                        }
                        hasEffect = true;
                        if (captionStr)
                        {
                            this.ShowTip();
                        }
                    }
                    break;
            }
            // The sound plays only when some case applied an effect.
            if (hasEffect && !string.IsNullOrEmpty(this._block.effectSound))
            {
                Pools.SpawnSound(this._block.effectSoundAssetName, transform.position);
            }
        }
        /// <summary>
        /// Runs once per hero, on its first contact. For 机关_树丛, if entering changed the hero's
        /// visibility and the hero is in the controlled group, every hero inside, the new one
        /// included, refreshes its alpha.
        /// </summary>
        protected void HeroEnterBlock(HeroAgent hero)
        {
            switch (this.type)
            {
                case BlockType.机关_树丛:
                    {
                        bool visChange = hero.EnterShucong(this);
                        if (visChange && hero.groupCtrl.inControl)
                        {
                            //控制组的武侠可见性改变，更新透明度
                            for (int i = 0; i < this._heroes.PeakCount; i++)
                            {
                                if (this._heroes.arrayAllocation[i])
                                {
                                    this._heroes[i].agent.UpdateAlpha();
                                }
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Runs after the hero is removed, so the alpha refresh covers only the heroes still
        /// inside.
        /// </summary>
        protected void HeroLeaveBlock(HeroAgent hero)
        {
            switch (this.type)
            {
                case BlockType.机关_树丛:
                    {
                        bool visChange = hero.LeaveShucong(this);
                        if (visChange && hero.groupCtrl.inControl)
                        {
                            //控制组的武侠可见性改变，更新透明度
                            for (int i = 0; i < this._heroes.PeakCount; i++)
                            {
                                if (this._heroes.arrayAllocation[i])
                                {
                                    this._heroes[i].agent.UpdateAlpha();
                                }
                            }
                        }
                    }
                    break;
            }
        }
        #endregion
        #region 逻辑
        /// <summary>
        /// Counts distinct heroes inside, not contacts.
        /// </summary>
        public int heroCount
        {
            get { return this._heroes._Count; }
        }
        /// <summary>
        /// Runs on the main piece. A hero already inside only raises its count. A new hero gets a
        /// pooled record whose bucket index is kept in _heroesId, and HeroEnterBlock runs after it
        /// is added. A hero touching two pieces has count 2 and stays inside after leaving one of
        /// them.
        /// </summary>
        private void OnContactEnterRepeat(HeroAgent hero)
        {
            int index;
            if (this._heroesId.TryGetValue(hero, out index))
            {
                BlockHero bh = this._heroes[index];
                bh.count++;
            }
            else
            {
                BlockHero bh = Pools.pools.blockHeroes.Spawn();
                bh.agent = hero;
                bh.count = 1;
                this._heroesId[hero] = this._heroes.Add(bh);
                HeroEnterBlock(hero);
            }
        }
        /// <summary>
        /// Unknown heroes are ignored. At zero the record is removed from both the bucket and the
        /// map and returned to the pool, and only then does HeroLeaveBlock run.
        /// </summary>
        private void OnContackExitRepeat(HeroAgent hero)
        {
            int index;
            if (this._heroesId.TryGetValue(hero, out index))
            {
                BlockHero bh = this._heroes[index];
                if (--bh.count <= 0)
                {
                    this._heroes.RemoveAt(index);
                    this._heroesId.Remove(hero);
                    Pools.pools.blockHeroes.Despawn(bh);
                    bh = null;
                    HeroLeaveBlock(hero);
                }
            }
        }
        /// <summary>
        /// Only Hero-layer bodies are forwarded, and their agent is cast to HeroAgent; a piece
        /// without a main piece ignores contacts.
        /// </summary>
        void OnContactEnter(LSBody other)
        {
            if (this._main && other.Layer == (int)LayerType.Hero)
            {
                this._main.OnContactEnterRepeat((HeroAgent)other.Agent);
            }
        }
        void OnContackExit(LSBody other)
        {
            if (this._main && other.Layer == (int)LayerType.Hero)
            {
                this._main.OnContackExitRepeat((HeroAgent)other.Agent);
            }
        }
        #endregion

        #region 字段
        /// <summary>
        /// Its name is also the config key.
        /// </summary>
        public BlockType type;
        public int groupId;
        /// <summary>
        /// Display objects switched by StateChange; all are optional.
        /// </summary>
        public GameObject off;
        public GameObject on;
        public GameObject starting;
        public GameObject ending;
        public ParticleFields startingFade;
        public ParticleFields endingFade;

        /// <summary>
        /// 机关作用于人的时候激活这个物体
        /// </summary>
        public GameObject active;
        public GameObject chufa;
        /// <summary>
        /// Played by SetChufa and restarted on each 机关_飞鸡 execute.
        /// </summary>
        public Animation chufaAnim;
        /// <summary>
        /// Activated when Starting completes.
        /// </summary>
        public GameObject bao;

        /// <summary>
        /// Progress bar updated every tick over _sliderTime seconds.
        /// </summary>
        public TweenFillPro slider;
        public TweenAlphaPro sliderAlpha;

        /// <summary>
        /// Show lists are activated and faded in when the trigger display turns on; hide lists are
        /// faded out or stopped when it turns off.
        /// </summary>
        public TweenAlphaPro[] chufaAlphaShowList;
        public TweenAlphaPro[] chufaAlphaHideList;
        public Xft.XffectComponent[] chufaXffectShowList;
        public Xft.XffectComponent[] chufaXffectHideList;
        public Xft.XffectComponent baoXffect;
        public Xft.XffectComponent onXffect;
        private const float _sliderTime = 0.1f;
        [NonSerialized]
        private BlockAgent _main;
        [NonSerialized]
        private bool _update;
        [NonSerialized]
        protected obneto.game.model.IBlock _block;
        /// <summary>
        /// Level sent with every buff.
        /// </summary>
        private int _level = 1;
        [NonSerialized]
        private BlockState _state;
        [NonSerialized]
        private int _cdCur;
        [NonSerialized]
        private int _cdMax;
        [NonSerialized]
        private int _startCur;
        [NonSerialized]
        private int _startMax;
        [NonSerialized]
        private int _endCur;
        [NonSerialized]
        private int _endMax;
        [NonSerialized]
        private int _execCur;
        [NonSerialized]
        private int _execMax;
        /// <summary>
        /// Heroes inside with their contact counts; _heroesId maps each hero to its slot and must
        /// change together with this bucket.
        /// </summary>
        private Lockstep.FastBucket<BlockHero> _heroes = new FastBucket<BlockHero>();
        private Dictionary<HeroAgent, int> _heroesId = new Dictionary<HeroAgent, int>();
        [NonSerialized]
        private BattleLSScene _scene;
        [NonSerialized]
        private string _deadNoticeLocal;

        [NonSerialized]
        private bool _chufaActive;
        #endregion

        #region Tip
        /// <summary>
        /// Skips tips the scene disables or has already shown for this config. For 机关_树丛 the tip
        /// appears at the controlled group's captain, if that group is active; other types show it
        /// at the block.
        /// </summary>
        void ShowTip()
        {
            if (!NeedShowTip(this._block))
            {
                return;
            }
            if (type == BlockType.机关_树丛)
            {
                obneto.game.ls.GroupCtrl ctrl = LSBattleManager.instance.groupCtrlInCtrl;
                if (ctrl != null && ctrl.isActive)
                {
                    ShowTip(ctrl.captain.transform.position, this._block);
                }
            }
            else
            {
                ShowTip(this.transform.position, this._block);
            }
        }
        /// <summary>
        /// True only when the config has tip text, the scene wants block tips, and this config's
        /// tip has not been shown yet.
        /// </summary>
        public static bool NeedShowTip(obneto.game.model.IBlock block)
        {
            if (string.IsNullOrEmpty(block.tip))
            {
                return false;
            }
            BattleLSScene scene = Manager.GetScene<BattleLSScene>();
            if (!scene.needShowBlockTip)
            {
                return false;
            }
            if (scene.GetBlockTipHasShow(block))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Records the tip as shown in the scene, then spawns it at the given position.
        /// </summary>
        public static void ShowTip(Vector3 pos, obneto.game.model.IBlock block)
        {
            BattleLSScene scene = Manager.GetScene<BattleLSScene>();
            scene.SetBlockTipHasShow(block);

            YindaoTip tip = YindaoTip.Spawn();
            tip.Set(pos, block);
        }
        #endregion
    }
}
