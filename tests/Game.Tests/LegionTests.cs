/*
 * Drives the game through a TestGame with the server stub, logging two guest accounts in and out
 * of one session to cover creating, editing, joining and quitting a legion, and the cases the
 * rules refuse. Start builds the server options and keeps every request the stub logs with a "<- "
 * prefix in _received, then passes the gateway. LogIn enters from the cover, names a new player
 * and opens the legion tab. Each UI action goes through Click or Type, which fail on any reply
 * from Run. Waiting happens in WaitFor or in the polling helpers Gone and ClickForMessage.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using obneto.game;
using obneto.game.tcp.pro;
using Xunit;

namespace Game.Tests
{
    // 军团。两个游客在同一个服务器替身上先后登录(设置里退出回到封面，输入另一个账号再登录)
    public class LegionTests
    {
        const string Hub = "ui_zhujiemian(Clone)";
        const string Cover = "ui_cover(Clone)";
        /// <summary>
        /// Push, Info and Mems all build on this path, so a change to where the legion page sits
        /// under the hub only needs editing here.
        /// </summary>
        const string Page = Hub + "/center/grids/item(Clone)/ui_juntuan(Clone)/";
        const string Push = Page + "legionPush/";
        /// <summary>
        /// With no "#n" suffix this names the first pushed legion entry, the same clone naming that
        /// Members relies on for later rows.
        /// </summary>
        const string Pushed = Push + "gridPush/itemPush(Clone)";
        const string Info = Page + "legionInfo/";
        const string Mems = Info + "centerMem/gridLegionMem/";
        const string Create = "ui_tanchu_chuangjianjuntuan(Clone)/";
        const string View = "ui_chakanjuntuanxunxi(Clone)/";
        const string Naming = "ui_tanchu_qiming(Clone)/anim/pannel/";

        /// <summary>
        /// The stub's log callback fills this queue and the test reads it. A concurrent queue lets
        /// both sides use it without a lock.
        /// </summary>
        readonly ConcurrentQueue<string> _received = new ConcurrentQueue<string>();

        // README 的服务器替身文件；profile 为空时用模板。网关 -> 封面(公告不用管：登录后换场景它就没了)
        TestGame Start(string profile = null)
        {
            GameServer.ServerOptions options = TestGame.Options();
            // A null profile keeps the template from TestGame.Options(). TheRulesRefuse passes a
            // copy that has fewer diamonds.
            if (profile != null) options.ProfileFile = profile;
            // Only request lines are kept, with the "<- " cut off, so the queue holds bare names
            // such as "CSCreateLegion". Assert.DoesNotContain matches these as whole items.
            options.Log = line => { if (line.StartsWith("<- ")) _received.Enqueue(line.Substring(3)); };
            var game = new TestGame(options);
            // Click fails on any reply from Run, so the button is waited for before it is clicked.
            game.WaitFor("ui_gateway(Clone)/buttonSelect");
            Click(game, "ui_gateway(Clone)/buttonSelect");
            return game;
        }

        static void Click(TestGame game, string path)
        {
            // Run answers "" on success. Any other reply fails the test here and shows that reply
            // in the assertion message.
            Assert.Equal("", game.Run("click " + path));
        }

        static void Type(TestGame game, string path, string text)
        {
            Assert.Equal("", game.Run("type " + path + " " + text));
        }

        // 封面上用游客账号 name 登录(新玩家起名 name)，打开底部的军团页
        static void LogIn(TestGame game, string name, bool named = false)
        {
            game.WaitFor(Cover + "/buttonEnterGame");
            // The enter button can show before the connection is up, so the connection is waited
            // for as well before logging in.
            game.WaitConnected();
            // The account text is lower-cased but the display name keeps its case. "Lion" logs in
            // as "lion", and the hub label is then checked for "Lion".
            Type(game, Cover + "/debugInputName", name.ToLowerInvariant());
            Click(game, Cover + "/buttonEnterGame");
            // Pass named as true for an account that already picked a name. Only a fresh guest is
            // expected to get the naming popup.
            if (!named)
            {
                game.WaitFor(Naming + "anniu_shiyong");
                Type(game, Naming + "input", name);
                Click(game, Naming + "anniu_shiyong");
            }
            // Checking the hub name label confirms that the intended account entered before the
            // legion tab is clicked.
            game.WaitFor(Hub + "/topLeft/anim_topLeft/info/mingzi label \"" + name + "\"");
            Click(game, Hub + "/bottom/anim_bottom/anniu_xia/6_juntuan");
            game.WaitFor(Page + "legion");
        }

        // 设置页的"退出"：回到封面
        static void LogOut(TestGame game)
        {
            Click(game, Hub + "/topRight/anim_topRight/anniu_shezhi");
            // WaitFor matches the suffix and returns the whole screen. The first line ending in
            // "/anniu_tuichu" gives the quit button's full path, wherever the settings page is
            // mounted.
            Click(game, game.WaitFor("/anniu_tuichu").Split('\n').First(l => l.EndsWith("/anniu_tuichu")));
            game.WaitFor(Cover + "/buttonEnterGame");
        }

        // 打开建军团窗口，填名字和公告
        static void FillLegion(TestGame game, string name)
        {
            // FillLegion leaves the popup open without submitting. That lets TheRulesRefuse submit
            // through ClickForMessage and then retype the name in the same popup.
            game.WaitFor(Push + "buttonCreateLegion");
            Click(game, Push + "buttonCreateLegion");
            game.WaitFor(Create + "ButtonLegionCreate");
            Type(game, Create + "anim/nameInput", name);
            Type(game, Create + "anim/noticeInput", "Welcome");
        }

        static void CreateLegion(TestGame game, string name)
        {
            FillLegion(game, name);
            Click(game, Create + "ButtonLegionCreate");
        }

        // "成员"页列出的名字(等到有 count 个)，再回到第一页
        static string[] Members(TestGame game, int count)
        {
            Click(game, Info + "topTagMem/butn");
            // Member rows after the first carry "#n", so waiting for the last one means all count
            // rows have arrived. For example, count 2 waits for "itemLegionMem(Clone)#2/memName",
            // while count 1 uses the name with no suffix.
            string screen = game.WaitFor(Mems + "itemLegionMem(Clone)" + (count > 1 ? "#" + count : "") + "/memName");
            Click(game, Info + "topTagMsg/butn");
            // Each memName line gives the text between its first pair of quotes, in screen order.
            // So `.../memName label "Lion"` gives Lion.
            return screen.Split('\n').Where(l => l.StartsWith(Mems) && l.Contains("/memName label")).Select(l => l.Split('"')[1]).ToArray();
        }

        // 跑帧直到 screen 里没有 text
        static void Gone(TestGame game, string text)
        {
            var clock = Stopwatch.StartNew();
            while (game.Run("screen").Contains(text) && clock.Elapsed.TotalSeconds < 10) game.Player.RunFrames(0.05);
            Assert.DoesNotContain(text, game.Run("screen"));
        }

        // 提示(Manager.ShowNewmessage)只显示一帧(替身的动画长 0)：点下去后一帧一帧地看
        static void ClickForMessage(TestGame game, string path, string text)
        {
            // The match includes the closing quote, so text has to be the whole message label and
            // not just its start.
            const string message = "/jiangli/txt/text label \"";
            Click(game, path);
            var clock = Stopwatch.StartNew();
            while (!game.Run("screen").Contains(message + text + "\"") && clock.Elapsed.TotalSeconds < 10) game.Player.Frame();
            Assert.Contains(message + text + "\"", game.Run("screen"));
        }

        // Lion 建军团(花 100 钻石)，改公告，Tiger 在推荐列表里找到、查看、加入，两人都看到两个成员，点成员问他的信息；
        // Tiger 退出军团，刷新后列表里 Lions 只剩一人
        [Fact]
        public void TwoGuestsInALegion()
        {
            // Disposing the game also runs when an assertion fails partway through the test.
            using (TestGame game = Start())
            {
                LogIn(game, "Lion");
                CreateLegion(game, "Lions");
                string screen = game.WaitFor(Info + "legionName label \"Lions\"");
                // The label is members over capacity, 1/30 right after creating. It becomes 2/30
                // once Tiger joins.
                Assert.Contains(Info + "legionMemNums label \"1/30\"", screen);
                // The settings button is shown to the creator. The check further down makes sure
                // the account that joined does not get it.
                Assert.Contains(Info + "ButtonLegionSetting", screen);
                Gone(game, Create);
                // The template profile has 500 diamonds and creating costs 100, which leaves 400.
                Assert.Equal(400, UserManager.GetUserProfile().diamond);
                Assert.Equal(new[] { "Lion" }, Members(game, 1));
                Click(game, Info + "ButtonLegionSetting");
                // Editing reuses the create popup. The name appears only as a label and the name
                // input is gone, so only the notice can change.
                screen = game.WaitFor(Create + "ButtonLegionEdit");
                Assert.Contains(Create + "anim/editName/LegionEditName label \"Lions\"", screen);
                Assert.DoesNotContain(Create + "anim/nameInput", screen);
                Type(game, Create + "anim/noticeInput", "Roar");
                Click(game, Create + "ButtonLegionEdit");
                Gone(game, Create);
                LogOut(game);

                LogIn(game, "Tiger");
                screen = game.WaitFor(Pushed + "/legionName label \"Lions\"");
                Assert.Contains(Pushed + "/legionTeamNums label \"1/30\"", screen);
                Click(game, Pushed);
                screen = game.WaitFor(View + "legionName label \"Lions\"");
                // Seeing "Roar" from another account shows that the notice edit reached the stub
                // and is sent back to other players.
                Assert.Contains(View + "legionNotice label \"Roar\"", screen);
                Click(game, View + "anim/ButtonLegionJoin");
                screen = game.WaitFor(Info + "legionMemNums label \"2/30\"");
                Gone(game, View);
                Assert.DoesNotContain(Info + "ButtonLegionSetting", screen);
                Assert.Equal(new[] { "Lion", "Tiger" }, Members(game, 2));
                Click(game, Info + "topTagMem/butn");
                Click(game, Mems + "itemLegionMem(Clone)");
                game.WaitFor("ui_haoyouxinxi(Clone)/center/anim_center/xinxi/name label \"Lion\"");
                LogOut(game);

                // named is true because Lion already picked a name. Seeing both member names shows
                // that the membership lasted across logins.
                LogIn(game, "Lion", true);
                game.WaitFor(Info + "legionMemNums label \"2/30\"");
                Assert.Equal(new[] { "Lion", "Tiger" }, Members(game, 2));
                LogOut(game);

                LogIn(game, "Tiger", true);
                game.WaitFor(Info + "ButtonLegionQuit");
                Click(game, Info + "ButtonLegionQuit");
                game.WaitFor(Push + "buttonLegionPushUpdate");
                Click(game, Push + "buttonLegionPushUpdate");
                // After the quit, a refresh of the push list shows Lions at 1/30 again. A teamUid
                // of 0 is what both tests check for an account that is in no legion.
                game.WaitFor(Pushed + "/legionTeamNums label \"1/30\"");
                Assert.Equal(0UL, UserManager.GetUserProfile().teamUid);
            }
        }

        // 规则：名字含屏蔽字不发出去；阶位低于军团的条件加不进去；名字用过的不能再建；钻石不够 createLegionCost 建不了
        [Fact]
        public void TheRulesRefuse()
        {
            // The temp file name is unique for each run, so no two runs write to the same profile.
            string profile = Path.Combine(Path.GetTempPath(), "legion-profile-" + Guid.NewGuid().ToString("N") + ".json");
            // With 150 diamonds a guest can afford one 100-diamond legion and has 50 left. Tiger's
            // "Tigers" uses that up, so "Bears" fails and the final check expects 50.
            File.WriteAllText(profile, File.ReadAllText(TestGame.RepoFile("stubs/GameServer/data/profile.json")).Replace("\"diamond\": 500", "\"diamond\": 150"));
            using (TestGame game = Start(profile))
            {
                LogIn(game, "Lion");
                FillLegion(game, "GM Lions");
                // The blocked name is refused by the client. The check below shows that
                // CSCreateLegion never reached the stub.
                ClickForMessage(game, Create + "ButtonLegionCreate", "The text contains blocked words");
                Assert.DoesNotContain("CSCreateLegion", _received);
                Type(game, Create + "anim/nameInput", "Lions");
                // One step right sets the legion's ladder condition to "Bronze". A fresh guest's
                // ladder is then below it, and that is the join refusal checked later.
                Click(game, Create + "anim/ButtonLegionLadderRight");
                Assert.Contains(Create + "LegionLadder label \"Bronze\"", game.Run("screen"));
                Click(game, Create + "ButtonLegionCreate");
                game.WaitFor(Info + "legionLadder label \"Bronze\"");
                LogOut(game);

                LogIn(game, "Tiger");
                game.WaitFor(Pushed + "/legionName label \"Lions\"");
                Click(game, Pushed);
                game.WaitFor(View + "anim/ButtonLegionJoin");
                ClickForMessage(game, View + "anim/ButtonLegionJoin", "Your ladder is below the legion's condition");
                Assert.Equal(0UL, UserManager.GetUserProfile().teamUid);
                Click(game, View + "anim/ButtonClose");

                CreateLegion(game, "Tigers");
                game.WaitFor(Info + "legionName label \"Tigers\"");
                // Tiger quits his own legion so he can create again. "Lions" still belongs to
                // Lion's legion, so reusing that name is refused.
                Click(game, Info + "ButtonLegionQuit");
                game.WaitFor(Push + "buttonCreateLegion");
                FillLegion(game, "Lions");
                ClickForMessage(game, Create + "ButtonLegionCreate", "This legion name is taken");
                Type(game, Create + "anim/nameInput", "Bears");
                // After Tigers only 50 diamonds remain, which is below the cost. The profile keeps
                // 50 diamonds and no legion.
                ClickForMessage(game, Create + "ButtonLegionCreate", "Not enough diamonds");
                Assert.Equal(50, UserManager.GetUserProfile().diamond);
                Assert.Equal(0UL, UserManager.GetUserProfile().teamUid);
            }
        }
    }
}
