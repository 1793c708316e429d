/*
 * Each test starts a TestGame with the game server running in the same process, fed from the data
 * files. It logs in through the gateway and cover screens, then drives the UI by object path. Test
 * steps use the "click", "type", "key" and "wait" commands, and assertions read the "screen" dump.
 * Requests the server logs come in through the Log callback and go into _received, which Received
 * and WaitReceived count. Dispose clears the login data and the connection so the next test in the
 * process starts from the cover again. Start must run before any other helper, because every
 * helper uses _game.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json.Nodes;
using obneto.game;
using obneto.game.tcp.pro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // 段位与赛季、排行榜、分享、红包、游戏内公告、设置、退出。像 player 一样启动，服务器替身在同一进程(README 的数据文件)
    public class LadderRankingsSettingsTests : IDisposable
    {
        /// <summary>
        /// Path prefixes are built from one another, so a change to the main screen's hierarchy
        /// only needs Hub updated. Message is the suffix of a popup line up to the quoted text.
        /// </summary>
        const string Hub = "ui_zhujiemian(Clone)/";
        const string Grid = Hub + "center/grids/item(Clone)/";
        const string Rank = Grid + "ui_paihangbang(Clone)/center/anim_center/";
        const string Setting = Hub + "center/clickview/ui_shezhi(Clone)/center/anim_center/";
        const string Redbag = Grid + "ui_fightmode(Clone)/center/dataosha_anim/dataosha/hongbao/";
        const string RedbagDes = "ui_tanchu_hongbao_shuoming(Clone)/anim/ban/";
        const string Message = "/jiangli/txt/text label ";

        /// <summary>
        /// ConcurrentQueue lets the Log callback enqueue while Received enumerates a snapshot of
        /// it.
        /// </summary>
        readonly ConcurrentQueue<string> _received = new ConcurrentQueue<string>();
        TestGame _game;
        /// <summary>
        /// Set by Start; LogIn closes the cover notice only when a notices file was given.
        /// </summary>
        bool _notices;

        // 进程里的游戏回到刚启动的样子：清掉登录的数据，连接改回登录服(不再以玩家身份断线重连)；服务器停掉后等那次连接
        // 失败，剩下的只是每 2 秒一次的连接，下一个测试的网关来了就连上那里
        public void Dispose()
        {
            // Login data is cleared and the connection reset before the game is disposed. The 0.5
            // s of frames lets the failed connection happen within this test rather than the next.
            Manager.ClearData();
            TCP.ConnectAccountServer(false);
            _game.Dispose();
            _game.Player.RunFrames(0.5);
        }

        static string Data(string file)
        {
            return TestGame.RepoFile("stubs/GameServer/data/" + file);
        }

        // README 的数据文件；profile 中的值可以替换(如 "\"ladderId\": 1001" -> 1005)
        void Start(string season = null, string notices = "notices.json", string profileFrom = null, string profileTo = null)
        {
            string profile = Data("profile.json");
            if (profileFrom != null)
            {
                // The replacement goes into a fresh temp file, so the shared data file stays
                // untouched. Replace changes every occurrence. If profileFrom is not found, the
                // profile is used unchanged without an error.
                profile = Path.Combine(Path.GetTempPath(), "ladder-profile-" + Guid.NewGuid().ToString("N") + ".json");
                File.WriteAllText(profile, File.ReadAllText(Data("profile.json")).Replace(profileFrom, profileTo));
            }
            _notices = notices != null;
            _game = new TestGame(new GameServer.ServerOptions
            {
                ProfileFile = profile,
                NoticesFile = notices == null ? null : Data(notices),
                MailsFile = Data("mails.json"),
                ParametersFile = Data("parameters.json"),
                SeasonFile = season == null ? null : Data(season),
                Log = line => { if (line.StartsWith("<- ")) _received.Enqueue(line.Substring(3)); },
            });
        }

        string WaitFor(string text)
        {
            // Returns the screen text at the moment the text appears, so callers can assert
            // further lines against that same snapshot.
            return _game.WaitFor(text, 20); // 机器忙时网关、加载和封面公告要久一些
        }

        void Click(string path)
        {
            // A successful command returns an empty string. Anything else, such as an error about
            // a missing path, fails here with that text shown.
            Assert.Equal("", _game.Run("click " + path));
        }

        // 提示(UIReward)只在动画的时长里显示，替身的动画长 0：逐帧看(上一个提示还在时这一个是 ui_jiangli_tanchu(Clone)#2)
        void WaitForMessage(string text)
        {
            // StartsWith also matches numbered copies such as "ui_jiangli_tanchu(Clone)#2", and
            // EndsWith matches the quoted text exactly. For example, "Link copied" needs a line
            // ending in /jiangli/txt/text label "Link copied".
            Func<string, bool> shown = screen => screen.Split('\n').Any(l => l.StartsWith("ui_jiangli_tanchu(Clone)") && l.EndsWith(Message + "\"" + text + "\""));
            string now = _game.Run("screen");
            // The screen is checked before each step, so a popup already showing is not missed.
            // The loop gives up after 600 steps and then asserts.
            for (int i = 0; i < 600 && !shown(now); i++)
            {
                _game.Player.RunFrames(0);
                now = _game.Run("screen");
            }
            Assert.True(shown(now), "no message \"" + text + "\"");
        }

        void ClickShown(string path)
        {
            WaitFor(path);
            Click(path);
        }

        int Received(string request)
        {
            return _received.Count(r => r == request);
        }

        void WaitReceived(string request, int count = 1)
        {
            // Polls up to 200 times, 0.05 s of frames each. The check is exact equality, so a
            // request sent more times than expected also fails.
            for (int i = 0; i < 200 && Received(request) < count; i++) _game.Player.RunFrames(0.05);
            Assert.Equal(count, Received(request));
        }

        // 网关 -> 封面(关掉封面公告) -> 进入主界面
        string LogIn()
        {
            WaitFor("ui_gateway(Clone)/buttonSelect");
            Click("ui_gateway(Clone)/buttonSelect");
            if (_notices)
            {
                WaitFor("ui_gonggao(Clone)/anim/ban/an_ok");
                Click("ui_gonggao(Clone)/anim/ban/an_ok");
            }
            return Enter();
        }

        // 封面 -> 以封面上的账号(或 account)进入主界面
        string Enter(string account = null)
        {
            WaitFor("ui_cover(Clone)/buttonEnterGame");
            // Waiting for the connection before clicking keeps the enter request from going out
            // while unconnected.
            _game.WaitConnected();
            // A null account leaves the name already in the debug field.
            if (account != null) _game.Run("type ui_cover(Clone)/debugInputName " + account);
            Click("ui_cover(Clone)/buttonEnterGame");
            return WaitFor(Hub + "topLeft/anim_topLeft/info/mingzi");
        }

        void OpenSettings()
        {
            Click(Hub + "topRight/anim_topRight/anniu_shezhi");
            WaitFor(Setting + "anniu_tuichu");
        }

        // 设置 -> 退出：回到封面
        void Quit()
        {
            OpenSettings();
            Click(Setting + "anniu_tuichu");
            WaitFor("ui_cover(Clone)/buttonEnterGame");
        }

        // 上赛季的玩家登录时收到 DSCPlayerInheritLadder：赛季重置界面显示上赛季段位(白银-1)，"新赛季"显示继承的段位(青铜-1)；
        // 左上段位打开段位说明，左右翻看各段位；排行榜的"赛季奖励"按 DSCSeasonReward 与 ISeasonReward 表列出每个段位的奖励
        [Fact]
        public void LadderAndSeason()
        {
            // Changing ladderId gives the player a different starting ladder, which the reset
            // screen shows as Silver I.
            Start("season.json", "notices.json", "\"ladderId\": 1001", "\"ladderId\": 1005");
            LogIn();
            string reset = "ui_tanchu_saijichongzhi(Clone)/anim/";
            string screen = WaitFor(reset + "ban/duanwei/ui_main_userladderxing/duanwei_11/laddername label \"Silver\"");
            Assert.Contains(reset + "ban/duanwei/ui_main_userladderxing/duanwei_11/ladderlevel label \"I\"", screen);
            Click(reset + "anniu_xinsaiji");
            screen = WaitFor("ui_duanweijicheng(Clone)/duanwei_zi label \"Bronze\"");
            Assert.Contains("ui_duanweijicheng(Clone)/duanwei/ui_main_userladderxing/duanwei_10/ladderlevel label \"I\"", screen);
            Click("ui_duanweijicheng(Clone)/buttonOK");

            string ladder = Hub + "topLeft/anim_topLeft/info/duanwei";
            WaitFor(ladder + "/ui_main_userladderxing/duanwei_0/laddername label \"Bronze\"");
            Click(ladder);
            string des = "ui_tanchu_duanweijieshao(Clone)/anim/ban/";
            screen = WaitFor(des + "duanwei/ui_main_userladderxing/duanwei_1/laddername label \"Bronze\"");
            Assert.Contains(des + "duanwei/ui_main_userladderxing/duanwei_1/ladderlevel label \"I\"", screen);
            Assert.Contains(des + "shuomingwenzi label \"Win stars", screen);
            Click(des + "anniu_R");
            WaitFor(des + "duanwei/ui_main_userladderxing/duanwei_1/laddername label \"Silver\"");
            Click(des + "an_quxiao");

            Click(Hub + "bottom/anim_bottom/anniu_xia/3_paihang");
            WaitFor(Rank + "ziyou/saijixinxi/anniu_saijijiangli");
            Click(Rank + "ziyou/saijixinxi/anniu_saijijiangli");
            string rewards = "ui_rank_duanweisaijijiangli(Clone)/anim/center/scrollview/scrollview/grid/item(Clone)";
            // Rows are item(Clone) for the first, then #2, #3 and so on. These checks compare the
            // first row (Plastic, x200) with the fifth (x1000, x40).
            screen = WaitFor(rewards + "#5/reward0/nums label \"x1000\"");
            Assert.Contains(rewards + "/duanwei/ui_main_userladderxing/duanwei_5/laddername label \"Plastic\"", screen);
            Assert.Contains(rewards + "/reward0/nums label \"x200\"", screen);
            Assert.Contains(rewards + "#5/reward1 sprite zy_zuanshi", screen);
            Assert.Contains(rewards + "#5/reward1/nums label \"x40\"", screen);
        }

        // 排行榜每页发 CSReqRank，服务器替身按该页的字段给本次运行的玩家排名：段位页 Bob(赢了一局，1 星)在前，
        // 积分页 Bob(那局 120 分)在前；好友页在本地由好友算出，不发请求；点一行查这个玩家(CSSearchUser)；
        // 团战的"上赛季"关掉时回到团战页原来选的好友页(UIRank.cs:187)
        [Fact]
        public void Rankings()
        {
            Start(notices: null);
            LogIn();
            // Quitting and entering as "bob" creates a second account, so the rankings have two
            // players.
            Quit();
            Enter("bob");
            _game.Run("type ui_tanchu_qiming(Clone)/anim/pannel/input Bob");
            Click("ui_tanchu_qiming(Clone)/anim/pannel/anniu_shiyong");
            WaitFor(Hub + "topLeft/anim_topLeft/info/mingzi label \"Bob\"");
            // The battle result is sent straight from the test with Bob's score of 120. This gives
            // Bob the win and the points the rankings are expected to show.
            var result = new msgmodel.CSBattleResult { uid = 1, player_guid = UserManager.GetUserProfile().player_guid, scene_id = 10002 };
            result.groups.Add(new msgmodel.CSBattleResult.Group { uid = 1, name = "Bob", scoreCur = 120 });
            result.groups.Add(new msgmodel.CSBattleResult.Group { uid = 2, name = "robot" });
            GTCPMessage.CreatMsg(result, new msgmodel.SCBattleResult(), false, null).SendMessage();
            WaitReceived("CSBattleResult");

            Click(Hub + "bottom/anim_bottom/anniu_xia/3_paihang");
            string rows = Rank + "ziyou/scrollview_zongpaiming/scrollview/grid/item(Clone)";
            // Waiting for the second row ensures both rows are loaded. The unsuffixed first row is
            // then expected to be Bob.
            string screen = WaitFor(rows + "#2/name label \"Player\"");
            Assert.Contains(rows + "/name label \"Bob\"", screen);
            Assert.Contains(rows + "/duanwei/ui_main_userladderxing/duanwei_4/star/star1/star", screen);
            // Only Bob's row has the star, so the first row holds the winner.
            Assert.DoesNotContain(rows + "#2/duanwei/ui_main_userladderxing/duanwei_4/star/star1/star", screen);
            Click(Rank + "lefttag/jifen/butn");
            rows = Rank + "jifen/scrollview_zongpaiming/scrollview/grid/item(Clone)";
            screen = WaitFor(rows + "#2/name label \"Player\"");
            Assert.Contains(rows + "/name label \"Bob\"", screen);
            Assert.Contains(rows + "/jifen label \"120\"", screen);
            Assert.Contains(rows + "#2/jifen label \"0\"", screen);

            Click(Rank + "lefttag/ziyou/butn");
            // The request count is taken before the friends tab opens; an unchanged count
            // afterwards shows the tab asked the server for nothing.
            int asked = Received("CSReqRank");
            ClickShown(Rank + "ziyou/toptag/anniu_haoyou/butn");
            WaitFor(Rank + "ziyou/scrollview_haoyou");
            Assert.Equal(asked, Received("CSReqRank"));
            Click(Rank + "ziyou/toptag/anniu_zongpaiming/butn");
            // Clicking the second ranking row looks up that player.
            ClickShown(Rank + "ziyou/scrollview_zongpaiming/scrollview/grid/item(Clone)#2");
            WaitReceived("CSSearchUser");

            Click(Rank + "lefttag/tuanzhan/butn");
            ClickShown(Rank + "tuanzhan/toptag/anniu_haoyou/butn");
            WaitFor(Rank + "tuanzhan/scrollview_haoyou");
            Click(Rank + "tuanzhan/saijixinxi/anniu_shangsaiji");
            WaitFor(Rank + "tuanzhan/scrollview_shang/topLeft/topLeft/anniu_fanhui");
            Click(Rank + "tuanzhan/scrollview_shang/topLeft/topLeft/anniu_fanhui");
            screen = WaitFor(Rank + "tuanzhan/scrollview_haoyou");
            // After the previous-season view closes, the team tab must show the friends list
            // chosen before, not the overall list.
            Assert.DoesNotContain(Rank + "tuanzhan/scrollview_zongpaiming", screen);
        }

        // 活动页显示时发 CSShareReward，显示今日与累计奖励(本次运行没人通过分享链接来：0)和带玩家 guid 的分享链接；
        // 复制链接与分享交给原生层(这里什么也不做)，提示已复制
        [Fact]
        public void ShareRewards()
        {
            Start();
            LogIn();
            Click(Hub + "bottom/anim_bottom/anniu_xia/5_huodong");
            string page = Grid + "ui_huodong(Clone)/center/anim_center/";
            // The share link uses the HTTP port of this run's server, so it is matched from the
            // prefix up.
            string screen = WaitFor(page + "http/txt label \"http://127.0.0.1:" + _game.Server.HttpPort + "/");
            // The link carries the logged-in player's guid, read from the client's own profile.
            Assert.Contains("/rest/share?server=0&name=Player&guid=" + UserManager.GetUserProfile().player_guid + "&team=0&leader=0\"", screen);
            WaitReceived("CSShareReward");
            screen = WaitFor(page + "jiangli/jinri/jiangli/shu label \"x0\"");
            Assert.Contains(page + "jiangli/leiji/jiangli/shu label \"x0\"", screen);
            Click(page + "anniu_fenxiang");
            Click(page + "anniu_fuzhilianjie");
            WaitForMessage("Link copied");
        }

        // 对战页生存模式上的红包(模板 10 个，等于提现下限)打开说明；提现发 CSReqPickUpRedBag，再把服务器给的流水号与签名
        // 经 HTTP RedPacketToMoneyAction 交给它；兑现后服务器推来红包数，对战页上是 0
        [Fact]
        public void RedPackets()
        {
            Start();
            LogIn();
            // The red packet count is shown before anything is clicked.
            WaitFor(Redbag + "an_hongbao/shu_hongbao label \"x10\"");
            Click(Redbag + "an_hongbao");
            WaitFor(RedbagDes + "wenben/shu_hongbao label \"x10\"");
            Click(RedbagDes + "an_tixian");
            WaitForMessage("Cash-out request sent");
            WaitReceived("CSReqPickUpRedBag");
            // The HTTP call is logged under the "http " prefix, so it is counted with the TCP
            // requests.
            WaitReceived("http RedPacketToMoneyAction");
            WaitFor(Redbag + "an_hongbao/shu_hongbao label \"x0\"");
        }

        // 红包不到提现下限(parameters.json 的 10)时客户端自己拒绝，不问服务器
        [Fact]
        public void RedPacketsBelowTheLimitAreRefused()
        {
            // Changing the count from 10 to 9 puts it just below the cash-out limit.
            Start(profileFrom: "\"curRedBagCount\": 10", profileTo: "\"curRedBagCount\": 9");
            LogIn();
            WaitFor(Redbag + "an_hongbao/shu_hongbao label \"x9\"");
            Click(Redbag + "an_hongbao");
            ClickShown(RedbagDes + "an_tixian");
            WaitForMessage("Not enough red packets to cash out yet");
            // Refused on the client: no request reached the server.
            Assert.Equal(0, Received("CSReqPickUpRedBag"));
        }

        // 服务器只兑现自己发给这个玩家的流水号与签名
        [Fact]
        public void RedPacketCashOutNeedsTheIssuedSign()
        {
            Start();
            LogIn();
            ulong player = UserManager.GetUserProfile().player_guid;
            msgmodel.SCReqPickUpRedBag issued = null;
            // The pick-up request is sent directly so the test receives the issued serial and sign
            // in the callback.
            GTCPMessage.CreatMsg(new msgmodel.CSReqPickUpRedBag { player_guid = player }, new msgmodel.SCReqPickUpRedBag(), false,
                msg => issued = (msgmodel.SCReqPickUpRedBag)msg.GetSCProtoB()).SendMessage();
            for (int i = 0; i < 200 && issued == null; i++) _game.Player.RunFrames(0.05);
            Assert.Equal(msgmodel.ResponseCode.success, issued.code);
            // Each check posts one change. A sign with an extra character fails, so does another
            // player's guid, the issued pair succeeds, and sending it again fails, so each serial
            // is cashed once.
            Assert.Equal(400, CashOut(player, issued.serial_id, issued.md5_sign + "0"));
            Assert.Equal(400, CashOut(player + 1, issued.serial_id, issued.md5_sign));
            Assert.Equal(200, CashOut(player, issued.serial_id, issued.md5_sign));
            Assert.Equal(400, CashOut(player, issued.serial_id, issued.md5_sign));
        }

        int CashOut(ulong player, string serial, string sign)
        {
            // Builds {"data":[{"index":0,"name":"RedPacketToMoneyAction","params":{...}}]}. The
            // result code is read from data[0].code of the reply.
            var action = new JsonObject { ["index"] = 0, ["name"] = "RedPacketToMoneyAction",
                ["params"] = new JsonObject { ["playeruid"] = player, ["serialId"] = serial, ["md5Sign"] = sign } };
            var body = new JsonObject { ["data"] = new JsonArray(action) }.ToJsonString();
            using (var http = new HttpClient())
            {
                var reply = http.PostAsync("http://127.0.0.1:" + _game.Server.HttpPort + "/G6GameServer/back/rest/action/action/execute",
                    new StringContent(body, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
                return (int)JsonNode.Parse(reply)["data"][0]["code"];
            }
        }

        // 登录后服务器推 DSCPushNotice：面板公告用 UINotice 显示(有链接的"看一看"交给系统浏览器)，关掉时发
        // CSUpdateRecvBulletinTime；跑马灯公告用 UIRunNotice 滚过。再登录时看过的面板公告不再来，跑马灯照旧
        [Fact]
        public void NoticesInTheGame()
        {
            Start();
            LogIn();
            // A new account first gets the naming dialog, which must be closed before the notice
            // shows.
            _game.Run("type ui_tanchu_qiming(Clone)/anim/pannel/input Alice");
            Click("ui_tanchu_qiming(Clone)/anim/pannel/anniu_shiyong");
            string notice = "ui_gonggao(Clone)/anim/ban/";
            string screen = WaitFor(notice + "wenben/content label \"Season 2 has begun.\"");
            Assert.Contains(notice + "wenben/name label \"New season\"", screen);
            Assert.Contains(notice + "an_ok/txt label \"Take a look\"", screen);
            string marquee = "ui_main_paomadeng(Clone)/center/gonggao_txt label \"Maintenance tonight at 22:00 for an hour.\"";
            WaitFor(marquee);
            var output = new StringWriter();
            TextWriter was = Console.Out;
            // The opened URL is only written to Console, so output is captured around the click.
            // The finally block restores Console.Out even if the click fails.
            Console.SetOut(output);
            try
            {
                Click(notice + "an_ok/txt");
            }
            finally
            {
                Console.SetOut(was);
            }
            Assert.Contains("OpenURL: https://notice.example/season2", output.ToString());
            Click(notice + "an_ok");
            WaitReceived("CSUpdateRecvBulletinTime");
            // The 0.1 s wait gives the panel time to close before the screen is read.
            Assert.DoesNotContain("ui_gonggao(Clone)", _game.Run("wait 0.1") + _game.Run("screen"));

            Quit();
            Enter();
            WaitFor(marquee);
            // Half a second gives a notice time to reappear. Only the marquee is expected back.
            _game.Run("wait 0.5");
            Assert.DoesNotContain("ui_gonggao(Clone)", _game.Run("screen"));
        }

        // 设置页。音乐与音效开关存进 PlayerPrefs；固定摇杆发
        // CSPlayerSetFixedRocker；帮助打开网页；未开放的按钮提示；兑换码空着被拒，填了发 CSPlayerExchangeGift(替身没有兑换码：错误)
        [Fact]
        public void Settings()
        {
            Start();
            LogIn();
            OpenSettings();
            string screen = WaitFor(Setting + "logintypetxt label \"Signed in as guest\"");
            Assert.Contains(Setting + "yuyan/yuyan label \"English\"", screen);
            Assert.Contains(Setting + "switchyinyue/ui_switch/on", screen);
            Assert.Contains(Setting + "switchyaogan/ui_switch/off", screen);

            Click(Setting + "switchyinyue/ui_switch/button");
            Click(Setting + "switchyinxiao/ui_switch/button");
            screen = _game.Run("screen");
            Assert.Contains(Setting + "switchyinyue/ui_switch/off", screen);
            Assert.Contains(Setting + "switchyinxiao/ui_switch/off", screen);
            // The default of 1 makes a returned 0 prove the value was written. The checks after
            // the second click use a default of 0 for the same reason.
            Assert.Equal(0, PlayerPrefs.GetInt("iu_yinyue", 1));
            Assert.Equal(0, PlayerPrefs.GetInt("iu_yinxiao", 1));
            Click(Setting + "switchyinyue/ui_switch/button");
            Click(Setting + "switchyinxiao/ui_switch/button");
            Assert.Equal(1, PlayerPrefs.GetInt("iu_yinyue", 0));
            Assert.Equal(1, PlayerPrefs.GetInt("iu_yinxiao", 0));

            Click(Setting + "switchyaogan/ui_switch/button");
            WaitReceived("CSPlayerSetFixedRocker");
            // The profile flag changes only once the server's reply is handled, so it is polled
            // after the request arrives.
            for (int i = 0; i < 100 && !UserManager.GetUserProfile().bFixedRocker; i++) _game.Player.RunFrames(0.05);
            Assert.True(UserManager.GetUserProfile().bFixedRocker);

            var output = new StringWriter();
            TextWriter was = Console.Out;
            Console.SetOut(output);
            try
            {
                Click(Setting + "anniu_help");
            }
            finally
            {
                Console.SetOut(was);
            }
            Assert.Contains("OpenURL: https://help.example/", output.ToString());
            Click(Setting + "anniu_tuandui");
            WaitForMessage("Not available yet");

            Click(Setting + "anniu_duihuanma");
            string gift = "ui_tanchu_duihuanma(Clone)/anim/pannel/";
            ClickShown(gift + "anniu_shiyong");
            WaitForMessage("Please enter some text");
            // An empty code is rejected before any request is sent.
            Assert.Equal(0, Received("CSPlayerExchangeGift"));
            _game.Run("type " + gift + "input ABC123");
            Click(gift + "anniu_shiyong");
            WaitForMessage("Wrong gift code");
            Assert.Equal(1, Received("CSPlayerExchangeGift"));
        }

        // 换语言：CSUpdateLanguage 成功后存下新的语言(UILanguageSelectPannel.cs:65-71)并退回封面；再登录界面是新语言(服务器记下了)
        [Fact]
        public void ChangeTheLanguage()
        {
            Start();
            LogIn();
            OpenSettings();
            Click(Setting + "yuyan/anniu_yuyan");
            string item = "ui_tanchu_xuanzeyuyan(Clone)/anim/scrollview/scrollview/grid/item(Clone)";
            string screen = WaitFor(item + "/txt label \"Simplified Chinese\"");
            Assert.Contains(item + "#4/txt label \"Russian\"", screen);
            // The unsuffixed first item is Simplified Chinese.
            Click(item + "/butn");
            WaitReceived("CSUpdateLanguage");
            WaitFor("ui_cover(Clone)/logo_cn");
            // The new language is stored in PlayerPrefs under "g6-lang" once the server accepts
            // it.
            Assert.Equal((int)msgmodel.GMLanguageType.Chinese, PlayerPrefs.GetInt("g6-lang", -1));
            Enter();
            OpenSettings();
            // After logging in again, the settings page shows the language name in the new
            // language.
            WaitFor(Setting + "yuyan/yuyan label \"简体中文\"");
        }

        // 设置里"退出"登出回到封面；主界面按返回键问是否退出游戏，取消留下，确定结束程序(Application.Quit)
        [Fact]
        public void Quitting()
        {
            Start(notices: null);
            LogIn();
            Quit();
            Enter();
            // 进程里每次启动都给常驻对象加一个 FPSCounter(真机只启动一次)：只留一个，返回键只处理一次
            foreach (FPSCounter extra in UnityEngine.Object.FindObjectsOfType<FPSCounter>().Skip(1)) UnityEngine.Object.Destroy(extra);
            // Destroy takes effect at the end of the frame, so one frame runs before the key
            // press.
            _game.Player.RunFrames(0);
            string confirm = "ui_tanchuang(Clone)/anim/ban/";
            _game.Run("key escape");
            WaitFor(confirm + "neirong label \"Quit the game?\"");
            Click(confirm + "anniu_3/anniu_quxiao");
            // Waiting 0.1 s before reading the screen shows the dialog really closed.
            Assert.DoesNotContain("ui_tanchuang(Clone)", _game.Run("wait 0.1") + _game.Run("screen"));
            Assert.False(PlayerLoop.quitRequested);
            _game.Run("key escape");
            ClickShown(confirm + "anniu_2/anniu_queren");
            try
            {
                Assert.True(PlayerLoop.quitRequested);
            }
            finally
            {
                // The flag is set back to false through reflection, so later tests in the process
                // can still run frames.
                typeof(PlayerLoop).GetProperty("quitRequested").SetValue(null, false); // 进程里后面的测试还要跑帧
            }
        }

        // 本赛季已经继承过段位的玩家再登录不再重置
        [Fact]
        public void TheLadderIsInheritedOnceASeason()
        {
            Start("season.json", null, "\"ladderId\": 1001", "\"ladderId\": 1006");
            LogIn();
            // The reset and inherit dialogs are confirmed once, which records the inheritance for
            // this season.
            ClickShown("ui_tanchu_saijichongzhi(Clone)/anim/anniu_xinsaiji");
            ClickShown("ui_duanweijicheng(Clone)/buttonOK");
            WaitFor(Hub + "topLeft/anim_topLeft/info/duanwei/ui_main_userladderxing/duanwei_0/laddername label \"Silver\"");
            Quit();
            Enter();
            // 1.5 s is long enough for a reset dialog to appear if the game meant to show it
            // again.
            _game.Run("wait 1.5");
            string screen = _game.Run("screen");
            Assert.DoesNotContain("ui_tanchu_saijichongzhi(Clone)", screen);
            Assert.Contains(Hub + "topLeft/anim_topLeft/info/duanwei/ui_main_userladderxing/duanwei_0/ladderlevel label \"II\"", screen);
        }

        // 没收到 DSCSeasonReward(没有赛季)时赛季奖励界面照样列出段位，只是没有奖励(UISeasonReawards.cs:51)
        [Fact]
        public void SeasonRewardsWithoutASeason()
        {
            Start(notices: null);
            LogIn();
            Click(Hub + "bottom/anim_bottom/anniu_xia/3_paihang");
            ClickShown(Rank + "ziyou/saijixinxi/anniu_saijijiangli");
            string rewards = "ui_rank_duanweisaijijiangli(Clone)/anim/center/scrollview/scrollview/grid/item(Clone)";
            // The sixth row is expected as well, while no row shows any reward.
            string screen = WaitFor(rewards + "#6/duanwei/ui_main_userladderxing/duanwei_5/laddername label \"Supreme King\"");
            Assert.DoesNotContain("/reward0", screen);
        }
    }
}
