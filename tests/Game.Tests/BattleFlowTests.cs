using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Lockstep;
using msgmodel;
using obneto.game;
using obneto.game.ls;
using obneto.game.model;
using obneto.game.tcp.pro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // 配兵, 开战, 战斗操作, 结算 (像 player 一样启动, 服务器替身在进程里); 战斗的确定性; 伤害, buff, 阵型的规则
    public class BattleFlowTests
    {
        /// <summary>
        /// Path prefixes as they appear in the screen dump; tests append child paths to them to
        /// click, drag or search.
        /// </summary>
        const string Fight = "ui_zhujiemian(Clone)/center/grids/item(Clone)/ui_fightmode(Clone)/center/";
        const string Peibing = "ui_peibing_color(Clone)/Center/anim_Center/";
        const string Hud = "ui_zhandou/";
        const string Jieshu = "ui_zhandoujieshu2(Clone)/";
        const string Paiming = "ui_zhandoujieshu_ninpaiming(Clone)/";
        const string Chiji = "ui_zhandoujieshu_chiji(Clone)/";
        const string Rank = "ui_zhujiemian(Clone)/center/grids/item(Clone)/ui_paihangbang(Clone)/center/anim_center/";

        // 登录到大厅的一局游戏 (TestGame: 服务器替身在空闲端口, README 启动时的文件): 替身记下它收发的消息
        internal sealed class Game : IDisposable
        {
            public readonly TestGame game;
            public readonly Player player;
            /// <summary>
            /// Filled by the options.Log callback and copied by Log(), both under a lock on the
            /// list, so a copy is never taken halfway through an Add.
            /// </summary>
            readonly List<string> log = new List<string>();
            /// <summary>
            /// Original battleTime of the "塑料关卡-1" scene, saved by the first Battle call so Dispose
            /// can restore it; zero means Battle never ran.
            /// </summary>
            int battleTime;

            public Game()
            {
                GameServer.ServerOptions options = TestGame.Options();
                options.NoticesFile = options.MailsFile = null;
                options.Log = line => { lock (log) log.Add(line); };
                game = new TestGame(options);
                player = game.Player;
                // If any login step fails, the half-built game is disposed before rethrowing,
                // because a using block never calls Dispose when the constructor throws.
                try
                {
                    WaitFor("ui_gateway(Clone)/buttonSelect");
                    player.Run("click ui_gateway(Clone)/buttonSelect");
                    LogIn();
                }
                catch
                {
                    Dispose();
                    throw;
                }
            }

            // 从封面登录到大厅
            public void LogIn()
            {
                WaitFor("ui_cover(Clone)/buttonEnterGame");
                // The cover's enter button is clicked only after WaitConnected returns, so the
                // click runs with the connection up.
                game.WaitConnected();
                player.Run("click ui_cover(Clone)/buttonEnterGame");
                const string naming = "ui_tanchu_qiming(Clone)/anim/pannel/anniu_shiyong"; // 没名字的新用户先取名
                // One wait covers both outcomes: if the returned screen holds the naming dialog it
                // is confirmed first, and the next line then waits for the lobby's free battle
                // button either way.
                if (WaitFor(naming + "|" + Fight + "ziyou_anim/ziyou").Contains(naming)) player.Run("click " + naming);
                WaitFor(Fight + "ziyou_anim/ziyou");
            }

            // 跑帧直到 screen 里出现 text (或 "a|b" 之一), 返回那时的 screen
            public string WaitFor(string text, double seconds = 20)
            {
                var clock = Stopwatch.StartNew();
                string[] any = text.Split('|');
                string screen;
                while (!any.Any((screen = player.Run("screen")).Contains) && clock.Elapsed.TotalSeconds < seconds) player.RunFrames(0.05);
                // After a timeout the last dump is checked again and put into the failure message,
                // so a failing test shows what was on screen.
                if (!any.Any(screen.Contains)) Assert.Fail(text + " is not on the screen:\n" + screen);
                return screen;
            }

            public string[] Log()
            {
                lock (log) return log.ToArray();
            }

            // 一场战斗: 练习 (danji) 或自由 (ziyou), 关卡的时间缩短到 seconds 秒
            public void Battle(string mode, int seconds)
            {
                // Both modes shorten the same scene entry. The original value is saved only on the
                // first call: for a second call after Battle(…, 60), battleTime would already read
                // 60.
                IScene scene = ProtoItemManager.getIItem<IScene>("塑料关卡-1");
                if (battleTime == 0) battleTime = scene.battleTime;
                scene.battleTime = seconds;
                // The mode names both the anim node and the button, e.g. "ziyou" gives Fight +
                // "ziyou_anim/ziyou".
                player.Run("click " + Fight + mode + "_anim/" + mode);
                WaitFor(Peibing + "anniu_kaishi");
                player.Run("click " + Peibing + "anniu_kaishi");
                WaitFor(Hud + "topTime");
                var clock = Stopwatch.StartNew();
                while (LSBattleManager.instance.groupCtrlInCtrl == null && clock.Elapsed.TotalSeconds < 5) player.RunFrames(0.05);
            }

            public void Dispose()
            {
                try
                {
                    // Only a battle still running is left. The wait for the lobby button ensures
                    // the next test's login starts from the lobby.
                    if (LockstepManager.GameStarted)
                    {
                        LSBattleManager.Leave(false); // 下一个测试从大厅开始
                        WaitFor(Fight + "ziyou_anim/ziyou");
                    }
                }
                finally
                {
                    if (battleTime != 0) ProtoItemManager.getIItem<IScene>("塑料关卡-1").battleTime = battleTime;
                    LSSetting.DebugReplay = false;
                    game.Dispose();
                }
            }
        }

        static LSBattleManager Manager { get { return LSBattleManager.instance; } }

        // 战斗到现在执行过的 (非本地) 命令: "Pos Click", "GroupOper End", "HeroOper Converge", ...
        static List<string> Commands()
        {
            var list = new List<string>();
            // Frames run from 0 through FrameCount inclusive; missing frames are skipped, and
            // commands other than Pos, GroupOper and HeroOper are not listed.
            for (int f = 0; f <= LockstepManager.FrameCount; f++)
            {
                Frame frame = LSFrameManager.GetFrame(f);
                if (frame == null) continue;
                foreach (Command c in frame.commands)
                {
                    if (c.code == Command.Type.Pos) list.Add("Pos " + c.GetCommand<CommandPos>(null).type);
                    else if (c.code == Command.Type.GroupOper)
                    {
                        CommandGroupOperation operation = c.GetCommand<CommandGroupOperation>(null);
                        // An aimed group operation gets its target with two decimals in invariant
                        // culture, e.g. x 1.92, y 1.28 gives "GroupOper Skill aimed 1.92,1.28",
                        // which ControlTheBattle expects.
                        list.Add("GroupOper " + operation.type + (operation.xSpecified ? FormattableString.Invariant($" aimed {operation.x.ToFloat():0.00},{operation.y.ToFloat():0.00}") : ""));
                    }
                    else if (c.code == Command.Type.HeroOper) list.Add("HeroOper " + c.GetCommand<CommandHeroOperation>(null).type);
                }
            }
            return list;
        }

        static string Label(string screen, string path)
        {
            // Takes the first line that starts with the path followed by " label" (First throws if
            // there is none) and returns the text between its first two quotes: for a line ending
            // in label "abc" the result is abc.
            string line = screen.Split('\n').First(l => l.StartsWith(path + " label"));
            return line.Split('"')[1];
        }

        // 自由战斗打开配兵: 当前配置的国王和兵, 换到第二个配置点一个兵换上 (CSChangeBatConfig 到服务器), 图标跟着换;
        // 服务器留着它: 重新登录后配兵还是第二个配置和换上的兵
        [Fact]
        public void ChooseALineUp()
        {
            using (var game = new Game())
            {
                game.player.Run("click " + Fight + "ziyou_anim/ziyou");
                string screen = game.WaitFor(Peibing + "anniu_kaishi");
                // The first configuration's king and soldier icons shown by default.
                Assert.Contains(Peibing + "duiwu_touxiang/guowang/guowang_icon sprite king_s_6001", screen);
                Assert.Contains(Peibing + "duiwu_touxiang/bing_grid/bing_icon1 sprite bing_s_5001", screen);
                Assert.Contains(Peibing + "duiwu_touxiang/bing_grid/bing_icon3 sprite bing_s_5003", screen);

                game.player.Run("click " + Peibing + "duiwu_touxiang/tags/tag2/butn");
                // Switches to the second configuration tab and picks the second scroll item; the
                // click command's reply is expected to be empty.
                Assert.Equal("", game.player.Run("click ui_peibing_color(Clone)/Right/anim_Right/scrollview/scrollview/grid/item(Clone)#2"));
                game.WaitFor(Peibing + "duiwu_touxiang/bing_grid/bing_icon1 sprite bing_s_5002");
                Assert.Contains("<- CSChangeBatConfig", game.Log());
                // Only the second configuration changed: the first keeps soldier 5001, the second
                // now has 5002.
                Assert.Equal(new[] { 5001, 5002 }, UserManager.GetUserProfile().config.Take(2).Select(c => c.soldier_1_id));

                // Cancels the lineup screen and logs out through the settings panel, so that the
                // login below reloads the profile.
                game.player.Run("click " + Peibing + "an_quxiao");
                game.player.Run("click ui_zhujiemian(Clone)/topRight/anim_topRight/anniu_shezhi");
                game.player.Run("click ui_zhujiemian(Clone)/center/clickview/ui_shezhi(Clone)/center/anim_center/anniu_tuichu");
                game.LogIn();
                // Index 1 is the second configuration, still selected after the new login.
                Assert.Equal(1, UserManager.GetUserProfile().CurBatConfigIndex);
                game.player.Run("click " + Fight + "ziyou_anim/ziyou");
                game.WaitFor(Peibing + "duiwu_touxiang/bing_grid/bing_icon1 sprite bing_s_5002");
            }
        }

        // 自由战斗开始: CSReqFight (版本 60) 到服务器, 它答 DSCReqFight{Local}, 本地和机器人打; 我的组是配兵的国王和兵
        [Fact]
        public void StartAFreeBattle()
        {
            using (var game = new Game())
            {
                // A 60-second battle, long enough that the checks below run before it ends.
                game.Battle("ziyou", 60);
                string[] log = game.Log();
                Assert.Contains("<- CSReqFight", log);
                Assert.Contains("-> DSCReqFight", log);
                Assert.Equal(LSBattleType.Local, LSBattleManager.curType);
                Assert.Equal(CSReqFight.Type.SingleMode, LSBattleManager.fightType);

                GroupCtrl mine = Manager.groupCtrlInCtrl;
                BatConfig config = UserManager.GetUserProfile().config[UserManager.GetUserProfile().CurBatConfigIndex];
                // The controlled group's king and its three soldiers, in slot order, match the
                // current configuration.
                Assert.Equal(config.kingid, mine.kingCur.iKing.shortId);
                Assert.Equal(new[] { config.soldier_1_id, config.soldier_2_id, config.soldier_3_id }, mine.lineup.unitsCur.Select(u => u.iUnit.shortId));
                Assert.True(mine.captain.isCaptain);

                var clock = Stopwatch.StartNew();
                while (Manager.groupCtrlsSorts.Count < 2 && clock.Elapsed.TotalSeconds < 10) game.player.RunFrames(0.1);
                GroupCtrl robot = Manager.groupCtrlsSorts.First(g => g != mine);
                Assert.True(robot.hasAi);
                Assert.Contains(robot.name, LSData.nameList);
            }
        }

        // 练习里点地面和拖摇杆走, 阵型点和拖, 按攻击, 队长技能 (点和拖着瞄), 表情, 点敌人集火: 各自的命令执行了;
        // 机器人自己走; HUD 的时间在走, 吃魂的组有了分数; 全组死了在死亡界面复活
        [Fact]
        public void ControlTheBattle()
        {
            using (var game = new Game())
            {
                // Practice mode; the next lines check that it is a Train battle and that no
                // CSReqFight went to the server.
                game.Battle("danji", 60);
                Assert.Equal(LSBattleType.Train, LSBattleManager.curType);
                Assert.DoesNotContain("<- CSReqFight", game.Log());
                // Kept so the HUD time label can later be compared with the one after the battle
                // has run.
                string before = game.player.Run("screen");
                game.player.RunFrames(1); // 出生
                HeroAgent captain = Manager.groupCtrlInCtrl.captain;

                Vector2d at = captain.Body.Position;
                // Touch offsets are measured from the screen centre (see the enemy click below),
                // so a click 200 pixels to the right should move the captain along +x.
                game.player.Run("click touch 200 0");
                game.player.RunFrames(1);
                Assert.True(captain.Body.Position.x > at.x);

                at = captain.Body.Position;
                game.player.Run("drag touch 0 150");
                Assert.True(captain.Body.Position.y > at.y);

                game.player.Run("click " + Hud + "zhenxingInfo");
                game.player.Run("drag " + Hud + "zhenxingInfo -150 0");
                Assert.Equal(FormationType.Left, Manager.groupCtrlInCtrl.formationType);
                // A press and release on the attack control with no offset; the command list
                // checked below expects both AttackOpen and AttackClose.
                game.player.Run("drag " + Hud + "gongji/gongjiTouch 0 0");
                GroupCtrl mine = Manager.groupCtrlInCtrl;
                mine.ClearCDInGuide(); // 队长技能 (导弹) 充满, 不等它的冷却
                game.player.RunFrames(0.2);
                game.player.Run("click " + Hud + "skillIcon/boxCollider");
                game.player.RunFrames(0.2);
                Assert.False(mine.captainSkillCDFinish); // 放出去了, 重新充
                mine.ClearCDInGuide();
                game.player.RunFrames(0.2);
                game.player.Run("drag " + Hud + "skillIcon/boxCollider 0 250"); // 拖到取消区 (图标上方) 松手: 不放, 还充满着
                game.player.RunFrames(0.2);
                Assert.DoesNotContain(Commands(), c => c.StartsWith("GroupOper Skill aimed"));
                Assert.True(mine.captainSkillCDFinish);
                game.player.Run("drag " + Hud + "skillIcon/boxCollider 30 20"); // 短短一拖: 瞄准那里 (圈的 125 像素是技能的 8 米)
                Assert.Empty(UnityEngine.Object.FindObjectsOfType<SkillRegion>()); // 瞄准的范围 (fanwei) 拖完收起
                game.player.RunFrames(0.2);
                Assert.False(mine.captainSkillCDFinish);
                // Two clicks 340 pixels up, three seconds each, move the captain past z = 10, away
                // from the map centre as the existing comment requires.
                game.player.Run("click touch 0 340"); // 走到摄像机看不见地图中心的地方发表情: 队长头顶 (他的名字那个提示) 显示它
                game.player.RunFrames(3);
                game.player.Run("click touch 0 340");
                game.player.RunFrames(3);
                Assert.True(captain.transform.position.z > 10);
                game.player.Run("click " + Hud + "biaoqing/button");
                game.player.Run("click " + Hud + "biaoqing/bq_chuxian/bq_1");
                string kingName = "/kingName label \"" + mine.name + "\""; // 机器人的名字是随机的, 也许和自己的一样
                // True when a line ending in the group's name label has a sibling line, the same
                // path with that suffix replaced by the emoji sprite, somewhere on screen. Because
                // the pairing is by path, a robot with the same name does not confuse the check.
                Func<string, bool> shown = screen => screen.Split('\n').Any(l => l.EndsWith(kingName) && screen.Contains(l.Replace(kingName, "/biaoqing sprite biaoqing_1")));
                var wait = Stopwatch.StartNew();
                while (!shown(game.player.Run("screen")) && wait.Elapsed.TotalSeconds < 20) game.player.RunFrames(0.05);
                Assert.True(shown(game.player.Run("screen")));

                // The first other group whose captain is still alive (a destroyed component tests
                // false).
                HeroAgent enemy = Manager.groupCtrlsSorts.First(g => g != Manager.groupCtrlInCtrl && g.captain).captain;
                Vector3 onScreen = Scene.cameraMain.WorldToScreenPoint(enemy.transform.position);
                // Converts the enemy's world position to screen pixels, then shifts it by half the
                // screen size into the centre-based touch offsets that "click touch" takes.
                game.player.Run("click touch " + (onScreen.x - UnityEngine.Screen.width / 2f) + " " + (onScreen.y - UnityEngine.Screen.height / 2f));
                game.player.RunFrames(0.5);

                List<string> commands = Commands();
                // "GroupOper Skill aimed 1.92,1.28" is the 30, 20 pixel drag scaled by 8 metres
                // per 125 pixels: 30 * 8 / 125 = 1.92 and 20 * 8 / 125 = 1.28.
                foreach (string c in new[] { "Pos Click", "Pos Drag", "Pos DragCancel", "GroupOper FormationClick", "GroupOper FormationOpen",
                    "GroupOper AttackOpen", "GroupOper AttackClose", "GroupOper Skill", "GroupOper Skill aimed 1.92,1.28", "GroupOper Emoji", "HeroOper Converge" })
                {
                    Assert.Contains(c, commands);
                }

                // A robot group that still has a captain; its captain has to move during the next
                // 4 seconds without any input.
                GroupCtrl robot = Manager.groupCtrlsSorts.First(g => g.hasAi && g.captain);
                at = robot.captain.Body.Position;
                game.player.RunFrames(4);
                Assert.NotEqual(at, robot.captain.Body.Position);
                string after = game.player.Run("screen");
                Assert.NotEqual(Label(before, Hud + "topTime"), Label(after, Hud + "topTime"));
                // At least one score label holds something other than "0": each line is compared
                // with its own text before the first quote followed by "0" in quotes.
                Assert.Contains(after.Split('\n').Where(l => l.Contains("/root/labelScore label")), l => l != l.Split('"')[0] + "\"0\"");

                // 队长死了全组死, 死亡界面里复活
                mine.DeadFromForce(mine.captain);
                game.WaitFor("ui_zhandou_siwang3(Clone)/buttonFuhuo");
                // Killing the captain leaves the whole group with zero heroes.
                Assert.Equal(0, mine.heroCount);
                game.player.Run("click ui_zhandou_siwang3(Clone)/buttonFuhuo");
                var clock = Stopwatch.StartNew();
                while (mine.heroCount == 0 && clock.Elapsed.TotalSeconds < 5) game.player.RunFrames(0.1);
                Assert.Contains("GroupOper Revive", Commands());
                Assert.True(mine.captain && mine.captain.isCaptain);
            }
        }

        // 自由战斗到时间: 结束一次, CSBattleResult 带着它的 hash 到服务器, 结算 (名次), 段位变化 (前三加星),
        // 战绩一览, 返回大厅 (替身推来的星到了客户端的玩家数据)
        [Fact]
        public void FinishAFreeBattle()
        {
            using (var game = new Game())
            {
                // A 5-second battle; the result screen is waited for up to 15 seconds.
                game.Battle("ziyou", 5);
                string screen = game.WaitFor(Jieshu + "labelMingci/0", 15);
                // The battle's end command ran exactly once.
                Assert.Single(Commands(), "GroupOper End");
                // 服务器收到的 hash 是它答回的各组 (请求的原样) 的 hash
                string hash = game.Log().Single(l => l.StartsWith("battle result of ")).Split(' ').Last();
                var window = UnityEngine.Object.FindObjectsOfType<UILSZhandoujieshu>().Single();
                // The result window has no public accessor for the received result, so its private
                // _result field is read through reflection.
                var result = (SCBattleResult)typeof(UILSZhandoujieshu).GetField("_result", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(window);
                var sent = new CSBattleResult();
                sent.groups.AddRange(result.groups);
                Assert.Equal(sent.GetGroupsHashCode().ToString(), hash);

                CSBattleResult.Group mine = result.groups.Single(g => g.uid == Manager.groupCtrlInCtrl.uid);
                // The 1-based place is the group's index in the result list, e.g. third in the
                // list gives "#3".
                int place = result.groups.IndexOf(mine) + 1;
                Assert.Contains(Jieshu + "labelMingci/0 label \"#" + place + "\"", screen);
                Assert.Contains(Jieshu + "labelFenshu label \"" + mine.scoreCur + "\"", screen);
                game.player.Run("click " + Jieshu + "buttonJixu");
                // A place in the top three first shows the rank-up screen with "+1" star, which
                // has to be closed before the ranking list appears.
                if (place <= 3)
                {
                    screen = game.WaitFor("ui_duanweishengji(Clone)/labelPaimingjiaxing label \"+1\"");
                    game.player.Run("click ui_duanweishengji(Clone)/buttonFanhui");
                }
                screen = game.WaitFor(Paiming + "labelPaiming");
                Assert.Contains(Paiming + "labelPaiming label \"You placed  #" + place + "\"", screen);
                // The ranking list's name labels appear in the same order as the result groups.
                Assert.Equal(result.groups.Select(g => g.name), screen.Split('\n').Where(l => l.StartsWith(Paiming + "gridScrollView/prefab(Clone)") && l.Contains("/labelName label")).Select(l => l.Split('"')[1]));

                game.player.Run("click " + Paiming + "goFanhui");
                game.WaitFor(Fight + "ziyou_anim/ziyou");
                Assert.Equal(place <= 3 ? 1 : 0, UserManager.GetUserProfile().ladderStar);
            }
        }

        // 生存模式 (段位够了) 到时间: CSSurvivalModeBatResult, 结算显示名次和替身加的积分, 返回到大厅; 排行榜的生存积分里有这个玩家
        [Fact]
        public void FinishASurvivalBattle()
        {
            using (var game = new Game())
            {
                IScene scene = ProtoItemManager.getIItem<IScene>("大逃杀关卡-1");
                // The scene and robot-match settings changed below are saved here and restored in
                // the finally block, even if an assertion fails.
                int battleTime = scene.battleTime, matchTime = LSSetting.SettingMatchRobotTime;
                long fogMove = scene.fogMoveX;
                try
                {
                    GlobalDefinition.ClientParmeter.survivalBattleLadderLimit = 1001;
                    scene.battleTime = 5;
                    scene.fogMoveX = scene.fogMoveY = fogMove * 1000; // 毒雾一两帧缩一格 (场景的是 100 秒一格)
                    LSSetting.SettingMatchRobotTime = 0;
                    game.player.Run("click " + Fight + "dataosha_anim/dataosha");
                    var clock = Stopwatch.StartNew();
                    while (!(LockstepManager.GameStarted && Manager.groupCtrlInCtrl != null) && clock.Elapsed.TotalSeconds < 30) game.player.RunFrames(0.05);
                    // The match is filled to the scene's playerMax groups.
                    Assert.Equal(scene.playerMax, Manager.groupCtrlsSorts.Count);
                    // 毒雾的边从 32 缩进来, 不动的自己的组站到了外面: 受毒雾每秒的伤害 (记在组受的伤害里)
                    GroupCtrl mine = Manager.groupCtrlInCtrl;
                    while (!(Manager.IsInFog(mine.captain) && mine.beDamagedValue > 0) && clock.Elapsed.TotalSeconds < 30) game.player.RunFrames(0.05);
                    Assert.True(Manager.IsInFog(mine.captain) && mine.beDamagedValue > 0);
                    // 自己的组打死一个机器人的队长: 一个组在自己之前出局, 一次击杀
                    HeroDamage damage;
                    // A damage attributed to the controlled group, used to destroy the first robot
                    // group's captain so the kill counts for the player.
                    HeroDamage.Create(out damage, Manager.groupCtrlInCtrl, 1L);
                    GroupCtrl robot = Manager.groupCtrlsSorts.First(g => !g.inControl);
                    robot.DoDestroyFromDead(robot.captain, ref damage, false, false);
                    // 到时间: 名次 = 20 - 1, 积分 = 比它先出局的组 1 + 击杀 1 (替身的规则)
                    string screen = game.WaitFor(Chiji + "buttonFanhui", 40);
                    // With one group out before the player, the place is playerMax - 1.
                    Assert.Contains(Chiji + "labelMingci/0 label \"#" + (scene.playerMax - 1) + "\"", screen);
                    Assert.Contains(Chiji + "miediLabel label \"1\"", screen);
                    Assert.Contains(Chiji + "labelFenshu label \"2([00ff00]+2[-])\"", screen);
                    game.player.Run("click " + Chiji + "buttonFanhui");
                    game.WaitFor(Fight + "ziyou_anim/ziyou");
                    // Opens the rankings from the lobby and switches to the dataosha tab, where
                    // the player's row has to show the 2 points.
                    game.player.Run("click ui_zhujiemian(Clone)/bottom/anim_bottom/anniu_xia/3_paihang");
                    game.WaitFor(Rank + "ziyou/scrollview_zongpaiming/scrollview/grid/item(Clone)/name");
                    game.player.Run("click " + Rank + "lefttag/dataosha/butn");
                    string row = Rank + "dataosha/scrollview_jifen/scrollview/grid/item(Clone)/";
                    screen = game.WaitFor(row + "name label \"" + UserManager.GetUserProfile().name + "\"");
                    Assert.Contains(row + "jifen label \"2\"", screen);
                }
                finally
                {
                    scene.battleTime = battleTime;
                    scene.fogMoveX = scene.fogMoveY = fogMove;
                    LSSetting.SettingMatchRobotTime = matchTime;
                }
            }
        }

        // 练习到时间: 结算在本地 (不发 CSBattleResult), 战绩一览里再来一局就开下一场
        [Fact]
        public void PracticeAgain()
        {
            using (var game = new Game())
            {
                game.Battle("danji", 4);
                game.WaitFor(Jieshu + "buttonJixu", 15);
                game.player.Run("click " + Jieshu + "buttonJixu");
                game.WaitFor(Paiming + "goZailaiyiju");
                Assert.DoesNotContain(game.Log(), l => l.Contains("CSBattleResult"));
                // A new battle restarts the frame count, so a count below this value shows that
                // "play again" started the next battle.
                int frames = LockstepManager.FrameCount;

                game.player.Run("click " + Paiming + "goZailaiyiju");
                var clock = Stopwatch.StartNew();
                while (LockstepManager.FrameCount >= frames && clock.Elapsed.TotalSeconds < 15) game.player.RunFrames(0.1);
                Assert.Contains(Hud + "topTime", game.WaitFor(Hud + "topTime"));
                Assert.Equal(LSBattleType.Train, LSBattleManager.curType);
            }
        }

        // 同样的种子和命令两次得到同样的每帧状态: 战斗的回放 (调试用的 "回放") 逐帧比对 (DeterminismTester) 没有不同, 并走过录下的帧
        [Fact]
        public void TheSameSeedAndCommandsGiveTheSameFrames()
        {
            using (var game = new Game())
            {
                // Set before the battle starts so this battle is recorded for the replay; Dispose
                // clears it again.
                LSSetting.DebugReplay = true;
                game.Battle("ziyou", 60);
                game.player.RunFrames(1);
                // A click and a drag put Pos commands into the recorded frames, so the replay has
                // input to compare.
                game.player.Run("click touch 150 -100");
                game.player.Run("drag touch -100 0");
                game.player.RunFrames(2);

                TextWriter error = Console.Error;
                var errors = new StringWriter();
                // Standard error is captured for the replay; any text containing
                // "DeterminismTester" there fails the test, and the writer is put back in finally.
                Console.SetError(errors);
                try
                {
                    int recorded = LockstepManager.FrameCount;
                    LSBattleManager.Replay();
                    var clock = Stopwatch.StartNew();
                    // Waits up to 30 seconds until the replay is running and has reached at least
                    // the number of frames first played.
                    while (!(LSBattleManager.isReplay && LockstepManager.GameStarted && LockstepManager.FrameCount >= recorded) && clock.Elapsed.TotalSeconds < 30)
                    {
                        game.player.RunFrames(0.1);
                    }
                    Assert.True(LSBattleManager.isReplay && LockstepManager.FrameCount >= recorded);
                }
                finally
                {
                    Console.SetError(error);
                }
                Assert.DoesNotContain("DeterminismTester", errors.ToString());
            }
        }

        // 一定暴击 (crit 1) 的伤害是攻击的 critDamage 倍 (骑士打法师: 普通打无甲, 1 倍)
        [Fact]
        public void ASureCriticalHitMultipliesTheDamage()
        {
            BattleTests.LoadTables();
            GroupCtrl red = new GroupCtrl(1), blue = new GroupCtrl(2);
            // The unit is deep-cloned so that setting crit does not change the shared table entry
            // other tests read.
            IUnit knightUnit = ProtoBuf.Serializer.DeepClone(ProtoItemManager.getIItem<IUnit>("骑士"));
            knightUnit.crit = FixedMath.One;
            var knight = new HeroData(new HeroParam { iUnit = knightUnit, level = 1, groupCtrl = red });
            var mage = new HeroData(new HeroParam { iUnit = ProtoItemManager.getIItem<IUnit>("法师"), level = 1, groupCtrl = blue });

            HeroDamage damage;
            HeroDamage.Create(out damage, red, knight);
            // OnDamage returns the change in hp, so a hit at attack times critDamage comes back
            // negative, and the damage is marked as a critical hit.
            Assert.Equal(-FixedMath.Mul(knight.curAttack, knightUnit.critDamage), mage.OnDamage(ref damage));
            Assert.True(damage.showBaoji);
        }

        // 出生保护 (IBlock 出生保护: 无敌 3 秒): 加上就无敌, 45 帧后去掉
        [Fact]
        public void BirthProtectionLastsItsTime()
        {
            BattleTests.LoadTables();
            BuffSystem buffs = Pools.pools.buffSystems.Spawn();
            var changes = new List<string>();
            buffs.onBuffChange.Add((buff, add) => changes.Add(buff.type + (add ? "+" : "-")));
            // The tables are loaded first so LSData.birthBuff is available; changes records each
            // type with "+" on add and "-" on removal.
            buffs.Add(LSData.birthBuff, 1);
            // After 45 simulated frames only the add has happened; the 46th Simulate removes it.
            for (int frame = 0; frame < 45; frame++) buffs.Simulate();
            Assert.Equal(new[] { "wudi+" }, changes);
            buffs.Simulate();
            Assert.Equal(new[] { "wudi+", "wudi-" }, changes);
            // Returns the buff system to its pool for reuse.
            Pools.pools.buffSystems.Despawn(buffs);
        }

        // 阵型: 按着阵型时选了集火的敌人, 阵型就收起 (类型不变); 点阵型让每个英雄排一次
        [Fact]
        public void AChosenEnemyClosesTheFormation()
        {
            BattleTests.LoadTables();
            var group = new GroupCtrl(1);
            var hero = new GameObject("hero").AddComponent<HeroAgent>();
            hero.heroParam = new HeroParam { iUnit = ProtoItemManager.getIItem<IUnit>("骑士"), level = 1, groupCtrl = group };
            hero.heroData = new HeroData(hero.heroParam);
            group.heroAgents.Add(hero);

            // A formation click with one hero places it once.
            group.ExecuteFormationClick(FormationType.Right);
            Assert.Equal(1, hero.formationCount);
            // Opening the formation resets the hero's formation count to 0.
            group.ExecuteFormationOpen(FormationType.Left);
            Assert.True(group.formationOpen);
            Assert.Equal(0, hero.formationCount);

            // Choosing an enemy to converge on closes the open formation and leaves its type at
            // Left.
            group.SetConvergeHero(new GameObject("enemy").AddComponent<HeroAgent>());
            Assert.False(group.formationOpen);
            Assert.Equal(FormationType.Left, group.formationType);
        }
    }
}
