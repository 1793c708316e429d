/*
 * Tests team battles between the game and protocol-level guests, all talking through the same
 * server stub. Join has a guest create a team and invite the game's player, then waits until both
 * sides see two members. TeamUp covers the team screen, team chat and kicking. PlayOnline starts a
 * relayed battle and moves both captains. It also checks that frame indices run on without gaps,
 * and then reads the results. TheRelayGivesLostFramesAgain uses two guests only, to pin down how
 * the relay replays frames.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Lockstep;
using msgmodel;
using obneto.game;
using obneto.game.ls;
using obneto.game.model;
using obneto.game.tcp.pro;
using Xunit;

namespace Game.Tests
{
    // 团战组队, 联网战斗 (服务器替身的帧转发): 游戏 (像 player 一样启动) 和一个直接讲协议的客人 (ProfileFriendsChatTests.Guest)
    public class TeamBattleTests
    {
        /// <summary>
        /// UI path prefixes: the team-battle entry in the hub's fight mode, the invitation popup,
        /// and the team screen.
        /// </summary>
        const string Fight = "ui_zhujiemian(Clone)/center/grids/item(Clone)/ui_fightmode(Clone)/center/";
        const string Invited = "ui_tanchu_zuduiyaoqing(Clone)/bottonRight/anim/";

        const string Team = "ui_zhujiemian(Clone)/center/clickview/ui_tuanzhan(Clone)/center/anim_center/";

        // 客人建队并邀请游戏的玩家, 游戏接受: 返回游戏看到的组队画面
        static string Join(BattleFlowTests.Game game, ProfileFriendsChatTests.Guest leader)
        {
            // Ask waits for the SCCreateTeam reply, so the team exists before the invite is sent.
            leader.Ask<SCCreateTeam>(new CSCreateTeam { player_guid = leader.player, version = LSBattleManager.BattleVersion });
            leader.Send(new CSInviteJoinTeam { leaderGuid = leader.player, beInvitedGuid = UserManager.GetUserProfile().player_guid });
            // The invitation popup names the inviting leader.
            Assert.Contains("label \"Tiger\"", game.WaitFor(Invited + "an_queren"));
            game.player.Run("click " + Invited + "an_queren");
            string screen = game.WaitFor(Team + "wanjia/wanjia1/name");
            // Each Next takes one message, so this skips membership updates until one lists both
            // players.
            while (leader.Next<DSCTeamMemInfo>().teamInfo.Count < 2) { }
            return screen;
        }

        [Fact]
        public void TeamUp()
        {
            using (var game = new BattleFlowTests.Game())
            using (var tiger = new ProfileFriendsChatTests.Guest(game.game, "Tiger"))
            {
                // 游戏自己建队: 组队画面里只有自己, 能开始; 返回键离队
                GlobalDefinition.ClientParmeter.teamBattleLadderLimit = 1001;
                // Sets teamBattleLadderLimit to 1001 first, so the team-battle entry accepts the
                // template player.
                game.player.Run("click " + Fight + "tuanzhan_anim/tuanzhan");
                string screen = game.WaitFor(Team + "an_kaishi");
                // Captures the player's own quoted name label, to find it again in the second slot
                // after joining.
                string me = Regex.Match(screen, Team + "wanjia/wanjia0/name (label \".+\")").Groups[1].Value;
                Assert.DoesNotContain(Team + "wanjia/wanjia1", screen);
                game.player.Run("key escape");
                game.WaitFor(Fight + "tuanzhan_anim/tuanzhan");
                var clock = Stopwatch.StartNew(); // 离队的 DSCUserBase 可能在大厅出现之后才到
                while (UserManager.GetUserProfile().playerState != OnlineStat.online && clock.Elapsed.TotalSeconds < 5) game.player.RunFrames(0.05);
                // The test proceeds only once the player is back online, because an invite to a
                // player still marked as in a team would not arrive.
                Assert.Equal(OnlineStat.online, UserManager.GetUserProfile().playerState);

                // 客人邀请, 游戏接受: 两人都在队里, 队长在前; 游戏是队员, 等队长开始
                screen = Join(game, tiger);
                Assert.Contains(Team + "wanjia/wanjia0/name label \"Tiger\"", screen);
                Assert.Contains(Team + "wanjia/wanjia1/name " + me, screen);
                // A member sees the "waiting" text instead of the start button, which only the
                // leader gets.
                Assert.Contains(Team + "zhunbeizhong_txt", screen);
                Assert.DoesNotContain(Team + "an_kaishi", screen);

                // 队伍聊天: 到队里的人
                game.player.Run("type " + Team + "liaotian/shurukuang/sendcontent hello team");
                game.player.Run("click " + Team + "liaotian/an_fabu");
                game.WaitFor("chat/content label \"hello team\"");
                // The guest receives the chat as DSCSendChat carrying the same text.
                Assert.Equal("hello team", tiger.Next<DSCSendChat>().chat_content.chat_content);

                // 队长踢人: 游戏回到大厅, 队长的队里只剩自己
                tiger.Send(new CSLeaderKickMember { leaderGuid = tiger.player, beKickMemGuid = UserManager.GetUserProfile().player_guid });
                game.WaitFor(Fight + "tuanzhan_anim/tuanzhan");
                // The guest reads the kick notice, then a membership update with only itself left.
                Assert.Equal(UserManager.GetUserProfile().player_guid, tiger.Next<DSCLeaderKickMember>().beKickMemGuid);
                Assert.Single(tiger.Next<DSCTeamMemInfo>().teamInfo);
                Assert.DoesNotContain("ui_tuanzhan(Clone)/center", game.player.Run("screen"));
            }
        }

        static GroupCtrl Group(int uid)
        {
            // Finds the captain's group for a control uid. It stays null until the battle has
            // created that group.
            return LSBattleManager.instance.groupCtrlsSorts.FirstOrDefault(g => g.uid == uid && g.captain);
        }

        // 一场联网团战: 队长开始, 替身发 DSCStartBattle, 每帧转发两人的命令; 游戏里两队都动; 到时间两人都有结算
        [Fact]
        public void PlayOnline()
        {
            using (var game = new BattleFlowTests.Game())
            using (var tiger = new ProfileFriendsChatTests.Guest(game.game, "Tiger"))
            {
                IScene scene = ProtoItemManager.getIItem<IScene>("塑料关卡-1");
                int battleTime = scene.battleTime;
                // The scene row object is shared by the whole process, so shortening it affects
                // later tests until the finally block restores it.
                scene.battleTime = 6;
                try
                {
                Join(game, tiger);
                // The guest, as leader, requests the fight, and the stub then starts the battle
                // for both players.
                tiger.Send(new CSReqFight { player_guid = tiger.player, fight_type = CSReqFight.Type.TeamMode, version = LSBattleManager.BattleVersion });
                game.WaitFor("ui_zhandou/topTime");
                Assert.Equal(LSBattleType.Network, LSBattleManager.curType);
                Assert.Equal(NetworkType.Online, tiger.Next<DSCReqFight>().networkType);
                DSCStartBattle start = tiger.Next<DSCStartBattle>();
                // The leader gets uid 0 and the game controls uid 1. Both share the random seed
                // from DSCStartBattle.
                Assert.Equal(new[] { 0, 1 }, new[] { start.uid, LSBattleManager.ctrlUid });
                Assert.Equal(start.randomSeed, LSBattleManager.curSeed);
                // The guest reports its map as loaded. The test then waits up to 5 s for both
                // groups to appear.
                tiger.Ask<SCLoadMapDataOver>(new CSLoadMapDataOver { roomId = start.roomId, uid = start.uid });

                var clock = Stopwatch.StartNew();
                while ((Group(0) == null || Group(1) == null) && clock.Elapsed.TotalSeconds < 5) game.player.RunFrames(0.05);
                // One extra second lets the captains spawn before their positions are read.
                game.player.RunFrames(1); // 出生
                Vector2d tigerAt = Group(0).captain.Body.Position, mine = Group(1).captain.Body.Position;
                var move = new Command { uid = 0 };
                // The guest's command is a click target 5 units to the right of its captain, using
                // FixedMath values like the positions.
                move.SetCommand(new CommandPos { type = CommandPos.Type.Click, x = tigerAt.x + FixedMath.Create(5), y = tigerAt.y });
                tiger.Send(new CSCommand { roomId = start.roomId, cmd = move });
                // The game's own input is a touch that the test expects to move its captain toward
                // greater y.
                game.player.Run("click touch 0 200");
                game.player.RunFrames(1);
                Assert.True(Group(0).captain.Body.Position.x > tigerAt.x);
                Assert.True(Group(1).captain.Body.Position.y > mine.y);
                // 团战的积分面板: 队的分数, 最后一行是自己 (名字, 分数, 队的名次)
                string hud = game.WaitFor("ui_zhandou/nodeTeamPanel/nodeTeamPanelNode/3/root/labelName label \"" + Group(1).name + "\"");
                Assert.Contains("ui_zhandou/nodeTeamPanel/nodeTeamPanelNode/0/root/labelScore label", hud);

                // 客人收到的帧也带着游戏的命令, 帧号连续
                int index = -1;
                bool mineSeen = false;
                while (!mineSeen)
                {
                    foreach (Frame frame in tiger.Next<DSCFrames>().frames)
                    {
                        Assert.Equal(++index, frame.index);
                        mineSeen |= frame.commands.Any(c => c.uid == 1 && c.code == Command.Type.Pos);
                    }
                }

                // 到时间: End, 两人都有结算
                game.WaitFor("ui_zhandoujieshu2(Clone)/buttonJixu");
                game.player.Run("click ui_zhandoujieshu2(Clone)/buttonJixu");
                game.WaitFor("ui_duanweishengji(Clone)/buttonFanhui");
                game.player.Run("click ui_duanweishengji(Clone)/buttonFanhui");
                Assert.Contains("labelName label \"Tiger\"", game.WaitFor("ui_zhandoujieshu_tuanduizhanji(Clone)/goFanhui")); // 团队战绩: 队友也在
                // The guest sends its own result. The reply holds exactly one battle-info entry,
                // for uid 0.
                var mineResult = new CSBattleResult { roomId = start.roomId, uid = 0, player_guid = tiger.player, networkType = NetworkType.Online };
                mineResult.groups.Add(new CSBattleResult.Group { uid = 0 });
                Assert.Equal(0, tiger.Ask<SCBattleResult>(mineResult).sBatInfo.Single().uid);
                // The stub's log shows that the game also reported a result for its own player.
                Assert.Contains(game.Log(), l => l.StartsWith("battle result of " + UserManager.GetUserProfile().player_guid));
                }
                finally
                {
                    // Runs even if an assertion fails, so later tests see the table's real battle
                    // time.
                    scene.battleTime = battleTime;
                }
            }
        }

        // 转发的规则: 第 0 帧是每人一队的创建 (按队里的位置), 之后一帧一帧连续; 丢了的帧按 [start, end] 再给
        [Fact]
        public void TheRelayGivesLostFramesAgain()
        {
            using (var game = new TestGame())
            using (var lion = new ProfileFriendsChatTests.Guest(game, "Lion"))
            using (var tiger = new ProfileFriendsChatTests.Guest(game, "Tiger"))
            {
                // Two guests only, with no game client. Lion leads and Tiger accepts the invite by
                // team id.
                int team = lion.Ask<SCCreateTeam>(new CSCreateTeam { player_guid = lion.player }).teamId;
                lion.Send(new CSInviteJoinTeam { leaderGuid = lion.player, beInvitedGuid = tiger.player });
                Assert.Equal(team, tiger.Next<DSCFriendInviteJoinTeam>().teamId);
                tiger.Ask<SCInviteReply>(new CSInviteReply { leaderGuid = lion.player, beInvitedGuid = tiger.player, teamId = team, code = CSInviteReply.Type.Yes });
                lion.Send(new CSReqFight { player_guid = lion.player, fight_type = CSReqFight.Type.TeamMode });
                uint room = 0;
                foreach (ProfileFriendsChatTests.Guest guest in new[] { lion, tiger })
                {
                    DSCStartBattle start = guest.Next<DSCStartBattle>();
                    // Both guests report map loading done, and room keeps the shared room id for
                    // the replay request.
                    guest.Ask<SCLoadMapDataOver>(new CSLoadMapDataOver { roomId = room = start.roomId, uid = start.uid });
                }
                // Frames 0 to 2 first arrive one per DSCFrames message.
                for (int i = 0; i < 3; i++) Assert.Equal(i, tiger.Next<DSCFrames>().frames.Single().index);

                tiger.Send(new CSGetLoseFrame { roomId = room, startIndex = 0, endIndex = 2 });
                DSCFrames lost;
                // Skips live frames until the reply marked Cache, which holds the requested range.
                while ((lost = tiger.Next<DSCFrames>()).type != DSCFrames.Type.Cache) { }
                // The range is inclusive, so 0..2 returns three frames.
                Assert.Equal(new[] { 0, 1, 2 }, lost.frames.Select(f => f.index));
                Assert.Equal(new[] { 0, 1 }, lost.frames[0].commands.Where(c => c.code == Command.Type.Create).Select(c => c.uid));
                // Frame 0 creates one group per player in team-slot order, the leader first, each
                // named after its player.
                Assert.Equal(new[] { "Lion", "Tiger" }, lost.frames[0].commands.Select(c => c.GetCommand<CommandGroupCreate>(null).name));
            }
        }
    }
}
