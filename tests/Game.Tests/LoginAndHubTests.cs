/*
 * Boots a Player inside the test process against a GameServer.Server that the test starts itself,
 * to check guest login, version refusal, reconnecting and going back to the cover, picking a name,
 * and moving around the hub. Start points the gateways at that server and boots the player in a
 * temp folder unique to the instance. The server's "<- " request lines go into _received, which
 * WaitReceived and the assertions count. WaitFor and WaitUntil poll the text of the "screen"
 * command, running 0.05 seconds of frames between checks, so almost every assertion is about lines
 * of that text. Dispose resets static client state that outlives the test instance, because later
 * tests run in the same process.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using obneto.game;
using obneto.game.ls;
using obneto.game.tcp.pro;
using Xunit;

namespace Game.Tests
{
    // 游客登录、版本被拒、断线重连与返回封面、起名、主界面。像 player 一样启动，服务器替身在同一进程(README 的数据文件)
    public class LoginAndHubTests : IDisposable
    {
        const string Cover = "ui_cover(Clone)";
        const string Hub = "ui_zhujiemian(Clone)";
        const string TopLeft = Hub + "/topLeft/anim_topLeft/info/";
        const string NamePanel = "ui_tanchu_qiming(Clone)/anim/pannel/";

        readonly GameServer.Server _server = new GameServer.Server();
        readonly ConcurrentQueue<string> _received = new ConcurrentQueue<string>();
        /// <summary>
        /// Each test instance boots into a folder of its own, so no run data from another test is
        /// reused.
        /// </summary>
        readonly string _runFolder = Path.Combine(Path.GetTempPath(), "login-hub-test-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// _player stays null until Start, which is why Dispose checks it before running frames.
        /// </summary>
        Player _player;

        static string Data(string file)
        {
            return Path.Combine(Path.GetDirectoryName(Player.DataFolder()), "..", "stubs", "GameServer", "data", file);
        }

        // 服务器替身：README 的数据文件，profile 为空时用模板；记下它收到的请求
        void Start(string version = null, string profile = null)
        {
            // Every data file comes from the stub folder except the profile, which a test may swap
            // for an edited copy. VersionRefused is the only test that passes a version.
            _server.Start(0, 0, new GameServer.ServerOptions
            {
                ProfileFile = profile ?? Data("profile.json"),
                NoticesFile = Data("notices.json"),
                MailsFile = Data("mails.json"),
                ParametersFile = Data("parameters.json"),
                Version = version,
                Log = line => { if (line.StartsWith("<- ")) _received.Enqueue(line.Substring(3)); },
            });
            TestGame.PointGatewaysAt(_server);
            _player = new Player();
            _player.Boot(_runFolder);
        }

        // 进程里的游戏回到新启动的样子：清掉登录的数据(同退出游戏)与进行中的主界面引导，连接回到登录服(断开后不再以玩家身份重连)
        public void Dispose()
        {
            // Login data and the guide flag are static. Without these two resets, the next test in
            // the process would start already logged in or in the middle of a guide.
            Manager.ClearData();
            UIMainGuide.IsGuiding = false;
            if (TCP.isConnected) TCP.Destroy(); // 断开，免得客户端去重连已停的替身
            _server.Stop();
            if (_player != null) _player.RunFrames(0.5); // 那次连接失败了再走(只剩每 2 秒一次的连接，下一个测试的网关来了就连上)
        }

        string WaitFor(string text, double seconds = 10)
        {
            // WaitUntil hands back the last screen even after a timeout. This assertion turns the
            // timeout into a failure that shows that screen.
            string screen = WaitUntil(s => s.Contains(text), seconds);
            Assert.Contains(text, screen);
            return screen;
        }

        string WaitUntil(Func<string, bool> done, double seconds = 10)
        {
            var clock = Stopwatch.StartNew();
            string screen;
            while (!done(screen = _player.Run("screen")) && clock.Elapsed.TotalSeconds < seconds) _player.RunFrames(0.05);
            return screen;
        }

        // 主界面中间显示的页面(格子页或点开的页)
        static string[] Views(string screen)
        {
            // The pattern is anchored at both ends, so it matches only the page node and none of
            // its children. Group 1 is a grid item, with or without "#n", or clickview, and group
            // 3 is the page name. For example, ".../center/clickview/ui_shezhi(Clone)" gives
            // "ui_shezhi(Clone)".
            var view = new Regex("^" + Regex.Escape(Hub) + @"/center/(grids/item\(Clone\)(#\d+)?|clickview)/(ui_\w+\(Clone\))$");
            // Pages come back in screen order. Comparing with a one-item array therefore means
            // exactly one page is showing.
            return screen.Split('\n').Select(l => view.Match(l)).Where(m => m.Success).Select(m => m.Groups[3].Value).ToArray();
        }

        void WaitReceived(string request, int count = 1)
        {
            var clock = Stopwatch.StartNew();
            while (_received.Count(r => r == request) < count && clock.Elapsed.TotalSeconds < 10) _player.RunFrames(0.05);
            Assert.True(_received.Count(r => r == request) >= count, request + " x" + count + " not received: " + string.Join(", ", _received));
        }

        void Click(string path)
        {
            Assert.Equal("", _player.Run("click " + path));
        }

        // 网关 -> 封面(关掉公告)；返回封面上的游客账号
        string ToCover()
        {
            WaitFor("ui_gateway(Clone)/buttonSelect");
            Click("ui_gateway(Clone)/buttonSelect");
            // The notice popup is expected on the first cover visit, with its button labelled "Got
            // it".
            string screen = WaitFor("ui_gonggao(Clone)/anim/ban/an_ok");
            Assert.Contains("an_ok/txt label \"Got it\"", screen);
            Click("ui_gonggao(Clone)/anim/ban/an_ok");
            // The guest account shown on the cover is returned. LogInAsAGuest compares it after
            // logging out to show that the same account is offered again.
            return Account(WaitFor(Cover + "/buttonEnterGame"));
        }

        // 封面连上登录服之后点游客登录(没连上时发出的 CSLogin 会丢掉，要等 10 秒超时)
        void LogIn()
        {
            var clock = Stopwatch.StartNew();
            while (!TCP.isConnected && clock.Elapsed.TotalSeconds < 10) _player.RunFrames(0.05);
            Click(Cover + "/buttonEnterGame");
        }

        static string Account(string screen)
        {
            // This reads the text between the first pair of quotes on the first debug-name label
            // line. First throws if there is no such line.
            return screen.Split('\n').First(l => l.StartsWith(Cover + "/debugInputName/debugLabelName label")).Split('"')[1];
        }

        // 游客登录。登录链到进入游戏，推送到达，主界面左上与右上显示档案里的名字、段位、金币、钻石；
        // 进入后加载好友、邮件、聊天；退出再用同一个游客账号登录拿回同一份档案
        [Fact]
        public void LogInAsAGuest()
        {
            Start();
            string account = ToCover();
            LogIn();
            string screen = WaitFor(TopLeft + "mingzi label \"Player\"");
            Assert.Contains(TopLeft + "duanwei/ui_main_userladderxing/duanwei_0/laddername label \"Plastic\"", screen);
            Assert.Contains(Hub + "/topRight/anim_topRight/ziyuan/jinbi/shu label \"5000\"", screen);
            Assert.Contains(Hub + "/topRight/anim_topRight/ziyuan/zuan/shu label \"500\"", screen);
            Assert.Contains(Hub + "/center/grids/item(Clone)/ui_fightmode(Clone)", screen);
            // Only the login-chain requests are kept, in the order they arrived, so both the order
            // and the absence of duplicates are checked.
            Assert.Equal(new[] { "CSLogin", "CSLoginVerify", "CSEnterGame", "CSLoadPlayerData" },
                _received.Where(r => r.StartsWith("CSLogin") || r == "CSEnterGame" || r == "CSLoadPlayerData"));
            ulong guid = UserManager.GetUserProfile().player_guid;
            // The guid doubles as the cookie, and the client uses the cookie when it reconnects.
            Assert.Equal(guid, Const.Cookie);
            Assert.Equal(1002, GlobalDefinition.ClientParmeter.teamBattleLadderLimit);
            // Two CSFriendsInfo requests are expected after entering.
            WaitReceived("CSFriendsInfo", 2);
            WaitReceived("CSLoadMail");
            WaitReceived("CSLoadChatBroadcast");

            Click(Hub + "/topRight/anim_topRight/anniu_shezhi");
            Click(Hub + "/center/clickview/ui_shezhi(Clone)/center/anim_center/anniu_tuichu");
            Assert.Equal(account, Account(WaitFor(Cover + "/buttonEnterGame")));
            // Logging out clears the profile, so the second login has to load it again from the
            // stub.
            Assert.Null(UserManager.GetUserProfile());
            LogIn();
            string again = WaitFor(TopLeft + "mingzi label \"Player\"");
            Assert.Equal(guid, UserManager.GetUserProfile().player_guid);
            // 看过的公告不再来(第二次封面的 coverNTime 已是最新公告的时间)
            Assert.Equal(2, _received.Count(r => r == "http CoverNoticeAction"));
            Assert.DoesNotContain("ui_gonggao", again);
        }

        // 服务器要求另一个版本：SCLogin 的 version_err 让客户端打开更新页并提示，登录停在封面
        [Fact]
        public void VersionRefused()
        {
            Start(version: "9.9.9");
            ToCover();
            var output = new StringWriter();
            TextWriter console = Console.Out;
            // The client writes "OpenURL: " to the console when it opens the update page, so
            // console output is captured. The finally block puts the console back even if the wait
            // fails.
            Console.SetOut(output);
            string screen;
            try
            {
                LogIn();
                screen = WaitFor("ui_message(Clone)/tip/tip label \"" + LanguageUtil.GetText("version_err") + "\"");
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("OpenURL: ", output.ToString());
            // The chain stops at SCLogin, so CSLoginVerify is never sent and the hub never
            // appears.
            Assert.DoesNotContain("CSLoginVerify", _received);
            Assert.DoesNotContain(Hub, screen);
        }

        // 断线后客户端用 cookie 重连(CSReconnect、CSEnterGame、CSLoadPlayerData)，主界面照旧；
        // DSCReturnLogin 弹出确认框，确认后回到封面，再登录还是同一个玩家
        [Fact]
        public void ReconnectAndReturnToTheCover()
        {
            Start();
            ToCover();
            LogIn();
            WaitFor(TopLeft + "mingzi label \"Player\"");
            ulong guid = UserManager.GetUserProfile().player_guid;
            // Waiting for the last request of the first entry keeps any late first-round request
            // out of the counts of 2 that follow.
            WaitReceived("CSLoadChatBroadcast");

            // Drop cuts this player's connection and the client reconnects by itself. Counts of 2
            // are needed because the first login already sent one CSEnterGame and one
            // CSLoadPlayerData.
            _server.Drop(guid);
            WaitReceived("CSReconnect");
            WaitReceived("CSEnterGame", 2);
            WaitReceived("CSLoadPlayerData", 2);
            Assert.Contains(TopLeft + "mingzi label \"Player\"", _player.Run("screen"));

            _server.ReturnLogin(guid);
            WaitFor("ui_tanchuang(Clone)/anim/ban/neirong label \"" + LanguageUtil.GetText("网络连接中断，点击确认返回封面") + "\"");
            Click("ui_tanchuang(Clone)/anim/ban/anniu_1/anniu_queren");
            string screen = WaitFor(Cover + "/buttonEnterGame");
            Assert.DoesNotContain(Hub, screen);
            Assert.Null(UserManager.GetUserProfile());
            LogIn();
            WaitFor(TopLeft + "mingzi label \"Player\"");
            Assert.Equal(guid, UserManager.GetUserProfile().player_guid);
        }

        // 档案 changeName 为 0 时主界面上出现起名框：an_suiji 填随机名字，空名字与屏蔽字被拒，输入名字点 anniu_shiyong
        // 发 CSChangeName，主界面显示新名字，(刚过新手战斗的档案)CSUpdateGuidevar 到达服务器
        [Fact]
        public void ChooseAName()
        {
            string profile = Path.Combine(Path.GetTempPath(), "login-hub-profile-" + Guid.NewGuid().ToString("N") + ".json");
            // Changing guideVar from 11 to 1 gives the just-after-the-tutorial-battle profile.
            // After naming, the client sends CSUpdateGuidevar and the profile ends at 2.
            File.WriteAllText(profile, File.ReadAllText(Data("profile.json")).Replace("\"guideVar\": 11", "\"guideVar\": 1"));
            Start(profile: profile);
            ToCover();
            LogIn();
            string screen = WaitFor(NamePanel + "anniu_shiyong");
            Click(NamePanel + "an_suiji");
            string random = _player.Run("screen").Split('\n').First(l => l.StartsWith(NamePanel + "input label")).Split('"')[1];
            // The random button fills the input with a name taken from LSData.nameList.
            Assert.Contains(random, LSData.nameList);

            // The text typed here is blank, so the empty-name message has to appear.
            Assert.Equal("", _player.Run("type " + NamePanel + "input  "));
            Click(NamePanel + "anniu_shiyong");
            WaitFor("label \"" + LanguageUtil.GetText("昵称不能为空") + "\"");
            Assert.Equal("", _player.Run("type " + NamePanel + "input gm"));
            Click(NamePanel + "anniu_shiyong");
            WaitFor("label \"" + LanguageUtil.GetText("屏蔽字库_提示语") + "\"");
            // Neither refused name reached the stub.
            Assert.DoesNotContain("CSChangeName", _received);

            Assert.Equal("", _player.Run("type " + NamePanel + "input Hero"));
            Click(NamePanel + "anniu_shiyong");
            screen = WaitFor(TopLeft + "mingzi label \"Hero\"");
            Assert.DoesNotContain("ui_tanchu_qiming", screen);
            WaitReceived("CSChangeName");
            WaitReceived("CSUpdateGuidevar");
            Assert.Equal(2, UserManager.GetUserProfile().guideVar);
        }

        // 主界面。底部按钮切换六个页面，左上头像打开个人信息，邮件、设置、商城按钮打开各自页面，返回键回到对战页
        [Fact]
        public void TheHub()
        {
            Start();
            ToCover();
            LogIn();
            WaitFor(TopLeft + "mingzi label \"Player\"");
            string[] views = { "ui_fightmode", "ui_bingzhong_color", "ui_shejiao", "ui_paihangbang", "ui_chengjiu", "ui_huodong" };
            string[] buttons = { "0_duizhan", "1_bingzhong", "2_shejiao", "3_paihang", "4_chengjiu", "5_huodong" };
            // The loop runs from the last button backwards. The fight page is already showing at
            // start, so clicking index 0 first would pass without any change.
            for (int i = buttons.Length - 1; i >= 0; i--)
            {
                Click(Hub + "/bottom/anim_bottom/anniu_xia/" + buttons[i]);
                // WaitUntil waits until exactly this one page shows. The outer assertion fails if
                // the wait timed out.
                Assert.Equal(new[] { views[i] + "(Clone)" }, Views(WaitUntil(s => Views(s).SequenceEqual(new[] { views[i] + "(Clone)" }))));
            }
            Click(Hub + "/bottom/anim_bottom/anniu_xia/" + buttons[3]);
            WaitUntil(s => Views(s).SequenceEqual(new[] { views[3] + "(Clone)" }));
            Assert.Equal("", _player.Run("key escape"));
            Assert.Equal(new[] { "ui_fightmode(Clone)" }, Views(WaitUntil(s => Views(s).SequenceEqual(new[] { "ui_fightmode(Clone)" }))));

            // 拖得太短不翻页, 底部按钮照样切换
            Assert.Equal("", _player.Run("drag " + Hub + "/center 20 0"));
            Click(Hub + "/bottom/anim_bottom/anniu_xia/" + buttons[1]);
            Assert.Equal(new[] { views[1] + "(Clone)" }, Views(WaitUntil(s => Views(s).SequenceEqual(new[] { views[1] + "(Clone)" }))));
            Assert.Equal("", _player.Run("key escape"));
            WaitUntil(s => Views(s).SequenceEqual(new[] { "ui_fightmode(Clone)" }));

            string[] openers = { TopLeft + "icon", Hub + "/topRight/anim_topRight/anniu_youjian", Hub + "/topRight/anim_topRight/anniu_shezhi", Hub + "/bottom/anim_bottom/anniu_shangcheng" };
            string[] opened = { "ui_gerenxinxi(Clone)", "ui_youjian(Clone)", "ui_shezhi(Clone)", "ui_shangcheng(Clone)" };
            // openers and opened pair up by index, so the two arrays must stay in the same order.
            // Each page opens under clickview and escape returns to the fight page.
            for (int i = 0; i < openers.Length; i++)
            {
                Click(openers[i]);
                Assert.Equal(new[] { opened[i] }, Views(WaitUntil(s => Views(s).SequenceEqual(new[] { opened[i] }))));
                Assert.Equal("", _player.Run("key escape"));
                Assert.Equal(new[] { "ui_fightmode(Clone)" }, Views(WaitUntil(s => Views(s).SequenceEqual(new[] { "ui_fightmode(Clone)" }))));
            }
        }
    }
}
