/*
 * Runs one lockstep battle. Player input and AI spawns become Command messages sent through
 * LSNetwork, and the battle changes only when OnExecute applies each command as it comes back.
 * Static members hold the current LSBattleParam and the entry flows: they request a fight, wait
 * for the reply in a coroutine, then load the battle scene with that parameter. Each simulation
 * frame, OnSimulate ticks groups, behavior trees, soul refill, timed notices, fog and local-battle
 * checks; OnVisualize only lays fog tiles around the camera. AddGroupCtrl and RemoveGroupCtrl keep
 * groupCtrls, findGroupCtrls, groupCtrlsSorts and the teams in step, and every change re-ranks
 * groups and teams.
 */
namespace obneto.game.ls {
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using obneto.game;
using obneto.game.tcp.pro;
using Lockstep;
using msgmodel;
using PathologicalGames;

/// <summary>
/// A single live instance is published through the static instance field in Awake. The static
/// helpers SendLeave and StartSurvivalFinishRequest reach the controlled group through that field,
/// so they need a battle scene to be loaded.
/// </summary>
public class LSBattleManager : BehaviourHelper
{
    /// <summary>
    /// Sent as the version field of every CSReqFight that EnterMode builds, and printed in the
    /// entry logs of DoEnterBattle and EnterTrainMode.
    /// </summary>
    public static int BattleVersion = 60;

    /// <summary>
    /// Assigned in Awake, so it points at the most recently woken manager; static code uses it to
    /// read groupCtrlInCtrl.
    /// </summary>
    public static LSBattleManager instance;
    /// <summary>
    /// Executed by OnExecute right after a Create command has built the group this client controls,
    /// once that group is fully registered.
    /// </summary>
    public ActionList onSetGroupCtrlInCtrl = new ActionList();

    /// <summary>颜色索引开始值，玩家和npc使用不同的颜色</summary>
    public static int colorStartIndex;

	#region MonoBehaviour
    /// <summary>
    /// Added in OnInitialize with a manual update interval, so the behavior trees advance only when
    /// OnSimulate calls Tick every BTreeTick frames, in step with simulation frames rather than
    /// render frames.
    /// </summary>
    private BehaviorDesigner.Runtime.BehaviorManager _bTreeManager;

    /// <summary>local scene script object</summary>
    [NonSerialized]
    public BattleLSScene scene;

    [NonSerialized]
    public UILSZhandou uiZhandou;

    /// <summary>
    /// Frame count left at which the last-minute speed-up fires; OnSimulate compares it with
    /// leftFrame by equality, so it triggers on the single frame where the two match.
    /// </summary>
    private int _leftTimeAllSpeedUpFrameRate;
    /// <summary>
    /// Parallel to _noticeContents: index i of both lists describes one notice, and OnSimulate
    /// removes both entries together once the notice is shown.
    /// </summary>
    private List<int> _noticeTimes;
    private List<string> _noticeContents;

    // 补ai位置
    private int _addAiTimeNext;
    /// <summary>
    /// Frames between two AI fills, worked out in OnInitialize. Example: if openTime converts to
    /// 6000 frames and playerMax is 10, the fill happens every 600 frames, starting at frame 600.
    /// </summary>
    private int _addAiTimeDuiration;

    /// <summary>
    /// Runs before OnInitialize, so instance is already set when initialization and the first
    /// commands run.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Sets up one battle. The steps run in a fixed order: the random seed comes first, then the
    /// scene and UI references, behavior trees, NPC group, notice tables and AI-fill timing, then
    /// one SimulateLocal pass, and finally fog setup.
    /// </summary>
    protected override void OnInitialize()
    {
        this.listenCommand = true;
        // Seeds the lockstep random generator before anything draws from it (AutoSpawn,
        // CreateHeroAgents, GetLSRandomWalkablePos), so a given seed replays the same sequence of
        // draws.
        LSUtility.SetSeed(curSeed);

        scene = Manager.GetScene<BattleLSScene>();
        uiZhandou = scene.uiZhandou;

        // The colour start index depends on the fight type, so players and NPCs draw from
        // different colour ranges.
        colorStartIndex = LSData.GetColorStartIndex(fightType);

        _bTreeManager = this.gameObject.AddComponent<BehaviorDesigner.Runtime.BehaviorManager>();
        _bTreeManager.UpdateInterval = BehaviorDesigner.Runtime.UpdateIntervalType.Manual;

        // The NPC group is kept apart from groupCtrls; GetGroupCtrlFromId matches its uid before
        // looking in findGroupCtrls.
        _npcGroupCtrl = new NPCGroupCtrl();
        _npcGroupCtrl.InitializeGroup();

        // Scene times are converted to frames once here, so the per-frame checks in OnSimulate
        // compare plain integers.
        _leftTimeAllSpeedUpFrameRate = LSExtends.ToFrame(iScene.leftTimeAllSpeedUp);
        int noticeCount = iScene.noticeTime.Count;
        _noticeTimes = new List<int>(noticeCount);
        _noticeContents = new List<string>(noticeCount);
        // The loop runs over noticeTime.Count and indexes noticeContent with the same i, so the
        // scene must list a content entry for every time.
        for (int i = 0; i < noticeCount; i++) {
            _noticeTimes.Add(LSExtends.ToFrame(iScene.noticeTime[i]));
            _noticeContents.Add(LSData.Local(iScene.noticeContent[i]));
        }

        // 补ai配置，open_time>0时需要冠军开局n分钟后才补全
        if (iScene.openTime > 0 && !LSSetting.Debug && fightType == CSReqFight.Type.SingleMode) {
            // Integer division spreads the fill time over playerMax slots. If ToFrame gives 5999
            // and playerMax is 10, the interval is 599 frames.
            _addAiTimeDuiration = LSExtends.ToFrame(iScene.openTime) / iScene.playerMax;
            _addAiTimeNext = _addAiTimeDuiration;
        }
        else {
            // A non-positive _addAiTimeNext turns the AI fill off, because SimulateLocal only acts
            // when it is above 0.
            _addAiTimeNext = -1;
        }
        
        // This call runs for every battle type, unlike the one in OnSimulate, which only runs for
        // local battles; it applies the AI-fill and time-out checks once before the first
        // simulated frame.
        SimulateLocal();

        // duwu
        this.OnInitializeDuwu();
    }

    protected override void OnDeactivate()
    {
        _bTreeManager = null;
    }

    /// <summary>
    /// Per-frame simulation. Groups and behavior trees advance first; in a guide that is not yet
    /// simulating, the method stops there. Otherwise soul refill, the last-minute speed-up,
    /// notices, fog and local checks follow in that order.
    /// </summary>
    protected override void OnSimulate()
    {
        // Nothing advances before the lockstep game has started, including notices and fog.
        if (!LockstepManager.GameStarted)
            return;

        // FastBucket keeps holes after removals: walking up to PeakCount and skipping slots whose
        // arrayAllocation is false visits only live groups. The same pattern recurs throughout the
        // file.
        for (var i = 0; i < groupCtrls.PeakCount; i++)
        {
            if (!groupCtrls.arrayAllocation[i])
                continue;

            groupCtrls[i].SimulateGroup();
        }

        // _bTreeTick starts at 0, so the trees tick on the first started frame (0 to -1), then the
        // counter resets to 3 and they tick again three frames later (3, 2, 1, 0), and so on.
        if (--_bTreeTick <= 0)
        {
            _bTreeManager.Tick();
            _bTreeTick = BTreeTick;
        }

        // During a guide, simulation stops here until guideManagerRunSimulate is set, so soul
        // refill, the speed-up, notices, fog and the local checks all wait.
        if (curType == LSBattleType.Guide && !this.guideManagerRunSimulate) {
            return;
        }

        #region hun
        OnSimulateHun();
        #endregion

        int leftFrame = LSBattleManager.leftFrame;

        // leftFrame never goes below 0. With a speed-up time of 0, the match would hold on every
        // frame once time has run out, and the speed-up would be applied again each frame.
        if (leftFrame == _leftTimeAllSpeedUpFrameRate)
        {
            scene.uiZhandou.ShowLeftOneMinutes();

            // The same speed-up value is written to every allocated group, active or not, and
            // UpdateSpeed recomputes each group's speed from it.
            long speedupValue = iScene.valueSpeedUp;

            for (var i = 0; i < groupCtrls.PeakCount; i++)
            {
                if (!groupCtrls.arrayAllocation[i])
                    continue;

                GroupCtrl group = groupCtrls[i];
                group.buff_lastminute_jiasu = speedupValue;
                group.UpdateSpeed();
            }
        }

        // i only advances when nothing was removed. RemoveAt shifts the next notice into slot i,
        // so several notices scheduled for the same frame are all shown on that frame.
        for (int i = 0; i < this._noticeTimes.Count; ) {
            if (LockstepManager.FrameCount == this._noticeTimes[i]) {
                string content = this._noticeContents[i];
                this.uiZhandou.ShowMessage(content);
                this._noticeTimes.RemoveAt(i);
                this._noticeContents.RemoveAt(i);
            }
            else {
                i++;
            }
        }

        #region duwu
        this.OnSimulateDuwu();
        #endregion

        // Local battles drive the AI fill and the time-out End command from here; online battles
        // skip this step.
        if (curParam.isLocalBattle) {
            this.SimulateLocal();
        }
    }

    /// <summary>
    /// Survival scenes refuse revival; OnExecute checks this before applying a Revive command.
    /// </summary>
    public static bool canRevive {
        get {
            if (iScene.typeEnum == model.ISceneType.Survival) {
                return false;
            }
            return true;
        }
    }

    protected override void OnVisualize()
    {
        this.OnVisualizeDuwu();
    }

    /// <summary>
    /// The walkable list is built first, because spawned groups get their hero positions from
    /// GetLSRandomWalkablePos, which picks from that list.
    /// </summary>
    protected override void OnGameStart()
    {
        this.InitMapData();

        if (iScene.typeEnum != model.ISceneType.Def) {
            this.scene.uiZhandou.StartTick();
        }

        // Spawn counts: Survival spawns playerMax groups and TeamMode spawns DebugGroupCount
        // groups. Any other type spawns one group plus DebugGroupCount - 1, for DebugGroupCount in
        // total (a count of 5 gives 5 groups). In each case the first AutoSpawn takes uid 0, the
        // player.
        if (curParam.isLocalBattle) {
            if (fightType == CSReqFight.Type.SurvivalMode) {
                for (int i = 0; i < iScene.playerMax; i++) {
                    this.AutoSpawn();
                }
            }
            else if (fightType == CSReqFight.Type.TeamMode) {
                for (int i = 0; i < LSSetting.DebugGroupCount; i++) {
                    this.AutoSpawn();
                }
            }
            else {
                this.AutoSpawn();
                for (int i = 0; i < LSSetting.DebugGroupCount - 1; i++) {
                    this.AutoSpawn();
                }
            }
        }

        // Souls are filled to the scene maximum at start for every scene type except Def;
        // OnSimulateHun refills them later only when the scene spawns souls.
        if (iScene.typeEnum != model.ISceneType.Def) {
            this.CreateHuns();
        }
    }

    /// <summary>
    /// Ends the battle once. It re-ranks groups and teams so final standings are current, then sets
    /// the flag; a second call only logs an error and changes nothing.
    /// </summary>
    protected void GameFinish()
    {
        if (_isGameFinish) {
            Debugger.LogError("manager._isGameFinish == true ?!");
            return;
        }
        this.UpdateSortGroups();
        this.UpdateSortTeams();
        _isGameFinish = true;
        Debugger.Log("battle game finish.");
    }
    #endregion

    #region guide value
    /// <summary>和新手引导相关变量，本身挑动战斗，不需要校验</summary>
    [NonSerialized]
    public bool guideManagerRunSimulate = false;
    /// <summary>引导时, npc释放大招</summary>
    [NonSerialized]
    public bool guideSimulateCaptainSkill = false;
    /// <summary>是否允许玩家战斗</summary>
    [NonSerialized]
    public bool guideCanAttack = false;
    #endregion

    /// <summary>bttree_tick</summary>
    [NonSerialized]
    private int _bTreeTick;
    /// <summary>
    /// Number of simulation frames between two behavior-tree ticks; OnSimulate reloads _bTreeTick
    /// with it.
    /// </summary>
    public const int BTreeTick = 3;
    #region 游戏控制
    /// <summary>
    /// Changed only through SetGroupCtrlInCtrl, which also moves UI hooks and camera follow;
    /// assigning the field directly would leave them pointing at the old group.
    /// </summary>
    protected GroupCtrl _groupCtrlInCtrl;
    private GroupCtrl _npcGroupCtrl;
    /// <summary>
    /// Counter behind GenLocalUID; it starts at 0, so the first locally spawned group gets uid 0.
    /// </summary>
    private int _uid;
    /// <summary>
    /// Round-robin source for team ids in AutoSpawn; it is read modulo DebugTeamCount.
    /// </summary>
    private int _debugNextTeamId;

    /// <summary>
    /// Queues a Revive operation for the group instead of reviving it at once. The optional king's
    /// short id goes in id, and each chosen unit's short id is appended to listInt. OnExecute later
    /// hands the message to Revive.
    /// </summary>
    public void SendRevive(GroupCtrl group, bool isLocal, IKingLv iKing = null, List<IUnitLv> heroTypes = null)
    {
        var groupMessage = new CommandGroupOperation { type = CommandGroupOperation.Type.Revive };
        var command = new Command();
        command.uid = group.uid;
        if (iKing != null) {
            groupMessage.id = iKing.iKing.shortId;
        }
        if (heroTypes != null && heroTypes.Count > 0) {
            for (int i = 0; i < heroTypes.Count; i++) {
                groupMessage.listInt.Add(heroTypes[i].iUnit.shortId);
            }
        }
        command.SetCommand(groupMessage);

        // local is only written when true, so a false argument leaves the command's default in
        // place.
        if (isLocal)
            command.local = isLocal;

        LSNetwork.instance.SendCommand(command);
    }

    /// <summary>
    /// Applies a Revive command. AI groups pick a random lineup and ignore the command's ids;
    /// player groups take their lineup from the command. Then the skill UI is reset if this group
    /// is controlled, heroes and birth buff are added, and ranking is redone because the group
    /// counts again.
    /// </summary>
    public void Revive(GroupCtrl group, CommandGroupOperation value)
    {
        group.ReviveClear();

        if (group.hasAi) {
            group.RandomLineup();
        }
        else {
            group.SetReviveCommand(value);
        }

        if (group.inControl) {
            scene.uiZhandou.InitSkillCD(group.captainSkill);
        }

        CreateHeroAgents(group);
        group.AddBirthBuff();

        UpdateSortGroups();
    }

    /// <summary>
    /// Quietly sends nothing if there is no group or no network instance; otherwise OnExecute later
    /// passes the position and type to the group's ExecuteCommandPos.
    /// </summary>
    public void SendCommandPos(GroupCtrl groupCtrl, Vector2d pos, CommandPos.Type type, bool isLocal = false)
    {
        if (groupCtrl == null || !LSNetwork.instance)
            return;

        var command = new Command();
        command.uid = groupCtrl.uid;
        command.SetCommand(new CommandPos { x = pos.x, y = pos.y, type = type });

        if (isLocal)
            command.local = isLocal;

        LSNetwork.instance.SendCommand(command);
    }

    /// <summary>汇聚</summary>
    public void SendConverge(GroupCtrl groupCtrl, HeroAgent hero, bool isLocal = false)
    {
        if (groupCtrl == null || !hero || !LSNetwork.instance)
            return;

        var command = new Command();
        command.uid = groupCtrl.uid;
        command.SetCommand(new CommandHeroOperation { type = CommandHeroOperation.Type.Converge, groupId = hero.groupCtrl.uid, heroId = hero.LocalID });

        if (isLocal)
            command.local = isLocal;

        LSNetwork.instance.SendCommand(command);
    }

    /// <summary>
    /// Local-battle duties. It spawns an AI when the fill time arrives and the battle is short of
    /// players, and it asks for End once time is up.
    /// </summary>
    private void SimulateLocal()
    {
        // 补ai
        if (_addAiTimeNext > 0 && groupCtrls._Count < iScene.playerMax && LockstepManager.FrameCount >= _addAiTimeNext) {
            _addAiTimeNext = LockstepManager.FrameCount + _addAiTimeDuiration;
            AutoSpawn();
        }

        int leftFrame = LSBattleManager.leftFrame;
        // The End command is sent each time this runs with no time left, until its execution sets
        // _isGameFinish through GameFinish.
        if (leftFrame <= 0 && !_isGameFinish) {
            var command = new Command();
            // The command carries the controlled group's uid, so a controlled group must exist
            // when time runs out.
            command.uid = groupCtrlInCtrl.uid;
            command.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.End });
            LSNetwork.instance.SendCommand(command);
        }
    }

    /// <summary>当前的GroupCtrl，根据uid筛选出来的</summary>
    public GroupCtrl groupCtrlInCtrl {
        get {
            return _groupCtrlInCtrl;
        }
    }

    /// <summary>
    /// The old group is unhooked before the new one is hooked, so UpdateRenkou stays registered on
    /// one group only. Camera follow, skill cooldown, formation and skill-drag callbacks all move
    /// to the new group, and passing null clears the skill cooldown UI. Finally every hero
    /// refreshes through UpdateWithGroupCtrlChange.
    /// </summary>
    public void SetGroupCtrlInCtrl(GroupCtrl ctrl)
    {
        if (_groupCtrlInCtrl != null) {
            _groupCtrlInCtrl.inControl = false;
            _groupCtrlInCtrl.onGroupNextUnitStateUIChange.Remove(scene.uiZhandou.UpdateRenkou);
        }
        _groupCtrlInCtrl = ctrl;
        scene.cameraFollow.followGroup = ctrl;
        if (_groupCtrlInCtrl != null) {
            _groupCtrlInCtrl.inControl = true;
            scene.uiZhandou.InitSkillCD(ctrl.captainSkill);
            ctrl.onCaptainSkillCDChange = scene.uiZhandou.SetSkillCD;
            scene.uiZhandou.SetZhenxing(ctrl.formationType);
            scene.uiZhandou.onSkillMoveStart = ctrl.OnCaptainSkillMoveStart;
            scene.uiZhandou.onSkillMove = ctrl.OnCaptainSkillMove;
            scene.uiZhandou.SetOperateUIVisble(true);
            _groupCtrlInCtrl.onGroupNextUnitStateUIChange.Add(scene.uiZhandou.UpdateRenkou);
            scene.uiZhandou.UpdateRenkou(ctrl, false);
        }
        else {
            scene.uiZhandou.InitSkillCD(null);
        }

        UpdateWithGroupCtrlChange();
    }

    /// <summary>NPC的独立GroupCtrl，英雄日常随机跑</summary>
    public GroupCtrl npcGroupCtrl {
        get {
            return _npcGroupCtrl;
        }
    }

    #region create hero
    /// <summary>
    /// Spawns a group's heroes at one shared point. Index 0 is always the group's current king, and
    /// later indexes are random soldiers from LSData. The controlled group gets one hero and other
    /// groups get SettingHeroStartCount. During a guide that is not yet simulating, every group
    /// gets one hero at a fixed point.
    /// </summary>
    public void CreateHeroAgents(GroupCtrl groupCtrl)
    {
        Vector2d pos;
        int num;
        if (curType == LSBattleType.Guide && !this.guideManagerRunSimulate) {
            pos = new Vector2d(-6.61f, 11.73f);
            num = 1;
        }
        else {
            // GetLSRandomWalkablePos draws from the seeded lockstep generator, so spawn points
            // match across runs with the same seed.
            pos = LSSetting.DebugBornZeroPos ? new Vector2d(0L, 275251L) : this.GetLSRandomWalkablePos();
            num = groupCtrl == groupCtrlInCtrl ? 1 : LSSetting.SettingHeroStartCount;
        }

		for (int i = 0; i < num; i++)
		{
            model.IUnit iUnit;
            int level;
            if (i == 0) {
                // 先尝试创建一个庄家
                iUnit = groupCtrl.kingCur.iUnit;
                level = groupCtrl.kingCur.level;
            }
            else {
                // 随机创建兵
                iUnit = LSData.RandomBingIUnit(out level);
            }

            HeroCreator.Create(groupCtrl, pos, iUnit, level, 4, HeroBornType.Born);
        }
    }
    #endregion

    #region local pc
    /// <summary>
    /// Post-increment: the first call returns 0, the next 1, and so on.
    /// </summary>
    public int GenLocalUID()
    {
        return this._uid++;
    }

    /// <summary>
    /// Builds a CommandGroupCreate for the next local uid and sends it; the group only exists once
    /// OnExecute runs the Create command. Player entries carry their own name, skin and lineup,
    /// while enemy entries mostly carry an aiId, which OnExecute expands into a name and lineup.
    /// </summary>
    public void AutoSpawn()
    {
        int uid = this.GenLocalUID();
        // Player status depends only on uid 0, so the player's spawn must be the first GenLocalUID
        // call in the battle.
        bool isPlayer = uid == 0; // 玩家一定为第一个，如果是即时联机的话，需要保证玩家第一个生成

        Command command = new Command();
        CommandGroupCreate param = new CommandGroupCreate();

        if (curType == LSBattleType.Guide) {
            if (isPlayer) {
                param.name = LSData.Local("我的名字");
                param.skinId = LSData.DefaultISkinId();
                LSData.GetKingListGuide(param.kingList, param.kingListLv);
                LSData.GetSoldiersGuide(param.soldierList, param.soldierListLv);
                param.curGroupIndex = LSData.GetBatGroupGuide(param.bat_group, param.kingList, param.soldierList);
            }
            else {
                model.IAi iAi = LSData.RandomAiGuide(false);
                param.aiId = iAi.shortId;
            }
        }
        else {
            if (isPlayer) {
                // A missing profile falls back to a random name, random skin and debug lineup, so
                // a local battle can start without a signed-in user.
                UserProfile userProfile = UserManager.GetUserProfile();
                if (userProfile != null) {
                    param.name = userProfile.name;
                    param.skinId = userProfile.skinId;
                    if (fightType == CSReqFight.Type.SurvivalMode) {
                        //生存模式
                        userProfile.GetKingListSurvival(param.kingList, param.kingListLv);
                        userProfile.GetSoldiersSurvival(param.soldierList, param.soldierListLv);
                        param.curGroupIndex = LSData.GetBatGroupSurvival(param.bat_group, param.kingList, param.soldierList, false);
                    } else {
                        userProfile.GetKingList(param.kingList, param.kingListLv);
                        userProfile.GetSoldiers(param.soldierList, param.soldierListLv);
                        param.curGroupIndex = userProfile.GetBatGroup(param.bat_group);
                    }
                } else {
                    param.name = LSData.RandomGroupName(false);
                    param.skinId = LSData.RandomISkinId(null, false);
                    LSData.GetKingListDebug(param.kingList, param.kingListLv, null, null);
                    LSData.GetSoldiersDebug(param.soldierList, param.soldierListLv, null, null);
                    param.curGroupIndex = LSData.GetBatGroupDebug(param.bat_group, param.kingList, param.soldierList, false);
                }

                if (LSSetting.DebugOpenMyAi) {
                    param.aiId = LSData.RandomAIId(null, false);
                }
            }
            else {
                model.IAi iAi = null;
                // The new-hand AI is chosen from the player's free-mode battle count when reply
                // data exists; if none results, a random AI for the scene is used.
                if (LSBattleManager.curParam.dscRegFight != null) {
                    LSData.GetAiNewHand(LSBattleManager.curParam.dscRegFight.freeModeBatTimes, false, out iAi);
                }
                if (iAi == null) {
                    iAi = LSData.RandomAI(iScene, false);
                }
                param.aiId = iAi.shortId;
            }

            if (fightType == CSReqFight.Type.TeamMode) {
                // Every spawn, the player included, takes the next team in turn. With
                // DebugTeamCount 3, uids 0 to 4 get teams 0, 1, 2, 0, 1.
                param.teamId = (this._debugNextTeamId++) % LSSetting.DebugTeamCount;
            }
        }

        command.uid = uid;
        command.SetCommand(param);

        LSNetwork.instance.SendCommand(command);
    }

    /// <summary>
    /// Untargeted captain skill; nothing is sent if the group has no captain skill.
    /// </summary>
    public void SendCaptainSkill(GroupCtrl groupCtrl, bool isLocal = false)
    {
        if (groupCtrl == null || groupCtrl.captainSkill == null) {
            return;
        }

        var command = new Command();
        command.uid = groupCtrl.uid;
        command.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.Skill });

        if (isLocal)
            command.local = isLocal;

        LSNetwork.instance.SendCommand(command);
    }

    /// <summary>
    /// Targeted variant: the same Skill operation, with the target position in x and y for
    /// ExecuteCatpainSkill to read.
    /// </summary>
    public void SendCaptainSkill(GroupCtrl groupCtrl, Vector2d pos, bool isLocal = false)
    {
        if (groupCtrl == null || groupCtrl.captainSkill == null) {
            return;
        }

        var command = new Command();
        command.uid = groupCtrl.uid;
        command.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.Skill, x = pos.x, y = pos.y } );

        if (isLocal)
            command.local = isLocal;

        LSNetwork.instance.SendCommand(command);
    }

    /// <summary>
    /// Emoji ids pass through unchanged; OnExecute hands id to the group's ExecuteEmoji.
    /// </summary>
    public void SendEmoji(GroupCtrl groupCtrl, int id, bool isLocal = false)
    {
        if (groupCtrl == null)
            return;

        var command = new Command();
        command.uid = groupCtrl.uid;
        command.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.Emoji, id = id });

        if (isLocal)
            command.local = true;

        LSNetwork.instance.SendCommand(command);
    }

    public void ResetCameraSmoothTime()
    {
        scene.cameraFollow.ResetSmoothTime();
    }

    /// <summary>取消阵型激活</summary>
    public void SendFormationCommandCancel(GroupCtrl group, FormationType type, bool isLocal = false)
    {
        if (group == null)
            return;

        var command = new Command();
        command.uid = group.uid;
        command.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.FormationClose, id = (int)type });

        if (isLocal)
            command.local = isLocal;

        LSNetwork.instance.SendCommand(command);
    }

    /// <summary>阵型激活, finish:操作结束</summary>
    public void SendFomationCommand(GroupCtrl group, FormationType type, bool finish, bool isLocal = false)
    {
        if (group == null)
            return;

        var command = new Command();
        command.uid = group.uid;

        if (finish) {
            command.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.FormationClick, id = (int)type });
        }
        else {
            command.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.FormationOpen, id = (int)type });
        }

        if (isLocal)
            command.local = isLocal;

        LSNetwork.instance.SendCommand(command);
    }

    /// <summary>
    /// true sends AttackOpen and false sends AttackClose; OnExecute turns either into ExecuteAttack
    /// with the same bool.
    /// </summary>
    public void SendAttackCommand(GroupCtrl group, bool value, bool isLocal = false)
    {
        if (group == null)
            return;

        var command = new Command();
        command.uid = group.uid;

        if (value) {
            command.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.AttackOpen });
        }
        else {
            command.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.AttackClose });
        }
        

        if (isLocal)
            command.local = isLocal;

        LSNetwork.instance.SendCommand(command);
    }
    #endregion
    #endregion

    #region 英雄群状态管理

    /// <summary>
    /// Set only by GameFinish and never reset here; it stops repeated End handling and repeated
    /// survival results.
    /// </summary>
    private bool _isGameFinish;
    public bool isGameFinish {
        get {
            return _isGameFinish;
        }
    }
    /// <summary>active为true的群数量</summary>
    public int groupCtrlLiveCount {
        get {
            int count = 0;
            for (int i = 0; i < groupCtrls.PeakCount; i++)
            {
                if (!groupCtrls.arrayAllocation[i])
                    continue;

                var group = groupCtrls[i];
                if (group.isActive)
                    count++;    
            }

            return count;
        }
    }

    /// <summary>计算所有群分数</summary>
    public int allGroupDamageBossValue
    {
        get
        {
            int num = 0;
            for (var i = 0; i < groupCtrls.PeakCount; i++)
            {
                if (!groupCtrls.arrayAllocation[i])
                    continue;

                var group = groupCtrls[i];
                if (!group.isActive)
                    continue;

                num += group.damageBossValueInt;
            }
            return num;
        }
    }

    /// <summary>只剩一个群</summary>
    public bool isFinishInLiveToEnd {
        get {
            return this.groupCtrlLiveCount == 1;
        }
    }

    /// <summary>冠军群，积分最高的群</summary>
    public GroupCtrl GetKingGroup()
    {
        if (groupCtrlsSorts.Count > 0) {
            return groupCtrlsSorts[0];
        }
        return null;
    }

    /// <summary>
    /// Bucket of every registered group; the slot index returned by Add is stored as fastId and
    /// used by RemoveAt.
    /// </summary>
    public FastBucket<GroupCtrl> groupCtrls = new FastBucket<GroupCtrl>();
    /// <summary>
    /// Keyed by uid; a second group with the same uid would replace the first in this lookup.
    /// </summary>
    public Dictionary<int, GroupCtrl> findGroupCtrls = new Dictionary<int, GroupCtrl>();
    public ActionList<GroupCtrl> onGroupAdd = new ActionList<GroupCtrl>();
    public ActionList<GroupCtrl> onGroupRemove = new ActionList<GroupCtrl>();
    public ActionList<GroupCtrl> onGroupBeKill = new ActionList<GroupCtrl>();
    public ActionList<GroupCtrl> onGroupScoreChange = new ActionList<GroupCtrl>();
    /// <summary>积分排序过的GroupCtrl</summary>
    public List<GroupCtrl> groupCtrlsSorts = new List<GroupCtrl>();
    

    /// <summary>
    /// Registers a new group in all collections and its team, subscribes to its score changes,
    /// re-ranks, then raises onGroupAdd. isFirst is true only for a group added while the bucket is
    /// empty. The team is assigned before sorting so UpdateSortTeams already includes it.
    /// </summary>
    public void AddGroupCtrl(GroupCtrl groupCtrl)
    {
        groupCtrl.isFirst = groupCtrls._Count == 0 ? true : false;
        groupCtrl.fastId = groupCtrls.Add(groupCtrl);
        findGroupCtrls[groupCtrl.uid] = groupCtrl;
        groupCtrlsSorts.Add(groupCtrl);

        this.AddTeam(groupCtrl);

        // The handler delegate is created once and cached, so the same instance added here can be
        // passed to Remove in RemoveGroupCtrl.
        if (this._OnGroupScoreChange == null) {
            this._OnGroupScoreChange = OnGroupScoreChange;
        }
        groupCtrl.onScoreChange.Add(this._OnGroupScoreChange);

        this.UpdateSortGroups();
        this.UpdateSortTeams();

        onGroupAdd.Execute(groupCtrl);
    }

    /// <summary>
    /// Tears a group down in order. Its heroes are destroyed, then it leaves every collection and
    /// its team, and control is cleared if it was the controlled group. Next the score hook is
    /// removed and groups are re-ranked, onGroupRemove runs, and DeactivateGroup comes last so
    /// listeners still see the group as it was.
    /// </summary>
    protected void RemoveGroupCtrl(GroupCtrl groupCtrl)
    {
        var array = groupCtrl.heroAgents;
        for (int i = 0; i < array.PeakCount; i++) {
            if (!array.arrayAllocation[i])
                continue;
            HeroAgent hero = array[i];
            hero.Destroy();
        }
        groupCtrls.RemoveAt(groupCtrl.fastId);
        findGroupCtrls.Remove(groupCtrl.uid);
        groupCtrlsSorts.Remove(groupCtrl);
        this.RemoveTeam(groupCtrl);

        if (groupCtrl == groupCtrlInCtrl) {
            SetGroupCtrlInCtrl(null);
        }

        groupCtrl.onScoreChange.Remove(this._OnGroupScoreChange);

        this.UpdateSortGroups();
        this.UpdateSortTeams();

        onGroupRemove.Execute(groupCtrl);
        groupCtrl.DeactivateGroup();
    }

    private Action<GroupCtrl> _OnGroupScoreChange;
    /// <summary>
    /// Any group's score change re-ranks every group and team before listeners run, so they read
    /// current standings.
    /// </summary>
    protected void OnGroupScoreChange(GroupCtrl group)
    {
        this.UpdateSortGroups();
        this.UpdateSortTeams();

        onGroupScoreChange.Execute(group);
    }

    /// <summary>
    /// Running count of survival deaths; its value goes into each result as deadIndex before being
    /// incremented.
    /// </summary>
    private ObscuredInt _deadIndex;
    /// <summary>
    /// Survival scenes only: if the controlled group dies, the battle ends with a Dead result. Any
    /// other death is reported to the server unless the battle is Local, the death counter
    /// advances, and the battle ends as a win when groupCtrlLiveCount returns 1. Every scene then
    /// raises onGroupBeKill and re-ranks.
    /// </summary>
    public void OnGroupBeKill(GroupCtrl group)
    {
        if (iScene.typeEnum == model.ISceneType.Survival) {
            if (group.inControl) {
                if (!isGameFinish) {
                    GameFinish();
                    this.StartSurvivalFinishRequest(SurvivalResultType.Dead);
                } else {
                    Debugger.LogError("game finish?! MyGroupDead, index:" + _deadIndex + ", name:" + group.name);
                }
            }
            else {
                if (curType != LSBattleType.Local) {
                    CSSurvivalModeBatResult result = new CSSurvivalModeBatResult()
                    {
                        roomId = roomId,
                        uid = ctrlUid,
                        deadUid = (uint)group.uid,
                        deadIndex = (int)this._deadIndex,
                        killPlayer = group.killCount
                    };
                    LSNetwork.instance.SendIProtoObject(result);
                }

                _deadIndex++;
                // 胜利，发协议
                if (isFinishInLiveToEnd) {
                    if (!isGameFinish) {
                        GameFinish();
                        this.StartSurvivalFinishRequest(SurvivalResultType.IsWin);
                    } else {
                        Debugger.LogError("game finish?! MyGroupWin, index:" + _deadIndex + ", name:" + group.name);
                    }
                }
            }
        }

        onGroupBeKill.Execute(group);

        this.UpdateSortGroups();
    }

    private enum SurvivalResultType
    {
        IsWin,
        Dead,
        End,
    }
    /// <summary>
    /// Builds the controlled player's survival result, with its uid as both uid and deadUid, its
    /// kill count and the current death index. Local and LocalGuide are marked Local; otherwise the
    /// room id is set and the result is marked Online. The index advances after it is captured, and
    /// the request is only started when a user profile exists.
    /// </summary>
    private void StartSurvivalFinishRequest(SurvivalResultType resultType)
    {
        var profile = UserManager.GetUserProfile();
        var group = LSBattleManager.instance.groupCtrlInCtrl;
        CSSurvivalModeBatResult result = new CSSurvivalModeBatResult()
        {
            uid = ctrlUid,
            deadUid = (uint)ctrlUid,
            deadIndex = (int)this._deadIndex,
            killPlayer = group.killCount
        };
        if (profile != null) {

            result.playerGuid = profile.player_guid;
        }
        if (curType == LSBattleType.Local || curType == LSBattleType.LocalGuide) {
            result.networkType = NetworkType.Local;
        }
        else {
            result.roomId = roomId;
            result.networkType = NetworkType.Online;
        }
        _deadIndex++;
        if (resultType == SurvivalResultType.IsWin) {
            Debugger.Log("MyGroupWin, index:" + result.deadIndex + ", name:" + group.name);
        } else if (resultType == SurvivalResultType.Dead) {
            Debugger.Log("MyGroupDead, index:" + result.deadIndex + ", name:" + group.name);
        } else {
            Debugger.Log("SurvivalTimeEnd, index:" + result.deadIndex + ", name:" + group.name);
        }

        if (profile != null) {
            UILSZhandoujieshuChiji.StartRequest(result);
        }
    }

    /// <summary>
    /// Sorts groups with GroupCtrl's own ordering and writes each group's rank into num (0 for
    /// first). It then hands the king marker to the top group if that group is active, and clears
    /// it otherwise.
    /// </summary>
    protected void UpdateSortGroups()
    {
        groupCtrlsSorts.Sort();

        for (int i = 0; i < groupCtrlsSorts.Count; i++) {
            groupCtrlsSorts[i].num = i;
        }

        // If the hero the king effect follows is gone, the marker is dropped first, so the
        // following call can re-attach it even to the same group.
        if (_xftBianguowang && _xftBianguowang.follow.followHero == null) {
            // 这个hero可能已经被销毁了，需要重置
            ChangeNoOneGroupCtrl(null);
        }

        if (groupCtrlsSorts.Count > 0) {
            // 第一组
            GroupCtrl groupCtrl = groupCtrlsSorts[0];
            if (groupCtrl.isActive ) {
                this.ChangeNoOneGroupCtrl(groupCtrl);
            } else {
                // 如果第一组挂了，清空国王
                this.ChangeNoOneGroupCtrl(null);
            }
        }
        else {
            this.ChangeNoOneGroupCtrl(null);
        }
    }

    /// <summary>
    /// One particle object spawned on first need and then moved between captains as the leader
    /// changes.
    /// </summary>
    private ParticleFields _xftBianguowang;

    /// <summary>
    /// The group currently holding the king marker. It is updated even when the marker is not
    /// shown, so later changes are compared with the right group.
    /// </summary>
    public GroupCtrl lastNoOneGroupCtrl;
    /// <summary>
    /// Scenes without the king display, and guides, only record the new leader. Elsewhere work
    /// happens only when the leader changes: the effect is hidden and removed from the old captain,
    /// then attached to an active new captain with a sound. The message shows only if the leader's
    /// score has reached showFirstEffectScoreMin.
    /// </summary>
    protected void ChangeNoOneGroupCtrl(GroupCtrl newOne)
    {
        if (!iScene.isShowKing) {
            this.lastNoOneGroupCtrl = newOne;
            return;
        }
        if (curType == LSBattleType.Guide) {
            this.lastNoOneGroupCtrl = newOne;
            return;
        }
        if (this.lastNoOneGroupCtrl != newOne) {
            if (!this._xftBianguowang) {
                this._xftBianguowang = Pools.SpawnParticle(BattleLSScene.xft_bianguowang);
            }
            LSUtility.SetActiveIfNot(this._xftBianguowang.gameObject, false);
            if (this.lastNoOneGroupCtrl != null && this.lastNoOneGroupCtrl.captain) {
                this.lastNoOneGroupCtrl.captain.SetXftBianguowang(null);
            }
            this.lastNoOneGroupCtrl = newOne;
            if (newOne != null && newOne.isActive) {
                newOne.captain.SetXftBianguowang(this._xftBianguowang);
                LSUtility.SetActiveIfNot(this._xftBianguowang.gameObject, true);
                _xftBianguowang.follow.Follow(newOne.captain, false, true);
                Pools.SpawnSound(BattleLSScene.sound_beking, newOne.captain.transform.position);
                if (newOne.scoreCur >= iScene.showFirstEffectScoreMin)
                { 
                    KillMsgShow msg = new KillMsgShow { left = newOne.name, leftColor = Color.clear, type = KillType.Guowang, text = LSData.Local("全场第一_提示语") };
                    this.uiZhandou.ShowKillMsg(ref msg);
                }
            }
        }
    }
    #endregion

    #region 地图数据
    /// <summary>
    /// Every grid node that is not unwalkable, collected once in InitMapData at game start; the
    /// random-position helpers need it built and non-empty.
    /// </summary>
    private List<GridNode> _walkable;

    protected void InitMapData()
    {
        _walkable = new List<GridNode>();
        for (int i = 0; i < GridManager.GridSize; i++)
        {
            GridNode gridNode = GridManager.Grid[i];
            if (!gridNode.Unwalkable)
            {
                _walkable.Add(gridNode);
            }
        }
    }

    /// <summary>
    /// Picks a walkable node with the seeded lockstep generator and adds an offset to each axis
    /// drawn from LSUtility.RandomRange(-32768, 32768), so results are repeatable for the same
    /// seed.
    /// </summary>
    public Vector2d GetLSRandomWalkablePos()
    {
        Vector2d pos = _walkable[LSUtility.GetRandom(_walkable.Count)].WorldPos;
        pos.x += LSUtility.RandomRange(-32768L, 32768L);
        pos.y += LSUtility.RandomRange(-32768L, 32768L);
        return pos;
    }

    public Vector2d GetRealRandomWalkablePos()
    {
        // Same pick, but with UnityEngine.Random, which LSUtility.SetSeed does not seed, so
        // results differ between runs; the int Range upper bound 32768 is excluded.
        Vector2d pos = _walkable[UnityEngine.Random.Range(0, _walkable.Count)].WorldPos;
        pos.x += UnityEngine.Random.Range(-32768, 32768);
        pos.y += UnityEngine.Random.Range(-32768, 32768);
        return pos;
    }

    /// <summary>
    /// Positions off the grid give a null node and count as not walkable.
    /// </summary>
    public bool IsWalkable(Vector2d pos)
    {
        GridNode node = GridManager.GetNode(pos.x, pos.y);
        if (node != null && !node.Unwalkable)
        {
            return true;
        }
        return false;
    }

    /// direct 是方向(npcCore是radius), 从src到 src+direct连线上检测可以行走的点
    public Vector2d GetWalkablePosFromDirect(Vector2d src, Vector2d direct)
    {
        int times = 10;
        Vector2d step = direct / times;
        Vector2d pos = src + direct;
        GridNode node = GridManager.GetNode(pos.x, pos.y);

        while (node == null || node.Unwalkable)
        {
            pos -= step;
            node = GridManager.GetNode(pos.x, pos.y);
            if (times-- <= 0)
            {
                return src;
            }
        }

        return pos;
    }


    private bool _canDamage;
    /// <summary>
    /// Only guides use the stored flag; every other battle type always allows damage, whatever was
    /// set.
    /// </summary>
    public bool canDamage {
        get {
            if (curType == LSBattleType.Guide) {
                return this._canDamage;
            }
            else {
                return true;
            }
        }
        set {
            this._canDamage = value;
        }
    }

    private bool _inCtrlCanBeHurt;
    /// <summary>
    /// As with canDamage, the stored value only matters in guides; otherwise the controlled group
    /// can always be hurt.
    /// </summary>
    public bool inCtrlCanBeHurt {
        get {
            if (curType == LSBattleType.Guide) {
                return this._inCtrlCanBeHurt;
            }
            else {
                return true;
            }
        }
        set {
            this._inCtrlCanBeHurt = value;
        }
    }

    private bool _inCtrlDamageToOneBlood;
    /// <summary>操控群伤害到最后变成1滴血，但是不死掉</summary>
    public bool inCtrlDamageToOneBlood {
        get {
            if (curType == LSBattleType.Guide) {
                return this._inCtrlDamageToOneBlood;
            }
            else {
                return false;
            }
        }
        set {
            this._inCtrlDamageToOneBlood = value;
        }
    }

    [NonSerialized]
    public bool hasFirstBlood;
    #endregion

    #region hun
    /// <summary>在场景中的勾魂数量</summary>
    public int hunCount {
        get {
            return this.allHun._Count;
        }
    }

    [NonSerialized]
    public FastBucket<HunAgent> allHun = new FastBucket<HunAgent>();
    /// <summary>
    /// Stores the bucket slot in the soul's fastId so RemoveHun can find it again.
    /// </summary>
    public void AddHun(HunAgent hun)
    {
        hun.fastId = this.allHun.Add(hun);
    }
    /// <summary>
    /// SafeRemoveAt is given both the slot and the object; the result tells whether the soul was
    /// removed.
    /// </summary>
    public bool RemoveHun(HunAgent hun)
    {
        if (this.allHun.SafeRemoveAt(hun.fastId, hun)) {
            return true;
        }
        return false;
    }

    #region hun
    /// <summary>
    /// Runs each simulated frame. In scenes that spawn souls, it tops allHun back up to the scene
    /// maximum.
    /// </summary>
    public void OnSimulateHun()
    {
        if (iScene.isSpawnSoul) {
            CreateHuns();
        }
    }

    /// <summary>
    /// Calls HunCreator.Create until allHun holds soulMaxCount entries; nothing is created when the
    /// count is already at or above it.
    /// </summary>
    private void CreateHuns()
    {
        while (this.allHun._Count < iScene.soulMaxCount) {
            HunCreator.Create();
        }
    }
    #endregion

    /// <summary>
    /// Static helper that walks the dynamic physics bodies up to PeakCount, skips empty slots, and
    /// resets each body's interpolation.
    /// </summary>
    public static void LerpOverReset()
    {
        for (var body = 0; body < PhysicsManager.DynamicSimObjects.PeakCount; body++)
        {
            LSBody iPhysicsBody = PhysicsManager.DynamicSimObjects.innerArray[body];
            if (LSUtility.IsNotNull(iPhysicsBody))
            {
                iPhysicsBody.LerpOverReset();
            }
        }
    }
    #endregion

    #region 效果
    /// <summary>
    /// Hides both screen effects, the Canxue overlay and the fog overlay, in one call.
    /// </summary>
    public void HideEffect()
    {
        this.HideCanxue();
        this.HideDuwu();
    }

    public void ShowCanxue()
    {
        uiZhandou.ShowCanxue();
    }

    public void HideCanxue()
    {
        uiZhandou.HideCanxue();
    }

    /// <summary>
    /// Listeners for the guide's version of the Canxue effect; ShowCanxueGuide only raises them and
    /// does not touch uiZhandou.
    /// </summary>
    public ActionList onShowCanxue = new ActionList();
    public void ShowCanxueGuide()
    {
        this.onShowCanxue.Execute();
    }

    public void ShowDuwu()
    {
        uiZhandou.ShowDuwu();
    }

    public void HideDuwu()
    {
        uiZhandou.HideDuwu();
    }

    #region Duwu
    #region private
    /// <summary>
    /// Set in OnInitializeDuwu; when false, fog simulation, visuals and IsInFog all do nothing.
    /// </summary>
    private bool _openDuwu;

    /// <summary>外施毒雾缩小，每边间隙的的时间(帧)</summary>
    private int _fogMoveTimeXMax;
    /// <summary>
    /// Vertical counterpart of _fogMoveTimeXMax: frames between top and bottom edge steps,
    /// shortened at each speed-up.
    /// </summary>
    private int _fogMoveTimeYMax;
    /// <summary>
    /// Base step intervals kept unchanged; each speed-up divides these, not the current values, by
    /// the growing multiplier.
    /// </summary>
    private int _fogMoveTimeXMaxMax;
    private int _fogMoveTimeYMaxMax;
    /// <summary>
    /// Frame counters toward the next horizontal and vertical edge steps.
    /// </summary>
    private int _fogMoveTimeX;
    private int _fogMoveTimeY;
    /// <summary>同一方向减少的速度</summary>
    private int _fogMoveTimeReducedMultiplier;
    /// <summary>四个边的具体数值</summary>
    private long _fogLeft;
    /// <summary>
    /// Edges are fixed-point world coordinates snapped to multiples of _duwu_fix_width; left and
    /// bottom sit at or below 0, right and top at or above, and all close in toward 0.
    /// </summary>
    private long _fogRight;
    private long _fogTop;
    private long _fogBottom;
    /// <summary> 需要经过多少时间</summary>
    private int _fogSpeedUpTime;
    /// <summary>
    /// Frames between two speed-ups, converted from the scene's fogSpeedUpTime.
    /// </summary>
    private int _fogSpeedUpMaxTime;
    /// <summary>毒雾伤害触发的间隔(帧)</summary>
    private int _fogHurtTime;
    /// <summary>
    /// Damage frame interval; with the post-increment test in OnSimulateDuwu, damage lands on every
    /// 16th frame when this is 15.
    /// </summary>
    private int _fogHurtTimeMax;
    /// <summary>
    /// Damage record built once from the scene's fog values and applied by reference to every hero
    /// found in the fog.
    /// </summary>
    private HeroDamage _fogDamage;

    /// <summary>毒雾每格的大小</summary>
    private const float _duwu_width = 5.12f;
    /// <summary>毒雾每格大小5.12的定点数值</summary>
    private const long _duwu_fix_width = 335544L;
    /// <summary>
    /// Row multiplier for tile keys: row 3, column 7 gives 3 * 100000 + 7 = 300007.
    /// </summary>
    private const int _duwu_column = 100000;
    /// <summary>存储active node,row*_duwu_column+col</summary>
    private Dictionary<int, Transform> _duwuDict;
    /// <summary>待移除的node</summary>
    private HashSet<int> _duwuRemoveSet;
    /// <summary>
    /// Keys of tiles needed on this visual frame; any tile in _duwuDict that is not in this set
    /// gets despawned.
    /// </summary>
    private HashSet<int> _duwuInCameraSet;
    private GameObject _duwuPrefab;
    private SpawnPool _duwuPool;

    private Vector3 velocityPosition;
    #endregion

    /// <summary>
    /// Turns fog on only when the scene has fog and the scene info provides a fog node. It snaps
    /// the four edges to whole tiles, converts move and speed-up times to frames, and prepares the
    /// damage record and the tile pool.
    /// </summary>
    private void OnInitializeDuwu()
    {
        BattleLSSceneInfo info = this.scene.sceneInfo;
        if (!iScene.isHaveFog || !info || !info.duwu_node) {
            this._openDuwu = false;
            return;
        }
        this._openDuwu = true;
        DuwuNode node = info.duwu_node;
        node.gameObject.SetActive(true);
        //毒雾可能非对称的初始值需要重新初始化
        this._fogLeft = iScene.fogLeftX / _duwu_fix_width * _duwu_fix_width;
        this._fogRight = iScene.fogRightX / _duwu_fix_width * _duwu_fix_width;
        this._fogBottom = iScene.fogDownY / _duwu_fix_width * _duwu_fix_width;
        this._fogTop = iScene.fogTopY / _duwu_fix_width * _duwu_fix_width;

        // Frames for one edge step: one tile width divided by fogMoveX with FixedMath.Div, then
        // converted by ToFrame.
        this._fogMoveTimeXMax = LSExtends.ToFrame(FixedMath.Div(_duwu_fix_width, iScene.fogMoveX));
        this._fogMoveTimeYMax = LSExtends.ToFrame(FixedMath.Div(_duwu_fix_width, iScene.fogMoveY));
        this._fogMoveTimeXMaxMax = this._fogMoveTimeXMax;
        this._fogMoveTimeYMaxMax = this._fogMoveTimeYMax;

        this._fogMoveTimeX = 0;
        this._fogMoveTimeY = 0;
        this._fogSpeedUpTime = 0;
        this._fogSpeedUpMaxTime = LSExtends.ToFrame(iScene.fogSpeedUpTime);

        // The first speed-up halves the base intervals, later ones divide them by 3, 4 and so on.
        // A base of 60 frames becomes 30, then 20, then 15.
        this._fogMoveTimeReducedMultiplier = 2;
        this._fogHurtTime = 0;
        this._fogHurtTimeMax = 15;
        HeroDamage.Create(out this._fogDamage, LSData.Local("毒雾毒死_提示语"), iScene.fogDamage, iScene.fogDamageP);

        _duwuDict = new Dictionary<int, Transform>(32);
        _duwuRemoveSet = new HashSet<int>();
        _duwuInCameraSet = new HashSet<int>();

        _duwuPrefab = node.duwu_prefab;
        _duwuPool = node.duwu_pool;
    }

    /// <summary>
    /// Visual pass only, never touching simulation state. It covers the camera view with a grid of
    /// tiles and spawns a tile for each cell whose centre lies outside the fog rectangle. Existing
    /// tiles are reused by key, and tiles that left the view or moved inside the open area go back
    /// to the pool.
    /// </summary>
    private void OnVisualizeDuwu()
    {
        if (!this._openDuwu) {
            return;
        }

        // The viewport corners (0,0) and (1,1) give the world-space extent; world z maps to fog
        // rows.
        Vector3 min = scene.camera.ViewportToWorldPoint(new Vector3(0, 0));
        Vector3 max = scene.camera.ViewportToWorldPoint(new Vector3(1, 1));

        // FloorToInt keeps negative coordinates on the right cell: x = -7 gives floor(-1.37) = -2.
        int colMin = Mathf.FloorToInt(min.x / _duwu_width);
        int colMax = Mathf.FloorToInt(max.x / _duwu_width);
        int rowMin = Mathf.FloorToInt(min.z / _duwu_width);
        int rowMax = Mathf.FloorToInt(max.z / _duwu_width);
        float fogLeft = FixedMath.ToFloat(this._fogLeft);
        float fogRight = FixedMath.ToFloat(this._fogRight);
        float fogTop = FixedMath.ToFloat(this._fogTop);
        float fogBottom = FixedMath.ToFloat(this._fogBottom);
        _duwuInCameraSet.Clear();
        for (int col = colMin; col <= colMax; col++) {
            for (int row = rowMin; row <= rowMax; row++) {
                float posX = col * _duwu_width;
                float posZ = row * _duwu_width;
                // 在坐标外才实例化毒雾
                if (fogLeft < posX + 2.56f && fogRight > posX + 2.56f && fogTop > posZ + 2.56f && fogBottom < posZ + 2.56f) {
                    // 不需要创建
                }
                else {
                    int keyCR = row * _duwu_column + col;
                    Transform node;
                    if (!_duwuDict.TryGetValue(keyCR, out node)) {
                        node = _duwuPool.Spawn<Transform>(_duwuPrefab);
                        LSUtility.SetActiveIfNot(node.gameObject, true);
                        node.localPosition = new Vector3(posX, posZ); // Z值为0
                        _duwuDict.Add(keyCR, node);
                    }
                    _duwuInCameraSet.Add(keyCR);
                }
            }
        }

        // Keys are gathered first and removed in a second pass, because removing from a Dictionary
        // while enumerating it throws InvalidOperationException.
        _duwuRemoveSet.Clear();
        if (_duwuDict.Count > 0) {
            foreach (var kv in _duwuDict) {
                if (!_duwuInCameraSet.Contains(kv.Key)) {
                    _duwuRemoveSet.Add(kv.Key);
                }
            }
        }

        if (_duwuRemoveSet.Count > 0) {
            foreach (var key in _duwuRemoveSet) {
                Transform node;
                if (_duwuDict.TryGetValue(key, out node)) {
                    _duwuDict.Remove(key);
                    _duwuPool.Despawn<Transform>(node);
                }
            }
        }
    }

    /// <summary>
    /// Each simulated frame moves fog edges, applies speed-ups and applies damage, each on its own
    /// counter. The post-increment tests fire once the old counter value reaches the limit, so an
    /// interval of N fires every N + 1 frames.
    /// </summary>
    private void OnSimulateDuwu()
    {
        if (!this._openDuwu) {
            return;
        }

        //缩小毒雾
        if (this._fogMoveTimeX++ >= this._fogMoveTimeXMax) {
            // Left and bottom edges grow by one tile toward 0, and right and top shrink by one
            // tile. Because the edges start on whole tiles, they land exactly on 0 and stay there:
            // -671088, then -335544, then 0.
            if (_fogLeft < 0) {
                _fogLeft += _duwu_fix_width;
            } else {
                _fogLeft = 0;
            }

            if (_fogRight > 0) {
                _fogRight -= _duwu_fix_width;
            } else {
                _fogRight = 0;
            }

            this._fogMoveTimeX = 0;
        }
        if (this._fogMoveTimeY++ >= this._fogMoveTimeYMax) {
            if (_fogBottom < 0) {
                _fogBottom += _duwu_fix_width;
            } else {
                _fogBottom = 0;
            }

            if (_fogTop > 0) {
                _fogTop -= _duwu_fix_width;
            } else {
                _fogTop = 0;
            }

            this._fogMoveTimeY = 0;
        }

        //毒雾间隔
        if (this._fogSpeedUpTime++ >= this._fogSpeedUpMaxTime) {
            this._fogMoveTimeXMax = this._fogMoveTimeXMaxMax / this._fogMoveTimeReducedMultiplier;
            this._fogMoveTimeYMax = this._fogMoveTimeYMaxMax / this._fogMoveTimeReducedMultiplier;
            this._fogSpeedUpTime = 0;
            this._fogMoveTimeReducedMultiplier++;
        }

        //毒雾伤害
        if (this._fogHurtTime++ >= this._fogHurtTimeMax) {
            GroupCtrl group;
            var groupArray = groupCtrls;
            var heroArray = default(FastBucket<HeroAgent>);
            HeroAgent hero;
            bool inCtrlFog = false;
            for (int j = 0; j < groupArray.PeakCount; j++) {
                if (groupArray.arrayAllocation[j]) {
                    group = groupArray[j];
                    if (group.isActive) {
                        heroArray = group.heroAgents;
                        for (int i = 0; i < heroArray.PeakCount; ++i) {
                            if (heroArray.arrayAllocation[i]) {
                                hero = heroArray[i];
                                if (hero.IsActive) {
                                    if (this.IsInFog(hero)) {
                                        hero.OnDamage(ref this._fogDamage, null);
                                        if (group.inControl && hero.isCaptain) {
                                            inCtrlFog = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // 有被操控的玩家在毒圈内，显示毒雾效果，否则隐藏
            if (inCtrlFog) {
                ShowDuwu();
            } else {
                HideDuwu();
            }

            this._fogHurtTime = 0;
        }   
    }

    /// <summary>
    /// Counts a position on or beyond any edge as inside the fog. Once all four edges reach 0,
    /// every position meets one of the tests, so every hero counts as in the fog.
    /// </summary>
    public bool IsInFog(HeroAgent agent)
    {
        if (!this._openDuwu) {
            return false;
        }
        Vector2d pos = agent.Body.Position;
        if (pos.x <= this._fogLeft || pos.x >= this._fogRight || pos.y <= this._fogBottom || pos.y >= this._fogTop) {
            return true;
        }
        return false;
    }
    #endregion
    #endregion

    #region 颜色区分
    /// <summary>
    /// Outer key is teamId, so all groups in one team share one inner dictionary.
    /// </summary>
    private Dictionary<int, Dictionary<int, int>> _teamShucongCanSee = new Dictionary<int, Dictionary<int, int>>(32);
    /// <summary>树桩看到某个对象</summary>
    public Dictionary<int, int> GetTeamShucongCanSee(GroupCtrl group)
    {
        Dictionary<int, int> dict;
        if (!_teamShucongCanSee.TryGetValue(group.teamId, out dict)) {
            dict = new Dictionary<int, int>(32);
            _teamShucongCanSee[group.teamId] = dict;
        }

        return dict;
    }
    #endregion

    #region team
    /// <summary>
    /// Teams by id plus a ranked list; RemoveTeam removes only the group, so a team stays in both
    /// collections even when empty.
    /// </summary>
    private Dictionary<int, Team> _teams = new Dictionary<int, Team>();
    private List<Team> _teamsSorts = new List<Team>();
    public List<Team> GetSortTeams()
    {
        return this._teamsSorts;
    }

    /// <summary>
    /// TeamMode only: finds or creates the group's team, adds the group, and sets group.team.
    /// </summary>
    public void AddTeam(GroupCtrl group)
    {
        if (fightType != CSReqFight.Type.TeamMode) {
            return;
        }
        Team team;
        if (!this._teams.TryGetValue(group.teamId, out team)) {
            team = new Team(group.teamId);
            this._teams[group.teamId] = team;
            this._teamsSorts.Add(team);
        }
        team.AddGroup(group);
        group.team = team;
    }

    /// <summary>
    /// TeamMode only: takes the group out of its team and clears group.team; an unknown teamId is
    /// ignored.
    /// </summary>
    public void RemoveTeam(GroupCtrl group)
    {
        if (fightType != CSReqFight.Type.TeamMode) {
            return;
        }
        Team team;
        if (this._teams.TryGetValue(group.teamId, out team)) {
            team.RemoveGroup(group);
            group.team = null;
        }
    }

    /// <summary>
    /// TeamMode only: refreshes each team's score, ranks teams with Team's own ordering, writes
    /// rank into num, and sets each team's share of the total. Scores 30 and 10 give 0.75 and 0.25;
    /// a total of 0 or less gives every team 0.
    /// </summary>
    public void UpdateSortTeams()
    {
        if (fightType != CSReqFight.Type.TeamMode) {
            return;
        }
        int sumScore = 0;
        for (int i = 0; i < this._teamsSorts.Count; i++) {
            Team team = this._teamsSorts[i];
            sumScore += team.UpdateScore();
        }
        this._teamsSorts.Sort();
        for (int i = 0; i < this._teamsSorts.Count; i++) {
            Team team = this._teamsSorts[i];
            team.num = i;
            if (sumScore <= 0) {
                team.percent = 0;
            }
            else {
                team.percent = (float)team.scoreCur / (float)sumScore;
            }
        }
    }

    #endregion

    #region 刷新操作对象
    /// <summary>
    /// Lets every live hero of every group react after the controlled group changes.
    /// </summary>
    public void UpdateWithGroupCtrlChange()
    {
        var len = groupCtrls.PeakCount;
        for (int i = 0; i < len; i++) {
            if (!groupCtrls.arrayAllocation[i])
                continue;
            GroupCtrl group = groupCtrls[i];
            FastBucket<HeroAgent> array = group.heroAgents;
            for (int j = 0; j < array.PeakCount; j++) {
                if (!array.arrayAllocation[j])
                    continue;
                HeroAgent agent = array[j];
                agent.UpdateWithGroupCtrlChange();
            }
        }
    }
    #endregion
    #region boss
    /// <summary>
    /// True when the scene is won by killing a boss.
    /// </summary>
    public static bool isBossScene {
        get {
            return iScene.winTypeEnum == model.WinType.Boss;
        }
    }

    public void OnBossAdd(HeroAgent boss)
    {
        this.uiZhandou.OnBossAdd(boss);
    }

    public void OnBossRemove(HeroAgent boss)
    {
        this.uiZhandou.OnBossRemove(boss);
    }

    /// <summary>bossdead结束逻辑</summary>
    public void OnBossDead(HeroAgent agent)
    {
        if (iScene.winTypeEnum == model.WinType.Boss) {
            Debugger.Log("BossDead");
            if (curType != LSBattleType.Local) {
                CSBossDead response = new CSBossDead()
                {
                    roomId = roomId,
                    uid = ctrlUid,
                };
                LSNetwork.instance.SendIProtoObject(response);
            }
            else {
                var command = new Command();
                command.uid = groupCtrlInCtrl.uid;
                command.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.End });
                LSNetwork.instance.SendCommand(command);
            }
        }
    }
    #endregion

    #region Param

    /// <summary>
    /// Static, so it outlives scene loads: LoadLevel stores it before loading the battle scene, and
    /// OnInitialize then reads it through the properties below.
    /// </summary>
    private static LSBattleParam ___param;
    public static LSBattleParam curParam {
        get {
            return ___param;
        }
    }

    public static void SetParam(LSBattleParam param)
    {
        ___param = param;
    }

    public static LSBattleType curType {
        get {
            return curParam.type;
        }
    }

    public static bool isReplay {
        get {
            return curType == LSBattleType.Replay;
        }
    }

    public static uint curSeed {
        get {
            return curParam.seed;
        }
    }

    public static ulong roomGuid {
        get {
            return curParam.roomGuid;
        }
    }

    public static model.IScene iScene {
        get {
            return curParam.iScene;
        }
    }

    public static int ctrlUid {
        get {
            return curParam.ctrlUid;
        }
    }

    public static uint roomId {
        get {
            return curParam.roomId;
        }
    }

    public static CSReqFight.Type fightType {
        get {
            return curParam.fightType;
        }
    }

    /// <summary>
    /// Frames left in the room, never negative. With roomTime 3600, frame 3000 gives 600 and frame
    /// 4000 gives 0.
    /// </summary>
    public static int leftFrame {
        get {
            int leftFrame = curParam.roomTime - LockstepManager.FrameCount;
            if (leftFrame < 0) {
                leftFrame = 0;
            }
            return leftFrame;
        }
    }
    #endregion

    #region Enter
    /// <summary>
    /// Loads the guide battle directly, with no server request.
    /// </summary>
    public static void EnterGuide()
    {
        LoadLevel(LSBattleParam.CreateGuide());
    }

    public static void EnterTrainMode()
    {
        Debugger.Log("train: version:{0}", BattleVersion);
        LoadLevel(LSBattleParam.CreateTrain());
    }

    #region BattleEnterMode
    /// <summary>
    /// The team leader's path: it sends the fight request and waits for the reply, like the single
    /// and survival modes.
    /// </summary>
    public static BattleFlow TeamModeLeaderRequest()
    {
        BattleFlow mode = new BattleFlow() { type = CSReqFight.Type.TeamMode, teamMember = TeamMember.Leader };
        EnterMode(mode);
        return mode;
    }

    /// <summary>战斗阶段2：小弟开始等待队长开始战</summary>
    public static BattleFlow CreateModeMemberWaitFlow()
    {
        var mode = new BattleFlow { type = CSReqFight.Type.TeamMode, teamMember = TeamMember.Member };
        return mode;
    }

    public static BattleFlow EnterSingleMode()
    {
        BattleFlow mode = new BattleFlow() { type = CSReqFight.Type.SingleMode };
        EnterMode(mode);
        return mode;
    }

    public static BattleFlow EnterSurvivalMode()
    {
        BattleFlow mode = new BattleFlow() { type = CSReqFight.Type.SurvivalMode };
        EnterMode(mode);
        return mode;
    }
    #endregion
    /// <summary>
    /// Stops a pending battle-entry coroutine, for example during the survival matching wait.
    /// </summary>
    public static void CancelLocalBattle()
    {
        if (_enterBattleIE != null) {
            Scheduler.StopCoroutin(_enterBattleIE);
            _enterBattleIE = null;
        }
    }
    /// <summary>
    /// Sends CSReqFight unless the caller is a TeamMode member, and shows a waiting screen only
    /// when it sends. In both cases it listens once for DSCReqFight. An error code shows a message
    /// and success goes to EnterBattle; the second callback hides the waiting screen if shown and
    /// displays a localized message.
    /// </summary>
    private static void EnterMode(BattleFlow mode)
    {
        CSReqFight.Type fightType = mode.type;
        // Reads player_guid from the user profile, so a signed-in profile must exist before
        // entering a mode.
        ulong player_guid = UserManager.GetUserProfile().player_guid;
        int version = LSBattleManager.BattleVersion;
        bool startReqFight = true;
        if (fightType == CSReqFight.Type.TeamMode && mode.teamMember == TeamMember.Member) {
            startReqFight = false;
        }

        if (startReqFight) {
            Manager.ShowWaiting(1f);
            CSReqFight reqFight = new CSReqFight() { player_guid = player_guid, fight_type = fightType, version = version, ping = PingLogic.pingAverage };
            mode.request = reqFight;
            LSMessage.Send(reqFight);
        }
       

        LSMessage.ListenOnce<DSCReqFight>(delegate(DSCReqFight response) {
            mode.response = response;
            if (startReqFight) {
                Manager.HideWaiting();
            }
            
            if (response == null || response.code != 0) {
                string tips = string.Empty;
                // A null reply is handled as ResponseCode.fail so the user still gets a message.
                ResponseCodeUtil.ResponseCodeMes(null, response != null ? response.code : ResponseCode.fail, out tips);
                Manager.ShowNewmessage(tips);
            }
            else {
                EnterBattle(mode);
            }
        }, delegate() {
            if (startReqFight) {
                Manager.HideWaiting();
            }
            Manager.ShowNewmessage(LSData.Local("进入战斗超时"));
        });
    }

    /// <summary>
    /// Stops any entry coroutine already running, so only one entry can be in progress at a time.
    /// </summary>
    public static void EnterBattle(BattleFlow flow)
    {
        if (_enterBattleIE != null) {
            Scheduler.StopCoroutin(_enterBattleIE);
            _enterBattleIE = null;
        }
        _enterBattleIE = DoEnterBattle(flow);
        Scheduler.StartCoroutin(_enterBattleIE);
    }
    private static IEnumerator _enterBattleIE;
    /// <summary>
    /// Local network replies load a local battle at once. Survival first waits a random matching
    /// time, and new-hand players get LocalGuide. Online replies wait for DSCStartBattle to build a
    /// network parameter. _enterBattleIE is cleared when the coroutine body ends; online, that
    /// happens after the listener is registered, not when the message arrives.
    /// </summary>
    private static IEnumerator DoEnterBattle(BattleFlow mode)
    {
        mode._MatchStart();
        int version = LSBattleManager.BattleVersion;
        DSCReqFight response = mode.response;
        LSBattleGuide.freeModeBatTimes = response.freeModeBatTimes;
        if (response.networkType == NetworkType.Local) {
            if (mode.type == CSReqFight.Type.SurvivalMode) {
                // Settings in milliseconds become seconds. With 2000 and an offset of 1000 and
                // Random.value 0.5, the wait is (2000 + 500) / 1000 = 2.5 s.
                float waitTime = (LSSetting.SettingMatchRobotTime + LSSetting.SettingMatchRobotOffsetTime * UnityEngine.Random.value) / 1000;
                yield return new WaitForSeconds(waitTime);
            }
            mode._BattleStart();
            LSBattleParam battleParam;
            if (response.newhandType == NewHandType.NewHand_Yes) {
                // 新手指引
                battleParam = LSBattleParam.CreateLocal(mode.type, LSBattleType.LocalGuide);
            }
            else {
                battleParam = LSBattleParam.CreateLocal(mode.type, LSBattleType.Local);
            }
          
            if (battleParam != null) {
                Debugger.Log("local: seed:{0}, version:{1}, newhand:{2}, times:{3}", battleParam.seed, version, response.newhandType, response.freeModeBatTimes);
                battleParam.dscRegFight = response;
                LoadLevel(battleParam);
                // The loading screen stays up with little time left; HideLoading closes it once
                // the controlled group is created.
                Manager.loadingObj.autoDestroy = false;
                Manager.loadingObj.loadTimeLeft = 0.01f;
            }
            else {
                Manager.ShowNewmessage(LSData.Local("参数错误"));
            }
        }
        else {
            LSMessage.ListenOnce<msgmodel.DSCStartBattle>(delegate (msgmodel.DSCStartBattle obj) {
                mode._BattleStart();
                Debugger.Log("online: room:{0}, uid:{1}, seed:{2}, version:{3}, guid:{4}", obj.roomId, obj.uid, obj.randomSeed, version, obj.room_guid);
                LSBattleParam battleParam = LSBattleParam.CreateNetwork(obj, mode.type);
                if (battleParam != null) {
                    LoadLevel(battleParam);
                    Manager.loadingObj.autoDestroy = false;
                    Manager.loadingObj.loadTimeLeft = 0.05f;
                }
                else {
                    Manager.ShowNewmessage(LSData.Local("参数错误"));
                }
            }, null);
        }
        _enterBattleIE = null;
    }

    /// <summary>
    /// Sends Leave only while connected, and reads the controlled group's uid, so a controlled
    /// group must exist.
    /// </summary>
    private static void SendLeave()
    {
        if (LSNetwork.instance.isConnected) {
            GroupCtrl group = LSBattleManager.instance.groupCtrlInCtrl;
            Command command = new Command();
            command.uid = group.uid;
            command.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.Leave });
            LSNetwork.instance.SendCommand(command);
        }
    }

    /// <summary>
    /// Leaves in order: send Leave if asked, stop the UI timer, drop frame listeners, stop replay
    /// recording, deactivate lockstep, then load the main scene.
    /// </summary>
    public static void Leave(bool sendLeave = true)
    {
        if (sendLeave) {
            SendLeave();
        }
        BattleLSScene sceneScript = Manager.GetScene<BattleLSScene>();
        if (sceneScript) {
            sceneScript.uiZhandou.StopTick();
        }
        LSNetwork.instance.ClearFrameListener();
        ReplayManager.Stop();
        LockstepManager.Deactivate();
        Manager.LoadLevel(SceneType.MAIN, null);
    }

    public static void EnterLocal(CSReqFight.Type type, LSBattleType battleType)
    {
        LoadLevel(LSBattleParam.CreateLocal(type, battleType));
    }

    public static void Replay()
    {
        Scheduler.StartCoroutin(DoRelplay());
    }

    /// <summary>
    /// Waits a frame after telling the scene environment, then leaves and stops recording. If a
    /// replay is already being watched it is reused; otherwise the current recording is serialized
    /// with this battle's uid, seed, scene and fight type. The stream is rewound to 0 so
    /// CreateReplay reads it from the start.
    /// </summary>
    private static IEnumerator DoRelplay()
    {
        Manager.GetScene<BattleLSScene>().env.SendMessage("OnReplay", SendMessageOptions.DontRequireReceiver);
        yield return new WaitForEndOfFrame();
        SendLeave();
        ReplayManager.Stop();
        Lockstep.Replay replay;
        if (curParam.replay != null) {
            replay = curParam.replay;
        }
        else {
            replay = ReplayManager.SerializeCurrent();
            replay.ctrlUid = curParam.ctrlUid;
            replay.seed = curParam.seed;
            replay.iSceneId = curParam.iScene.shortId;
            replay.fightType = (int)curParam.fightType;
        }

        System.IO.MemoryStream stream = new System.IO.MemoryStream();
        ProtoBuf.Serializer.Serialize(stream, replay);
        stream.Position = 0;
        LSBattleParam battleParam = LSBattleParam.CreateReplay(stream);
        LockstepManager.Deactivate();
        LoadLevel(battleParam);
    }

    /// <summary>
    /// Restarts as a fresh local single-mode battle, whatever the current mode is.
    /// </summary>
    public static void Reload()
    {
        SendLeave();
        ReplayManager.Stop();
        LockstepManager.Deactivate();

        LoadLevel(LSBattleParam.CreateLocal(CSReqFight.Type.SingleMode, LSBattleType.Local));
    }

    //to battle scene
    public static void LoadLevel(LSBattleParam param)
    {
        if (param == null) {
            return;
        }
        SetParam(param);
        Manager.LoadLevel(SceneType.BATTLELS, param.iScene.prefabPath);
    }

    /// <summary>手动关闭load界面</summary>
    public static void HideLoading()
    {
        if (Manager.loadingObj) {
            Manager.loadingObj.SetProgressTimeLeft(1f, 0);
            Manager.loadingObj.Hide();
            Manager.loadingObj = null;
        }
    }
    #endregion

    #region local
    /// <summary>
    /// Copies LSData.nameList on first use and removes each picked name, so names do not repeat
    /// within one manager's lifetime; the pick uses the seeded generator.
    /// </summary>
    private string GetNextRandomName()
    {
        if (this.__nameList == null) {
            var nameList = LSData.nameList;
            int len = nameList.Length;
            this.__nameList = new List<string>(len);
            for (int i = 0; i < len; i++) {
                this.__nameList.Add(nameList[i]);
            }
        }

        int index = LSUtility.RandomRange(0, this.__nameList.Count);
        var name = this.__nameList[index];
        this.__nameList.RemoveAt(index);
        return name;
    }
    private List<string> __nameList;
    #endregion

    #region Proto
    /// <summary>
    /// Applies one command received through lockstep. Create builds and registers a group, Pos
    /// moves one, GroupOper covers revive, leave, skill, end, emoji, formation, attack and
    /// propaganda, and HeroOper sets a converge target. Commands naming an unknown uid are ignored.
    /// </summary>
    protected override void OnExecute(object command)
    {
        msgmodel.Command com = (msgmodel.Command)command;
        if (LSSetting.DebugLog && com.code != Command.Type.Pos) {
            Debugger.Log(LockstepManager.FrameCount + ": receive " + com.code);
        }

        switch (com.code) {
            case Command.Type.Create:
                bool isInCtrl = false;
                if (curParam != null) {
                    // A group is controlled when its uid matches ctrlUid. With ctrlUid -1, the
                    // first Create that arrives while nothing is controlled takes control.
                    if (curParam.ctrlUid == com.uid || (curParam.ctrlUid == -1 && groupCtrlInCtrl == null)) {
                        isInCtrl = true;
                    }
                }
                var groupParam = com.GetCommand<CommandGroupCreate>(_commandGroupCreate);
                // AI groups that are not controlled get a name from the pool and a lineup built
                // from their AI and the scene. Guides use the default skin, and the debug switch
                // can strip the AI.
                if (!isInCtrl && groupParam.aiId > 0) {
                    // 每次使用不同的AI，名字都不一样
                    model.IAi iAi = ProtoItemManager.getIItem<model.IAi>(groupParam.aiId);
                    groupParam.name = GetNextRandomName();
                    LSData.GetKingListDebug(groupParam.kingList, groupParam.kingListLv, iAi, iScene);
                    LSData.GetSoldiersDebug(groupParam.soldierList, groupParam.soldierListLv, iAi, iScene);
                    groupParam.curGroupIndex = LSData.GetBatGroupDebug(groupParam.bat_group, groupParam.kingList, groupParam.soldierList, true);
                    if (curType == LSBattleType.Guide) {
                        groupParam.skinId = LSData.DefaultISkinId();
                    } else {
                        groupParam.skinId = LSData.RandomISkinId(iAi, true);
                    }

                    if (LSSetting.DebugCloseEnemyAi) {
                        groupParam.aiId = 0;
                    }
                }

                if (groupParam.kingList.Count == 0) {
                    Debugger.LogError(groupParam.name + " groupParam.kingList.Count == 0");
                }

                model.IUnitSkin iUnitSkin;
                // An unknown skin id is logged and replaced with the default skin so creation
                // continues.
                if (ProtoItemManager.TryGetIItem<model.IUnitSkin>(groupParam.skinId, out iUnitSkin)) {
                    
                }
                else {
                    Debugger.LogError("groupParam.skinId not found. skinId = " + groupParam.skinId + ", name = " + groupParam.name);
                    groupParam.skinId = LSData.DefaultISkinId();
                }

                GroupCtrl groupCtrl;
                Color col;
                // TeamMode colours depend on team and uid; other modes colour by uid alone.
                if (fightType == CSReqFight.Type.TeamMode) {
                    groupCtrl = new GroupCtrl(com.uid, groupParam.teamId);
                    col = LSData.GetTeamGroupColor(groupParam.teamId, com.uid);
                }
                else {
                    groupCtrl = new GroupCtrl(com.uid);
                    col = LSData.GetColor(com.uid);
                }
                groupCtrl.InitParam(groupParam, col);
                groupCtrl.InitializeGroup();

                // Control is set before CreateHeroAgents, so that method sees this group as
                // controlled and spawns one hero for it.
                if (isInCtrl) {
                    SetGroupCtrlInCtrl(groupCtrl);
                    HideLoading();

                    // 生成了人物开始计算
                    groupCtrl.CountCaptainAndBingOnce();
                }
                CreateHeroAgents(groupCtrl);

                // Registration comes after heroes exist, so the ranking and king marker in
                // AddGroupCtrl see a captain.
                AddGroupCtrl(groupCtrl);

                // In a guide, the birth buff is held back until the guide lets simulation run.
                if (curType != LSBattleType.Guide || this.guideManagerRunSimulate) {
                    groupCtrl.AddBirthBuff();
                }

                if (groupCtrl.inControl) {
                    this.onSetGroupCtrlInCtrl.Execute();
                }
                break;
            case Command.Type.Pos:
                GroupCtrl groupPos = GetGroupCtrlFromCommand(com);
                if (groupPos != null) {
                    var comPos = com.GetCommand<msgmodel.CommandPos>(_commandPos);
                    groupPos.ExecuteCommandPos(comPos);
                }
                break;
            case Command.Type.GroupOper:
                var groupOper = com.GetCommand<msgmodel.CommandGroupOperation>(_commandGroupOperation);
                switch (groupOper.type) {
                    case msgmodel.CommandGroupOperation.Type.Revive:
                        // Revive commands are dropped when canRevive is false, that is in Survival
                        // scenes.
                        if (canRevive) {
                            GroupCtrl group = GetGroupCtrlFromCommand(com);
                            if (group != null) {
                                Revive(group, groupOper);
                                if (group == groupCtrlInCtrl) {
                                    ResetCameraSmoothTime();
                                }
                            }
                        }
                        break;
                    case msgmodel.CommandGroupOperation.Type.Leave:
                        GroupCtrl removeGroup = GetGroupCtrlFromCommand(com);
                        if (removeGroup != null) {
                            RemoveGroupCtrl(removeGroup);
                        }
                        break;
                    case msgmodel.CommandGroupOperation.Type.Skill:
                        GroupCtrl skillGroup = GetGroupCtrlFromCommand(com);
                        if (skillGroup != null) {
                            skillGroup.ExecuteCatpainSkill(groupOper);
                        }
                        break;
                    // Finishes the battle and closes child UI. With a controlled group it starts
                    // the results request (survival or normal); with none it closes the loading
                    // screen and leaves without sending Leave.
                    case msgmodel.CommandGroupOperation.Type.End:
                        GameFinish();
                        Manager.curUI.RemoveAllChildren(uiZhandou);
                        if (groupCtrlInCtrl != null) {
                            if (iScene.typeEnum == model.ISceneType.Survival) {
                                this.StartSurvivalFinishRequest(SurvivalResultType.End);
                            }
                            else {
                                UILSZhandoujieshu.StartRquest();
                            }
                        }
                        else {
                            HideLoading();
                            Leave(false);
                        }
                        break;
                    case msgmodel.CommandGroupOperation.Type.Emoji:
                        GroupCtrl groupEmoji = GetGroupCtrlFromCommand(com);
                        if (groupEmoji != null) {
                            groupEmoji.ExecuteEmoji(groupOper.id);
                        }
                        break;
                    case msgmodel.CommandGroupOperation.Type.FormationClick:
                        GroupCtrl groupF1 = GetGroupCtrlFromCommand(com);
                        if (groupF1 != null) {
                            groupF1.ExecuteFormationClick((FormationType)groupOper.id);
                        }
                        break;
                    case CommandGroupOperation.Type.FormationOpen:
                        GroupCtrl groupF2 = GetGroupCtrlFromCommand(com);
                        if (groupF2 != null) {
                            groupF2.ExecuteFormationOpen((FormationType)groupOper.id);
                        }
                        break;
                    case CommandGroupOperation.Type.FormationClose:
                        GroupCtrl groupF3 = GetGroupCtrlFromCommand(com);
                        if (groupF3 != null) {
                            groupF3.ExecuteFormationClose((FormationType)groupOper.id);
                        }
                        break;
                    case CommandGroupOperation.Type.AttackOpen:
                        GroupCtrl groupA1 = GetGroupCtrlFromCommand(com);
                        if (groupA1 != null) {
                            groupA1.ExecuteAttack(true);
                        }
                        break;
                    case CommandGroupOperation.Type.AttackClose:
                        GroupCtrl groupA2 = GetGroupCtrlFromCommand(com);
                        if (groupA2 != null) {
                            groupA2.ExecuteAttack(false);
                        }
                        break;
                    case CommandGroupOperation.Type.Propaganda:
                        this.uiZhandou.ShowHanhuaFromCommand(groupOper);
                        break;
                    default:
                        
                        break;
                }
                break;
            // The sending group gets a converge target: the first live hero with the given LocalID
            // in the group named by groupId.
            case Command.Type.HeroOper:
                GroupCtrl groupHeroCtrl = GetGroupCtrlFromCommand(com);
                if (groupHeroCtrl != null) {
                    var groupHeroOper = com.GetCommand<msgmodel.CommandHeroOperation>(_commandHeroOperation);
                    GroupCtrl group = GetGroupCtrlFromId(groupHeroOper.groupId, com);
                    if (group != null) {
                        FastBucket<HeroAgent> array = group.heroAgents;
                        for (int i = 0; i < array.PeakCount; ++i) {
                            if (!array.arrayAllocation[i])
                                continue;
                            HeroAgent hero = array[i];
                            if (hero.LocalID == groupHeroOper.heroId) {
                                groupHeroCtrl.SetConvergeHero(hero);
                                break;
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Static message objects, one per command type, each passed to every GetCommand call of that
    /// type.
    /// </summary>
    private static msgmodel.CommandGroupCreate _commandGroupCreate = new msgmodel.CommandGroupCreate();
    private static msgmodel.CommandHeroOperation _commandHeroOperation = new msgmodel.CommandHeroOperation();
    private static msgmodel.CommandPos _commandPos = new msgmodel.CommandPos();
    private static msgmodel.CommandGroupOperation _commandGroupOperation = new msgmodel.CommandGroupOperation();

    public GroupCtrl GetGroupCtrlFromCommand(Command cmd)
    {
        return GetGroupCtrlFromId(cmd.uid, cmd);
    }

    /// <summary>
    /// Matches npcGroupCtrl's uid before the dictionary lookup; an unknown uid returns null.
    /// </summary>
    public GroupCtrl GetGroupCtrlFromId(int uid, Command cmd)
    {
        if (uid == npcGroupCtrl.uid) {
            return npcGroupCtrl;
        }
        GroupCtrl group;
        findGroupCtrls.TryGetValue(uid, out group);

        return group;
    }
    #endregion
}
}
