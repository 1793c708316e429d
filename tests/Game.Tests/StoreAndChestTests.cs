/*
 * Exercises the store and chest flows end to end, each test with its own process-local server
 * stub. LogIn copies and optionally edits the template profile, starts a TestGame, and clicks
 * through the gateway and cover screens to the hub. Tests then click UI paths and match the text
 * of the "screen" dump. They also read UserManager's profile and the messages the stub logged as
 * received. Dispose puts the static SDK, payment and ad stubs back to their defaults and leaves
 * the game disconnected, so the next test starts from a fresh state.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using msgmodel;
using obneto.game;
using obneto.game.tcp.pro;
using Xunit;

namespace Game.Tests
{
    // 商城宝箱、皮肤、钻石、金币，战斗宝箱。像 player 一样启动并登录(README 的数据文件)，服务器替身在同一进程
    public class StoreAndChestTests : IDisposable
    {
        /// <summary>
        /// The template profile's total card count. Tests add the cards a chest grants and compare
        /// the result with the sum of item nums.
        /// </summary>
        const int TemplateCards = 15 + 5 + 10 + 30; // the template profile's cards (stubs/GameServer/data/profile.json)
        const string Hub = "ui_zhujiemian(Clone)";
        /// <summary>
        /// Screen lines are a node path, then a type, then the quoted text. These label prefixes
        /// end with a space so a quoted value can be appended, for example Gold + "\"5060\"".
        /// </summary>
        const string Diamonds = Hub + "/topRight/anim_topRight/ziyuan/zuan/shu label ";
        const string Gold = Hub + "/topRight/anim_topRight/ziyuan/jinbi/shu label ";
        const string Store = Hub + "/center/clickview/ui_shangcheng(Clone)/center/anim_center/";
        const string Boxes = Store + "scrollviewbaoxiang/scrollview/grid/";
        const string Charges = Store + "scrollviewlanzuan/scrollview/grid/";
        const string Slots = Hub + "/center/grids/item(Clone)/ui_fightmode(Clone)/center/bxwei/bxgrid/";
        const string Reveal = "ui_baoxiang_color(Clone)/";
        const string Prompt = "ui_tanchuang(Clone)/anim/ban/neirong label \"Not enough diamonds. Buy some?\"";

        /// <summary>
        /// Holds the message names the stub received. The server log marks incoming lines with
        /// "&lt;- ", and LogIn's callback strips that prefix. It is a concurrent queue because the
        /// stub may call the logger from another thread.
        /// </summary>
        readonly ConcurrentQueue<string> _received = new ConcurrentQueue<string>();
        TestGame _game;

        // 封面连上服务器后登录(游客；sdk：网关打开 usesdk，封面用海外SDK的游客登录)到主界面；profile 改动 README 的模板档案
        void LogIn(Func<string, string> profile = null, bool sdk = false)
        {
            string file = TestGame.RepoFile("stubs/GameServer/data/profile.json");
            if (profile != null)
            {
                // A unique temp file per test, so parallel or repeated runs never share an edited
                // profile.
                string changed = Path.Combine(Path.GetTempPath(), "store-profile-" + Guid.NewGuid().ToString("N") + ".json");
                File.WriteAllText(changed, profile(File.ReadAllText(file)));
                file = changed;
            }
            GameServer.ServerOptions options = TestGame.Options();
            options.ProfileFile = file;
            options.ParametersFile = TestGame.RepoFile("stubs/GameServer/data/parameters.json");
            options.Log = line => { if (line.StartsWith("<- ")) _received.Enqueue(line.Substring(3)); };
            _game = new TestGame(options);
            _game.WaitFor("ui_gateway(Clone)/buttonSelect");
            // The usesdk toggle must be clicked before buttonSelect, while the gateway screen is
            // still up.
            if (sdk) Click("ui_gateway(Clone)/usesdk");
            Click("ui_gateway(Clone)/buttonSelect");
            string button = sdk ? "ui_cover(Clone)/buttonYouke" : "ui_cover(Clone)/buttonEnterGame";
            _game.WaitFor(button);
            // Clicking the login button before the cover is connected would leave CSLogin unsent,
            // so the test waits for the connection first.
            _game.WaitConnected();
            Click(button);
            // The hub's name label showing "Player", the template's name, marks a finished login.
            _game.WaitFor(Hub + "/topLeft/anim_topLeft/info/mingzi label \"Player\"");
        }

        // 进程里的游戏回到新启动的样子(连接断开)，替身回到默认(没有SDK、不付款、没有广告)
        public void Dispose()
        {
            // Static stubs outlive the test object, so they are reset before anything else runs.
            SDKDefine.SDK_Type = VerfiyType.NOSDK;
            LJApplication.pays = false;
            AvidlyReward.enabled = false;
            Manager.ClearData();
            TCP.ConnectAccountServer(false);
            // If LogIn failed before the game was created, there is nothing to shut down.
            if (_game == null) return;
            // The clock is shared by both loops below. The first loop waits up to 5 s for a
            // connection, so that _game.Dispose, which only destroys a live connection, has one to
            // close. The second loop waits until 10 s after the start for the link to drop.
            var clock = Stopwatch.StartNew();
            while (!TCP.isConnected && clock.Elapsed.TotalSeconds < 5) _game.Player.RunFrames(0.05);
            _game.Dispose();
            while (TCP.isConnected && clock.Elapsed.TotalSeconds < 10) _game.Player.RunFrames(0.05);
        }

        void Click(string path)
        {
            // The player's click command returns an empty string on success, so any other text
            // fails the test with that text as the message.
            Assert.Equal("", _game.Run("click " + path));
        }

        void OpenStore(string tag)
        {
            Click(Hub + "/bottom/anim_bottom/anniu_shangcheng");
            _game.WaitFor(Store + "lefttag/tag_pifu");
            if (tag != null) Click(Store + "lefttag/" + tag + "/butn");
        }

        // 开宝箱的展示：点过每张卡，直到结算列出全部奖励；返回结算那时的 screen
        string ClickThroughRewards()
        {
            string screen = _game.WaitFor(Reveal + "bgbutton");
            // Each click on the background flips the next card. The loop stops once the settlement
            // grid appears, or after 10 clicks.
            for (int card = 0; card < 10 && !screen.Contains(Reveal + "anim/ka_jiesuan_grid/ka_jiesuan(Clone)"); card++)
            {
                Click(Reveal + "bgbutton");
                _game.Player.RunFrames(0.1);
                screen = _game.Run("screen");
            }
            Assert.Contains(Reveal + "anim/ka_jiesuan_grid/ka_jiesuan(Clone)", screen);
            return screen;
        }

        // 跑帧直到 screen 里没有 text(界面关闭的动画放完)，返回那时的 screen
        string WaitGone(string text)
        {
            var clock = Stopwatch.StartNew();
            string screen;
            while ((screen = _game.Run("screen")).Contains(text) && clock.Elapsed.TotalSeconds < 5) _game.Player.RunFrames(0.05);
            Assert.DoesNotContain(text, screen);
            return screen;
        }

        void CloseRewards()
        {
            Click(Reveal + "bgbutton");
            WaitGone(Reveal);
        }

        // 商城第0页列出段位的商城宝箱；免费的白银宝箱开出表里的金币和卡牌，之后按计时收金币
        [Fact]
        public void BuyAStoreBox()
        {
            LogIn();
            OpenStore(null);
            string screen = _game.Run("screen");
            // Item 0 is the free chest, item 1 costs 60 diamonds, and item 2 shows x160 cards, all
            // taken from the tables behind the store page.
            Assert.Contains(Boxes + "item0/name label \"Silver chest\"", screen);
            Assert.Contains(Boxes + "item0/time label \"Free to open\"", screen);
            Assert.Contains(Boxes + "item1/goumai/num label \"60\"", screen);
            Assert.Contains(Boxes + "item2/ziyuan/ka_txt label \"x160\"", screen);

            Click(Boxes + "item0");
            Assert.Contains("ui_tanchu_baoxianggoumai(Clone)/anim/pannel1/an_goumai/shu label \"Free  \"", _game.Run("screen"));
            Click("ui_tanchu_baoxianggoumai(Clone)/anim/pannel1/an_goumai");
            screen = ClickThroughRewards();
            Assert.Contains("/bai/name label \"Gold\"", screen);
            Assert.Contains("/bai/shu label \"x60\"", screen);
            UserProfile user = UserManager.GetUserProfile();
            // The free silver chest adds 20 cards and 60 gold, so the template's 5000 gold becomes
            // 5060.
            Assert.Equal(TemplateCards + 20, user.items.Sum(i => i.num));
            Assert.Equal(5060, user.gold);
            CloseRewards();
            _game.WaitFor(Gold + "\"5060\"");
            // Only the prefix "Free in 0" is matched, because the countdown text keeps changing
            // while frames run.
            _game.WaitFor(Boxes + "item0/time label \"Free in 0");

            // 计时没到：再开要付表里的 100 金币
            WaitGone("ui_tanchu_baoxianggoumai(Clone)");
            Click(Boxes + "item0");
            Click("ui_tanchu_baoxianggoumai(Clone)/anim/pannel1/an_goumai");
            ClickThroughRewards();
            // 5060 minus the 100-gold price plus another 60 gold from the chest gives 5020.
            Assert.Equal(5060 - 100 + 60, UserManager.GetUserProfile().gold);
        }

        // 皮肤页预览红衣，用钻石买下(CSBuy)，再使用(CSChangeSkin)：列表和档案都跟着变
        [Fact]
        public void BuyAndUseASkin()
        {
            LogIn();
            OpenStore("tag_pifu");
            string skins = Store + "scrollviewpifu/scrollview/grid/";
            const string Preview = "ui_store_pifu_yulan(Clone)/anim/ban/";
            // The first skin item is the one in use. The third item, #2, costs 300 diamonds.
            Assert.Contains(skins + "item(Clone)/shiyongzhong", _game.WaitFor(skins + "item(Clone)#2/goumai/num label \"300\""));

            Click(skins + "item(Clone)#2");
            Assert.Contains(Preview + "name label \"Red coat\"", _game.Run("screen"));
            Click(Preview + "anniu_goumai");
            _game.WaitFor(skins + "item(Clone)#2/yigoumai");
            // The template's 500 diamonds minus the 300-diamond skin leaves 200, read after the
            // preview window has closed.
            Assert.Contains(Diamonds + "\"200\"", WaitGone("ui_store_pifu_yulan(Clone)"));

            Click(skins + "item(Clone)#2");
            Click(Preview + "anniu_shiyong");
            string screen = _game.WaitFor(skins + "item(Clone)#2/shiyongzhong");
            // Once Red coat is in use, the first skin shows as bought but no longer in use.
            Assert.Contains(skins + "item(Clone)/yigoumai", screen);
            // The profile's skinId follows the server's reply to the change-skin request.
            Assert.Equal(7002, UserManager.GetUserProfile().skinId);
        }

        // 钻石页列出付费的档位。从启动经海外SDK的游客登录，SDK 替身答"没付"：等待消失，显示代码的失败提示，钻石不变；
        // 测试让它付了、服务器确认后(DSCPlayerCharge)钻石加上档位的钻石和赠送
        [Fact]
        public void BuyDiamonds()
        {
            LogIn(sdk: true);
            OpenStore("tag_chongzhi");
            // The charge page is ready once item #3 shows its price. The test also checks that no
            // free ad entry is shown, because ads are off by default.
            string screen = _game.WaitFor(Charges + "item(Clone)#3/pay/jiage/shu label \"$9.99\"");
            Assert.Contains(Charges + "item(Clone)#2/pay/jiangli/song label \"Bonus 30\"", screen);
            Assert.DoesNotContain("/free", screen);

            Click(Charges + "item(Clone)/pay/jiage");
            screen = _game.Run("screen");
            // The SDK stub refuses payment, and the game shows the raw failure JSON as a tip. The
            // waiting overlay is already gone.
            Assert.Contains("ui_message(Clone)/tip/tip label \"{\"code\":\"0\",\"error\":\"not paid\"}\"", screen);
            Assert.DoesNotContain("ui_waiting(Clone)/node", screen);
            _game.Player.RunFrames(0.5);
            // Running frames for another half second proves the failed payment never changed the
            // 500 diamonds.
            Assert.Equal(500, UserManager.GetUserProfile().diamond);

            LJApplication.pays = true;
            Click(Charges + "item(Clone)#2/pay/jiage");
            // Charge stands in for the payment confirmation that makes the stub send
            // DSCPlayerCharge for the "钻石300" product.
            Assert.True(_game.Server.Charge(UserManager.GetUserProfile().player_guid, "钻石300"));
            // 500 plus 300, plus the Bonus 30 shown on item #2, gives 830.
            _game.WaitFor(Diamonds + "\"830\"");
            Assert.True(UserManager.GetUserProfile().hasCharged);
        }

        // 广告：有广告时才列出；点了不看完没有奖励，看完(测试调用 Watched)发 CSKanGuangGao，钻石到账并开始冷却
        [Fact]
        public void WatchAnAd()
        {
            LogIn();
            AvidlyReward.enabled = true;
            OpenStore("tag_chongzhi");
            // The free ad entry only appears after AvidlyReward.enabled is set, which happens
            // after login.
            _game.WaitFor(Charges + "item(Clone)/free/jiangli_guanggao/shu label \"x 5\"");
            Click(Charges + "item(Clone)/free/an_guanggao");
            _game.Player.RunFrames(0.5);
            // Clicking the ad without Watched being called must send no reward request.
            Assert.DoesNotContain("CSKanGuangGao", _received);

            AvidlyReward.Watched();
            // The ad grants 5 diamonds: 500 + 5 = 505.
            _game.WaitFor(Diamonds + "\"505\"");
            string screen = _game.WaitFor(Charges + "item(Clone)/free/an_guanggao_cd/time label \"0");
            // The trailing newline matches only the ad button's own node, which is hidden during
            // the cooldown, and not its an_guanggao_cd sibling.
            Assert.DoesNotContain(Charges + "item(Clone)/free/an_guanggao\n", screen);
        }

        // 金币页的档位来自 goldStoreGolds/Diamonds，确认框发 CSBuyGolds{goldIndex}，回复后金币和钻石都变
        [Fact]
        public void BuyGoldWithDiamonds()
        {
            LogIn();
            OpenStore("tag_jinbi");
            string golds = Store + "scrollviewjinbi/scrollview/grid/";
            _game.WaitFor(golds + "item1/ziyuan/jinbi_txt label \"x5500\"");
            Click(golds + "item1/goumai");
            const string Confirm = "ui_tanchu_jinbigoumai(Clone)/anim/pannel/";
            // Gold item 1 gives 5500 gold for 50 diamonds.
            Assert.Contains(Confirm + "an_goumai/shu label \"50\"", _game.Run("screen"));
            Click(Confirm + "an_goumai");
            // 5000 + 5500 = 10500, which the top bar shortens to "10K". The exact figure is
            // checked on the profile.
            _game.WaitFor(Gold + "\"10K\"");
            // 500 − 50 = 450 diamonds, read after the gold popup has closed.
            Assert.Contains(Diamonds + "\"450\"", WaitGone("ui_tanchu_jinbigoumai"));
            Assert.Equal(10500, UserManager.GetUserProfile().gold);
        }

        // 钻石不够时，宝箱、金币、皮肤都先弹代码的"钻石不足"提示，不发请求；"前往"打开钻石页
        [Fact]
        public void TooFewDiamondsPrompt()
        {
            // Only 20 diamonds, below the 60-diamond chest in item 1, so every diamond purchase is
            // refused on the client.
            LogIn(profile => profile.Replace("\"diamond\": 500", "\"diamond\": 20"));
            OpenStore(null);
            Click(Boxes + "item1");
            Click("ui_tanchu_baoxianggoumai(Clone)/anim/pannel2/an_goumai");
            _game.WaitFor(Prompt);
            // Cancel only closes the prompt. The confirm button, used further down, switches to
            // the charge page.
            Click("ui_tanchuang(Clone)/anim/ban/anniu_3/anniu_quxiao");
            WaitGone("ui_tanchuang(Clone)");

            Click(Store + "lefttag/tag_jinbi/butn");
            Click(Store + "scrollviewjinbi/scrollview/grid/item2/goumai");
            Click("ui_tanchu_jinbigoumai(Clone)/anim/pannel/an_goumai");
            _game.WaitFor(Prompt);
            Click("ui_tanchuang(Clone)/anim/ban/anniu_2/anniu_queren");
            _game.WaitFor(Charges + "item(Clone)/pay/jiage");
            // The stub's received list proves the refusal happened in the client, since no
            // purchase request reached the server.
            Assert.DoesNotContain("CSOpenBoxlist", _received);
            Assert.DoesNotContain("CSBuyGolds", _received);
        }

        // 战斗宝箱：解锁(CSUnLockBox)开始计时，时间到直接打开(CSOpenBox)得到表里的奖励；另一个解锁中的用钻石立即打开，
        // 每剩 10 分钟一颗钻石
        [Fact]
        public void OpenBattleChests()
        {
            LogIn();
            // Slot 1 holds a chest with a 3-second unlock time in the template profile.
            _game.WaitFor(Slots + "bx_wei1/jiesuo/time_txt label \"0m3s\"");
            Click(Slots + "bx_wei1");
            const string Chest = "ui_tanchu_baoxiangkai(Clone)/anim/pannel1/";
            Assert.Contains(Chest + "jiesuo/an_jiesuo_goumai/time label \"0m3s\"", _game.Run("screen"));
            Click(Chest + "jiesuo/an_jiesuo_goumai");
            string screen = _game.WaitFor(Slots + "bx_wei1/jiesuozhong/time_txt");
            // The other chest, in slot 0, stays locked while slot 1 unlocks.
            Assert.Contains(Slots + "bx_wei0/weijiesuo", screen);

            // An 8-second limit leaves room for the 3-second unlock plus frame timing.
            _game.WaitFor(Slots + "bx_wei1/dakai", 8);
            Click(Slots + "bx_wei1");
            screen = ClickThroughRewards();
            Assert.Contains("/bai/shu label \"x20\"", screen);
            // The battle chest adds 10 cards and 20 gold, and its slot becomes empty afterwards.
            Assert.Equal(TemplateCards + 10, UserManager.GetUserProfile().items.Sum(i => i.num));
            CloseRewards();
            _game.WaitFor(Slots + "bx_wei1/kong_txt");

            Click(Slots + "bx_wei0");
            Click(Chest + "jiesuo/an_jiesuo_goumai");
            // Unlocking slot 0 shows 18 diamonds as the cost of opening it at once. The popup must
            // close before the slot is clicked again.
            _game.WaitFor(Slots + "bx_wei0/jiesuozhong/ziyuan_txt label \"18\"");
            WaitGone("ui_tanchu_baoxiangkai(Clone)");
            Click(Slots + "bx_wei0");
            Assert.Contains(Chest + "lijidakai1/an_jiesuo_goumai/zy_shu label \"18\"", _game.Run("screen"));
            Click(Chest + "lijidakai1/an_jiesuo_goumai");
            ClickThroughRewards();
            Assert.Equal(500 - 18, UserManager.GetUserProfile().diamond);
            // Opening instantly spends exactly the 18 diamonds shown and adds 15 more cards.
            Assert.Equal(TemplateCards + 10 + 15, UserManager.GetUserProfile().items.Sum(i => i.num));
        }
    }
}
