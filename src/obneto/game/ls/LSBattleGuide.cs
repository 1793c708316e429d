/*
 * Runs a scripted guide inside a lockstep battle. In LocalGuide battles it arms event guides once
 * the controlled group is set; in other battle types it first plays an opening coroutine and then
 * arms them. On each simulation step it scans around the controlled captain to raise the
 * enemy-sighting, engagement and new-unit triggers. In the Guide battle type it also watches the
 * remaining frames and picks the arrow target. Every trigger goes through StartExtendGuide, which
 * refuses while a UIGuide is shown; an accepted trigger starts a coroutine that pauses the
 * simulation, runs one guide step and resumes it. Handlers unsubscribe only after a guide has
 * actually started, so a refused trigger fires again later.
 */
using obneto.game.model;
using obneto.game.tcp.pro;
using Lockstep;
using msgmodel;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 新手引导
    /// </summary>
    public partial class LSBattleGuide : BehaviourHelper
    {

        //--------------------- 全局访问 ---------------------
        public static LSBattleGuide instance;

        //--------------------- 内部访问 ---------------------
        private LSBattleManager _manager;
        /// <summary>
        /// Set for as long as a guide coroutine (the opening or an event step) is running and
        /// cleared when it ends. StartExtendGuide treats it as the busy flag, and the step helpers
        /// dereference it.
        /// </summary>
        private UIGuide _guide;
        /// <summary>
        /// Created only by DoDoGuide_Start, so it exists only in battles that run the opening.
        /// </summary>
        private UIGuideTiaoguo _guideTiaoguo;

        //--------------------- 自动引导 ---------------------
        private Func<IEnumerator> _startGuide;

        //--------------------- 事件引导 ---------------------
        private Func<GuideType, IEnumerator> _eventGuide;

        //--------------------- 引导条件 ---------------------
        private Action _OnSetGroupCtrlInCtrl;

        //--------------------- 集火引导数据 ---------------------
        private HeroAgent _lastFightCaptain;
        /// <summary>
        /// Counts consecutive simulate steps with the same enemy captain in range. It resets to 0
        /// when the scanned captain changes or the group drops below heroCountToFight.
        /// </summary>
        private int _fightTime;

        //--------------------- 时间条件 ---------------------
        private int _newHandTime;

        //--------------------- 局内消息方法 ---------------------
        private Action _OnCanxue;
        private Action _OnEatHun;
        /// <summary>
        /// Both lists are executed from OnSimulate every step their condition holds. Once their
        /// guide has started they are set to null, which also switches off their scan.
        /// </summary>
        public ActionList onYudiliezhen = new ActionList();// 遇敌时列阵引导
        public ActionList onJiaozhanjihuo = new ActionList();// 交战时集火引导
        private Action _OnYudiliezhen;
        private Action _OnJiaozhanjihuo;
        private Action _OnBigger;
        private Action _OnKillOther;

        //--------------------- 无锁定消息 ---------------------
        UIGuideMessage _lastNoLockGuideMessage;

        //--------------------- 箭头部分 ---------------------
        Transform _jiantou;
        /// <summary>
        /// The captain of the nearest active group that is not under control, chosen on simulate
        /// steps. While it is null the scene arrow is hidden.
        /// </summary>
        HeroAgent _jiantouTarget;

        // 国王初始位置
        public const float BornX = -6.61f;
        /// <summary>
        /// BornX is used as the x and BornY as the z of the appear effect in SpawnHeroAppearEffect,
        /// with y at 0.
        /// </summary>
        public const float BornY = 11.73f;

        //--------------------- 集火数据 ---------------------
        public const long binsiPercent = (long)(FixedMath.One * 0.9f);

        //--------------------- 遇敌时列阵数据 ---------------------
        public const int heroCountToMeetEnemy = 5;
        /// <summary>
        /// Five whole units in FixedMath's fixed-point scale. The sighting trigger needs at least
        /// heroCountToMeetEnemy heroes and an attackable enemy within this distance of the captain.
        /// </summary>
        public const long rangeToMeetEnemy = 5 * FixedMath.One;

        //--------------------- 交战时集火数据 ---------------------
        public const int heroCountToFight = 2;
        /// <summary>
        /// Measured in simulate steps: the same enemy captain must stay within rangeToFight for
        /// three times LSConst._1S_DeltaFrame consecutive steps.
        /// </summary>
        public const int timeToFight = 3 * LSConst._1S_DeltaFrame;
        public const long rangeToFight = 4 * FixedMath.One;

        //--------------------- 入侵者数据 ---------------------
        public static IUnit newIUnit;// 上下文传递
        public static string[] defaultBatGroup = new string[] {"步兵", "步兵", "步兵" };// 默认三个步兵

        //--------------------- 引导战斗 ---------------------
        public static int freeModeBatTimes = 0;// 自由模式次数
        /// <summary>
        /// Radius of the new-unit scan around the captain, in FixedMath units.
        /// </summary>
        public static long newIUnitDistance = 5 * FixedMath.One;// 新兵种扫描距离
        /// <summary>
        /// The static filter methods below are wrapped once into these delegates and passed to the
        /// LSInfluenceManager scans.
        /// </summary>
        private static HeroFilter<GroupCtrl> _skillFilter = FilterSkill;
        private static HeroFilter<GroupCtrl> _fightFilter = FilterFight;
        private static HeroFilter<GroupCtrl> _newIUnitFilter = FilterNewIUnit;

        private void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// 战斗管理器
        /// </summary>
        public LSBattleManager manager
        {
            get { return _manager; }
        }

        /// <summary>
        /// 引导界面
        /// </summary>
        public UIGuide guide
        {
            get { return _guide; }
        }

        // 当前控制的组
        private GroupCtrl _groupCtrl
        {
            // Read through the manager on every access, so it follows the current group. It is
            // usable only after OnGameStart has set _manager.
            get { return _manager.groupCtrlInCtrl; }
        }

        // 当前控制的队长
        private HeroAgent _captain
        {
            get { return _groupCtrl.captain; }
        }

        /// <summary>
        /// Picks the two guide scripts by battle type before the game starts. LocalGuide gets only
        /// the battle event script; every other type gets the newhand opening and the newhand event
        /// script.
        /// </summary>
        protected override void OnInitialize()
        {
            if (LSBattleManager.curType == LSBattleType.LocalGuide)
            {
                _startGuide = null;
                _eventGuide = DoGuide_Battle_Event;
            }
            else
            {
                _startGuide = DoGuide_Newhand_Start;
                _eventGuide = DoGuide_Newhand_Event;
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        protected override void OnGameStart()
        {
            _manager = LSBattleManager.instance;

            // Created once and reused, so the same delegate is the one later removed.
            if (_OnSetGroupCtrlInCtrl == null)
            {
                _OnSetGroupCtrlInCtrl = OnSetGroupCtrlInCtrl;
            }
            _manager.onSetGroupCtrlInCtrl.Add(_OnSetGroupCtrlInCtrl);

            if (_startGuide != null)
            {
                // Runs only when OnInitialize chose an opening script.
                StartCoroutine(DoDoGuide_Start());
            }
        }

        // 可被攻击的敌人
        static bool FilterSkill(HeroAgent enemyHero, GroupCtrl enemyGroup, GroupCtrl myGroupCtrl)
        {
            if (enemyHero.CanBeAttacked(myGroupCtrl))// 一定是攻击方的
            {
                return true;
            }
            return false;
        }

        // 判断是否满足交战条件
        static bool FilterFight(HeroAgent enemyHero, GroupCtrl enemyGroup, GroupCtrl myGroupCtrl)
        {
            // Limits the engagement trigger to enemy captains; other attackable heroes do not
            // count.
            if (enemyHero.CanBeAttacked(myGroupCtrl) && enemyHero.isCaptain)
            {
                return true;
            }
            return false;
        }
        // 判断是否为未提示过的新兵种
        static bool FilterNewIUnit(HeroAgent enemyHero, GroupCtrl enemyGroup, GroupCtrl myGroupCtrl)
        {
            var scene = Manager.GetScene<BattleLSScene>();
            // Skips unit types whose tip the scene already records as shown.
            if (!scene.GetIUnitTipHasShow(enemyHero.iUnit) && enemyHero.CanBeAttacked(myGroupCtrl))
            {
                return true;
            }
            return false;
        }

        protected override void OnSimulate()
        {
            // Nothing below runs until guideManagerRunSimulate is set. It is set by
            // OnSetGroupCtrlInCtrl in LocalGuide battles, or by StartGuideBattle at the end of the
            // newhand opening.
            if (!_manager.guideManagerRunSimulate)
            {
                return;
            }

            if (onYudiliezhen!=null)
            {
                // Trigger example: with 5 heroes and an attackable enemy within 5 units, the list
                // fires on every such step until OnYudiliezhen's guide starts.
                if (_groupCtrl.heroCount >= heroCountToMeetEnemy)
                {
                    // 只识别敌方存活的即可
                    var hero = LSInfluenceManager.ScanEnemy(_groupCtrl, _captain.Body.Position, rangeToMeetEnemy, _skillFilter, _groupCtrl);

                    if (hero)
                    {
                        onYudiliezhen.Execute();
                    }
                }
            }

            if (onJiaozhanjihuo != null && _groupCtrl.isActive)
            {
                // The group must be active and hold at least heroCountToFight heroes, otherwise
                // the engagement count is cleared.
                if (_groupCtrl.heroCount >= heroCountToFight)
                {
                    // 只识别敌方存活的即可
                    var captain = LSInfluenceManager.ScanEnemy(_groupCtrl, _captain.Body.Position, rangeToFight, _fightFilter, _groupCtrl);

                    // If the same non-null captain as last step is found, the count goes up.
                    // Example: the first sighting stores the captain with a count of 0, the next
                    // step makes it 1, and the trigger fires once the count reaches timeToFight.
                    // It keeps firing each step until the guide starts. A different or missing
                    // captain restarts the count.
                    if (captain && _lastFightCaptain == captain)
                    {
                        // 计数
                        _fightTime++;
                        if (_fightTime >= timeToFight)
                        {
                            onJiaozhanjihuo.Execute();
                        }
                    }
                    else
                    {
                        _lastFightCaptain = captain;
                        _fightTime = 0;
                    }
                }
                else
                {
                    _lastFightCaptain = null;
                    _fightTime = 0;
                }
            }

            // 遇见新兵种引导
            if (Lockstep.LockstepManager.FrameCount > _newHandTime)
            {
                // 控制组激活则扫描
                if (_groupCtrl.isActive)
                {
                    // This scan runs at most once per LSConst._1S_DeltaFrame frames, because
                    // _newHandTime is pushed ahead after each pass.
                    var hero = LSInfluenceManager.ScanNewIUnit(_groupCtrl, _captain.Body.Position, newIUnitDistance, _newIUnitFilter, _groupCtrl);

                    if (hero)
                    {
                        var unit = hero.iUnit;
                        // Checked again because a unit is marked as shown only when a guide
                        // actually starts. If the start is refused, the unit stays unmarked and
                        // the next scan retries it.
                        if (!_manager.scene.GetIUnitTipHasShow(unit))
                        {
                            // 进行引导
                            newIUnit = unit;
                            // newIUnit carries the unit to the event coroutine, which reads it in
                            // its 遇见新兵种 branch.
                            if (StartExtendGuide(GuideType.遇见新兵种))
                            {
                                _manager.scene.SetIUnitTipHasShow(unit);
                            }
                        }
                    }
                }

                // 每秒一次判断
                _newHandTime = Lockstep.LockstepManager.FrameCount + LSConst._1S_DeltaFrame;
            }

            if (LSBattleManager.curType == LSBattleType.Guide)
            {
                // 本地战斗剩余30秒打点
                int leftFrame = LSBattleManager.leftFrame;
                // These are equality tests, so each marker is sent only on the step where
                // leftFrame equals that exact frame count.
                if (leftFrame == 30 * LSConst._1S_DeltaFrame)
                {
                    TDGA.BeginEndMission("14-2-战斗剩余30秒");
                }
                else if (leftFrame == 60 * LSConst._1S_DeltaFrame)
                {
                    TDGA.BeginEndMission("14-2-战斗剩余60秒");
                }
                else if (leftFrame == 90 * LSConst._1S_DeltaFrame)
                {
                    TDGA.BeginEndMission("14-2-战斗剩余90秒");
                }
                else if (leftFrame <= 0)
                {
                    // 本地引导战斗时间到表示引导胜利
                    Command cmd = new Command();
                    // When the frames run out, an End group command is sent for the controlled
                    // group and one frame is simulated straight away. After that the simulation is
                    // paused and guide completion is reported.
                    cmd.uid = _groupCtrl.uid;
                    cmd.SetCommand(new CommandGroupOperation()
                    {
                        type = CommandGroupOperation.Type.End,
                    });
                    LSNetwork.instance.SendCommand(cmd);
                    LSNetwork.instance.SimulateFrame();
                    PauseSimulate();
                    SendPlayOverGuide();
                }

                // The arrow target is only picked in Guide battles; the pose is updated separately
                // in OnVisualize.
                UpdateJianTouTarget();
            }
        }

        protected override void OnVisualize()
        {
            // Runs on visual frames, so the arrow follows the captain smoothly between simulate
            // steps.
            UpdateJiantouPos();
        }

        /// <summary>
        /// 跳过按钮
        /// </summary>
        public void OnButtonTiaoguoClick(GameObject go)
        {
            TDGA.BeginEndMission("14-1-跳过战斗引导");
            // Guide completion is recorded before leaving, so skipping counts as finishing the
            // guide battle.
            SendPlayOverGuide();
            LSBattleManager.Leave(false);
        }

        /// <summary>
        /// 发送引导完成
        /// </summary>
        public void SendPlayOverGuide()
        {
            // Without a profile nothing is recorded and no message is sent.
            if (UserManager.GetUserProfile() != null)
            {
                UserProfile profile = UserManager.GetUserProfile();
                ulong guid = profile.player_guid;
                // 记录引导战斗完成
                const int newGuideVar = 1;
                // The local profile and the server message both receive the same value, 1.
                profile.guideVar = newGuideVar;

                LSMessage.Send(new CSUpdateGuidevar() {guideVar = newGuideVar,player_guid = guid});
            }
        }

        /// <summary>
        /// 开启自动战斗
        /// </summary>
        public void StartGuideBattle(int time, int heroCount)
        {
            _manager.guideManagerRunSimulate = true;
            _manager.guideSimulateCaptainSkill = true;
            _manager.guideCanAttack = true;
            _manager.canDamage = true;

            // Makes heroCount AutoSpawn calls; the newhand opening passes playerMax - 1.
            for (int i = 0; i < heroCount; i++)
            {
                _manager.AutoSpawn();
            }
            // roomTime is an absolute frame number. Example: time 180 at frame 1000 gives 1000 +
            // 180 * LSConst._1S_DeltaFrame.
            LSBattleManager.curParam.roomTime = Lockstep.LockstepManager.FrameCount + time * LSConst._1S_DeltaFrame;
            _manager.uiZhandou.StartTick();
        }

        //--------------------- 消息处理 ---------------------

        private void OnSetGroupCtrlInCtrl()
        {
            // In LocalGuide battles there is no opening, so this is where the triggers are enabled
            // and the event handlers are registered.
            if (LSBattleManager.curType == LSBattleType.LocalGuide)
            {
                _manager.guideManagerRunSimulate = true;// 局内引导则开启进度
                ReadyEventGuide();// 准备事件
            }
            else
            {
                // In newhand battles these uiZhandou elements start hidden. The newhand event
                // steps later show SetGongjiVisible and SetJinengVisible again.
                _manager.uiZhandou.SetJinengVisible(false);
                _manager.uiZhandou.SetGongjiVisible(false);
                _manager.uiZhandou.SetBiaoqingVisible(false);
            }
            // The handler unsubscribes itself, so this setup runs only for the first controlled
            // group.
            _manager.onSetGroupCtrlInCtrl.Remove(_OnSetGroupCtrlInCtrl);
        }

        //--------------------- 自动引导 ---------------------
        private IEnumerator DoDoGuide_Start()
        {
            // 显示引导
            _guide = UIGuide.Create();
            // The opening and the skip button are shown before the script starts, so the skip
            // button works throughout the opening.
            _guide.Show();
            // 显示跳过
            _guideTiaoguo = UIGuideTiaoguo.Create();
            _guideTiaoguo.onButtonTiaoguoClick = OnButtonTiaoguoClick;
            _guideTiaoguo.Show();

            //--------------------- 调用方法 ---------------------
            yield return StartCoroutine(_startGuide());

            //--------------------- 收尾引导 ---------------------
            // 隐藏引导
            _guide.Hide();
            // Clearing _guide before ReadyEventGuide lets StartExtendGuide accept triggers from
            // this point on.
            _guide = null;
            // 准备事件引导
            ReadyEventGuide();
        }

        //--------------------- 事件引导 ---------------------
        private void ReadyEventGuide()
        {
            if (_OnCanxue == null)
            {
                _OnCanxue = OnCanxue;
            }
            // Each handler is created once and then attached; the two ActionLists are assigned
            // with Set rather than Add.
            _manager.onShowCanxue.Add(_OnCanxue);

            if (_OnEatHun == null)
            {
                _OnEatHun = OnEatHun;
            }
            _groupCtrl.onEatHun.Add(_OnEatHun);

            if (_OnYudiliezhen == null)
            {
                _OnYudiliezhen = OnYudiliezhen;
            }
            onYudiliezhen.Set(_OnYudiliezhen);

            if (_OnJiaozhanjihuo == null)
            {
                _OnJiaozhanjihuo = OnJiaozhanjihuo;
            }
            onJiaozhanjihuo.Set(_OnJiaozhanjihuo);

            if (_OnBigger == null)
            {
                _OnBigger = OnBigger;
            }
            _groupCtrl.onBigger.Add(_OnBigger);

            if (_OnKillOther == null)
            {
                _OnKillOther = OnKillOther;
            }
            _groupCtrl.onKillOther.Add(_OnKillOther);
        }

        //--------------------- 内部引导 ---------------------
        private void OnCanxue()
        {
            // Every handler below is one-shot. It unsubscribes, or nulls its ActionList, only when
            // StartExtendGuide accepted the trigger, so a trigger refused while another guide is
            // showing fires again on the next event.
            if (StartExtendGuide(GuideType.濒死时技能引导))
            {
                _manager.onShowCanxue.Remove(_OnCanxue);
            }
        }
        private void OnYudiliezhen()
        {
            if (StartExtendGuide(GuideType.遇敌时列阵引导))
            {
                onYudiliezhen = null;
            }
        }
        private void OnEatHun()
        {
            if (StartExtendGuide(GuideType.吃完豆出兵种介绍))
            {
                _groupCtrl.onEatHun.Remove(_OnEatHun);
            }
        }
        private void OnJiaozhanjihuo()
        {
            if (StartExtendGuide(GuideType.交战时集火引导))
            {
                onJiaozhanjihuo = null;
            }
        }
        private void OnBigger()
        {
            if (StartExtendGuide(GuideType.兵种升级时引导))
            {
                _groupCtrl.onBigger.Remove(_OnBigger);
            }
        }
        private void OnKillOther()
        {
            if (StartExtendGuide(GuideType.击杀指挥官))
            {
                _groupCtrl.onKillOther.Remove(_OnKillOther);
            }
        }

        /// <summary>
        /// 开启拓展引导
        /// </summary>
        public bool StartExtendGuide(GuideType type)
        {
            // Refuses while any guide is on screen.
            if (_guide != null)
            {
                return false;
            }

            if (_eventGuide != null)
            {
                // StartCoroutine runs DoDoGuide_Event up to its first yield immediately. So _guide
                // is already set when this returns, and a second trigger in the same step is
                // refused.
                StartCoroutine(DoDoGuide_Event(type));
            }
            // Returns true even when no event script is configured, so callers still treat the
            // trigger as consumed.
            return true;
        }

        /// <summary>
        /// 事件引导
        /// </summary>
        private IEnumerator DoDoGuide_Event(GuideType type)
        {
            // 显示引导
            _guide = UIGuide.Create();
            _guide.Show();
            // The simulation stays paused for the whole step and is resumed before the guide is
            // hidden.
            PauseSimulate();
            //--------------------- 调用方法 ---------------------
            yield return StartCoroutine(_eventGuide(type));
            ResumeSimulate();
            //--------------------- 收尾引导 ---------------------
            _guide.Hide();
            _guide = null;
        }
    }
}
