/*
 * Runs the game client against an in-process stub server, one fresh login per test, and checks the
 * units page, tasks and achievements, the seven-day gift, the first-charge gift and the ladder
 * gift. Each login copies the template profile to its own temp file, with optional extra JSON
 * fields, and points the server options at it. Tests drive the UI by clicking scene-object paths.
 * They assert on the text dump that Run("screen") and WaitFor return. Every server log line lands
 * in _log, so a test can count how many times a request arrived.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using obneto.game.tcp.pro;
using Xunit;

namespace Game.Tests
{
    // 部队(兵种与国王)、成就与每日任务、七日礼包、首充礼包、段位礼包。README 的模板玩家(起过名)，服务器替身在同一进程
    public class UnitsTasksGiftsTests
    {
        /// <summary>
        /// Prefixes of scene-object paths as they appear in the screen dump; the label prefixes end
        /// in "label " so a quoted value can be appended, e.g. Gold + "\"4900\"".
        /// </summary>
        const string Hub = "ui_zhujiemian(Clone)";
        const string Gold = Hub + "/topRight/anim_topRight/ziyuan/jinbi/shu label ";
        const string Diamond = Hub + "/topRight/anim_topRight/ziyuan/zuan/shu label ";
        const string Bottom = Hub + "/bottom/anim_bottom/anniu_xia/";
        const string Page = Hub + "/center/grids/item(Clone)/";
        const string Units = Page + "ui_bingzhong_color(Clone)/center/anim_center/";
        const string Tasks = Page + "ui_chengjiu(Clone)/center/anim_center/";
        const string Fight = Page + "ui_fightmode(Clone)/center/";
        const string Perview = "ui_bingzhong_yulan(Clone)/anim/ban/";
        const string Day7 = "ui_7ridenglu(Clone)/anim/ban/";
        const string LadderGift = "ui_duanweilibao(Clone)/anim/ban/";

        /// <summary>
        /// xUnit builds a new instance for every test, so each test reads only its own server
        /// lines; entries starting "&lt;- " name requests the server received.
        /// </summary>
        readonly ConcurrentQueue<string> _log = new ConcurrentQueue<string>();

        // 模板玩家(changeName 1：不弹起名)加上 change 里的字段，登录到主界面
        TestGame Login(string change = "")
        {
            // A unique file per login keeps tests from sharing or overwriting one another's
            // profile state.
            string profile = Path.Combine(Path.GetTempPath(), "units-profile-" + Guid.NewGuid().ToString("N") + ".json");
            // The replacement is anchored on the exact text "\"guideVar\": 11,"; change must be
            // JSON fields that each end with a comma, inserted right after changeName, e.g. "
            // \"hasCharged\": true,".
            File.WriteAllText(profile, File.ReadAllText(TestGame.RepoFile("stubs/GameServer/data/profile.json"))
                .Replace("\"guideVar\": 11,", "\"guideVar\": 11, \"changeName\": 1," + change));
            GameServer.ServerOptions options = TestGame.Options();
            options.ProfileFile = profile;
            options.NoticesFile = null;
            options.Log = _log.Enqueue;
            var game = new TestGame(options);
            // Gateway, then cover, then WaitConnected before entering, so the enter click happens
            // with a live connection; the seven-day button marks the main screen as loaded.
            game.WaitFor("ui_gateway(Clone)/buttonSelect");
            game.Run("click ui_gateway(Clone)/buttonSelect");
            game.WaitFor("ui_cover(Clone)/buttonEnterGame");
            game.WaitConnected();
            game.Run("click ui_cover(Clone)/buttonEnterGame");
            game.WaitFor(Fight + "an_7ri");
            return game;
        }

        /// <summary>
        /// An empty reply from Run means the click was accepted; the returned WaitFor text then
        /// serves as the screen snapshot for later asserts.
        /// </summary>
        static string Click(TestGame game, string path, string then)
        {
            Assert.Equal("", game.Run("click " + path));
            return game.WaitFor(then);
        }

        // 部队页列出国王和兵种的等级与卡片；骑士卡片够(15/10)，预览里升级(CSLevelUpUnit)：列表变成 2 级、卡片 5/20、金币少 100；
        // 国王-飞斧卡片够(30/30)，合成(CSBuy)后有了 1 级的它，招募界面显示它的名字，换上(CSChangeKing)它就是使用中；国王-导弹升级被拒时提示是句话；
        // 斧头兵卡片不够(5/50)，预览只有"不可合成"
        [Fact]
        public void SoldiersAndKings()
        {
            using (TestGame game = Login())
            {
                // Grid entries are named by the unit's display name, so these paths address one
                // specific card row.
                string knight = Units + "bingzhong/scrollview/grid/骑士/", axeKing = Units + "guowang/scrollview/grid/国王-飞斧/";
                // "15/10" means 15 cards held against 10 needed, which is why the tishi hint is
                // expected on the knight.
                string screen = Click(game, Bottom + "1_bingzhong", knight + "jindu label \"15/10\"");
                Assert.Contains(Units + "guowang/scrollview/grid/国王-导弹/shiyongzhong", screen);
                Assert.Contains(knight + "tishi", screen);
                Assert.Contains(axeKing + "weihuode", screen);

                // TrimEnd clicks the row object itself rather than a child under it.
                screen = Click(game, knight.TrimEnd('/'), Perview + "anniu_shengji/shuliang_ziyuan label \"100\"");
                Assert.Contains(Perview + "namelevel label \"[724D4DFF]Knight[-]  [E5511BFF]Level 1[-]\"", screen);
                // Upgrading spends the 10 needed cards: 15 - 10 = 5 left, and level 2 needs 20,
                // hence "5/20".
                screen = Click(game, Perview + "anniu_shengji", knight + "level label \"Level 2\"");
                Assert.Contains(knight + "jindu label \"5/20\"", screen);
                Assert.DoesNotContain(knight + "tishi", screen);
                // The template's gold is 5000, and the upgrade cost shown was 100, so 5000 - 100 =
                // 4900.
                Assert.Contains(Gold + "\"4900\"", screen);

                Click(game, axeKing.TrimEnd('/'), "ui_guowang_yulan(Clone)/anim/ban/anniu_hecheng");
                // Recruiting the axe king uses its 30/30 cards, leaving 0 against 10 for the next
                // level.
                screen = Click(game, "ui_guowang_yulan(Clone)/anim/ban/anniu_hecheng", axeKing + "level label \"Level 1\"");
                Assert.Contains(axeKing + "jindu label \"0/10\"", screen);
                game.WaitFor("ui_bingzhong_hecheng_anim(Clone)/anim/txt/bingzhong_name label \"Axe captain\"");
                // Using the axe king moves shiyongzhong to it and gives the missile king a use
                // button again.
                screen = Click(game, axeKing + "an_shiyong", axeKing + "shiyongzhong");
                Assert.Contains(Units + "guowang/scrollview/grid/国王-导弹/an_shiyong", screen);

                // 国王-导弹的卡片(10)只够升一级：回复前再点一次升级，第二次被拒(no_king_chip)，提示是那句话
                Click(game, Units + "guowang/scrollview/grid/国王-导弹", "ui_guowang_yulan(Clone)/anim/ban/anniu_shengji");
                // Two clicks go out back to back before any reply, so the second one reaches the
                // server after the cards are already spent.
                game.Run("click ui_guowang_yulan(Clone)/anim/ban/anniu_shengji");
                game.Run("click ui_guowang_yulan(Clone)/anim/ban/anniu_shengji");
                var clock = Stopwatch.StartNew();
                while (!(screen = game.Run("screen")).Contains("/jiangli/txt/text label \"Not enough captain cards") && clock.Elapsed.TotalSeconds < 10) game.Player.Frame();
                Assert.Contains("/jiangli/txt/text label \"Not enough captain cards to recruit or upgrade\"", screen);

                // Only 5 of 50 cards, so the preview offers only the disabled recruit button.
                screen = Click(game, Units + "bingzhong/scrollview/grid/斧头兵", Perview + "anniu_bukehecheng");
                Assert.Contains(Perview + "tiao/meiman/shuliang label \"5/50\"", screen);
                Assert.DoesNotContain(Perview + "anniu_hecheng", screen);
            }
        }

        // 底部"成就"有红点；每日任务有进度，完成的领奖(CSReceiveDailyTaskReward)：显示已领取、金币多 100，页签的红点消失；
        // 没完成的是"前往"；成就页签的说明带着目标数，完成的领掉(CSReceiveTaskReward)，钻石多 10，它的红点也消失
        [Fact]
        public void TasksAndAchievements()
        {
            using (TestGame game = Login())
            {
                Assert.Contains(Bottom + "4_chengjiu/tishi", game.Run("screen"));
                string daily = Tasks + "meiri/scrollview/scrollview/grid/item(Clone)";
                // The first daily task is complete at 3/3, and the second, at 5/20, offers a go-to
                // button instead.
                string screen = Click(game, Bottom + "4_chengjiu", daily + "/jindu label \"3/3\"");
                Assert.Contains(daily + "/an_lingqu", screen);
                Assert.Contains(daily + "#2/an_qianwang", screen);
                Assert.Contains(daily + "#2/jindu label \"5/20\"", screen);
                Assert.Contains(Tasks + "toptag/anniu_meiri/tishi", screen);

                Click(game, daily + "/an_lingqu", daily + "/yilingqu");
                // Claiming adds 100 gold: 5000 + 100 = 5100; the daily tab's dot clears while the
                // achievement tab's dot stays.
                screen = game.WaitFor(Gold + "\"5100\"");
                Assert.DoesNotContain(Tasks + "toptag/anniu_meiri/tishi", screen);
                Assert.Contains(Tasks + "toptag/anniu_chengjiu/tishi", screen);

                string task = Tasks + "chengjiu/scrollview/scrollview/grid/item(Clone)";
                // Switching tabs waits for the claim button of the first achievement.
                Click(game, Tasks + "toptag/anniu_chengjiu/butn", task + "/an_lingqu");
                screen = Click(game, task + "/an_lingqu", task + "/yilingqu");
                Assert.Contains(task + "/des label \"Win 1 battles\"", screen);
                Assert.Contains(task + "#2/an_qianwang", screen);
                // The achievement reward adds 10 diamonds to the template's 500, giving 510, and
                // then no unclaimed item keeps its dot.
                Assert.DoesNotContain(Tasks + "toptag/anniu_chengjiu/tishi", game.WaitFor(Diamond + "\"510\""));
            }
        }

        // 七日礼包按 day7Gifts 列七天：第1天已领，第2天可领，其余未到；领第2天(CSPickUpDay7Gifts)：界面关上，钻石多 20，
        // 按钮的红点消失，再打开第2天是已领，第3天仍未到
        [Fact]
        public void SevenDayGifts()
        {
            using (TestGame game = Login())
            {
                Assert.Contains(Fight + "an_7ri/tishi", game.Run("screen"));
                // xiaoban0..6 are days one to seven; day one is already claimed in the template
                // profile.
                string screen = Click(game, Fight + "an_7ri", Day7 + "Grid/xiaoban1/anniu/an_lingqu");
                Assert.Contains(Day7 + "Grid/xiaoban0/anniu/an_yilingqu", screen);
                Assert.Contains(Day7 + "Grid/xiaoban1/shu label \"x20\"", screen);
                Assert.Contains(Day7 + "Grid/xiaoban2/anniu/an_weilingqu", screen);
                Assert.Contains(Day7 + "Grid/xiaoban6/anniu/an_weilingqu", screen);

                // The window closes after claiming, and the 20 diamonds make 500 + 20 = 520.
                screen = Click(game, Day7 + "Grid/xiaoban1/anniu/an_lingqu", Diamond + "\"520\"");
                Assert.DoesNotContain("ui_7ridenglu(Clone)", screen);
                Assert.DoesNotContain(Fight + "an_7ri/tishi", screen);
                screen = Click(game, Fight + "an_7ri", Day7 + "Grid/xiaoban1/anniu/an_yilingqu");
                Assert.Contains(Day7 + "Grid/xiaoban2/anniu/an_weilingqu", screen);
                // Reopening must not resend the claim; exactly one CSPickUpDay7Gifts reached the
                // server.
                Assert.Single(_log.Where(line => line == "<- CSPickUpDay7Gifts"));
            }
        }

        // 首充礼包列出 firstChargeGifts 的三样；"充值"打开商城的钻石页
        [Fact]
        public void FirstChargeGift()
        {
            using (TestGame game = Login())
            {
                string gift = "ui_shouchong(Clone)/anim/ban/";
                string screen = Click(game, Fight + "an_shouchong", gift + "Grid/xiaoban2/shu label \"x1\"");
                Assert.Contains(gift + "Grid/xiaoban0/shu label \"x100\"", screen);
                Assert.Contains(gift + "Grid/xiaoban1/icon sprite kapai_fashi", screen);
                // Waiting for a diamond-page item proves the shop opened on that page.
                Click(game, gift + "an_chongzhi", "ui_shangcheng(Clone)/center/anim_center/scrollviewlanzuan/scrollview/grid/item(Clone)");
            }
        }

        // 充过值的玩家(hasCharged)没有首充按钮
        [Fact]
        public void FirstChargeGiftHiddenOnceCharged()
        {
            using (TestGame game = Login(" \"hasCharged\": true,"))
            {
                // The first-charge button is absent from the main screen for this profile.
                Assert.DoesNotContain(Fight + "an_shouchong", game.Run("screen"));
            }
        }

        // 段位礼包显示礼包的三样奖励、倍数和剩余时间；购买交给支付替身：没付款，什么都不加
        [Fact]
        public void LadderGiftIsNotPaid()
        {
            using (TestGame game = Login())
            {
                string screen = Click(game, Fight + "an_duanweilibao", LadderGift + "anniu_goumai/shuliang_ziyuan label \"$1.99\"");
                Assert.Contains(LadderGift + "Grid/xiaoban(Clone)/icon sprite kapai_futoubing", screen);
                Assert.Contains(LadderGift + "Grid/xiaoban(Clone)#2/box", screen);
                Assert.Contains(LadderGift + "di_5bei/5bei_txt label \"x5\"", screen);
                // The remaining time starts at 48 hours and drops below that within seconds, so
                // the prefix "4" matches either 47 or 48 hours.
                Assert.Contains(LadderGift + "biaoti_shuoming label \"Time left: 4", screen); // 48 小时减去刚过的几秒
                game.Run("click " + LadderGift + "anniu_goumai");
                game.Run("wait 1");
                Assert.Contains(Diamond + "\"500\"", game.Run("screen"));
                Assert.DoesNotContain("-> DSCPlayerCharge", _log);
            }
        }

        // 段位礼包时间到了：CSLadderGift 只发一次(UIFightMode 原来每秒都发)
        [Fact]
        public void LadderGiftEndSentOnce()
        {
            // The gift ends two seconds after login starts, so expiry happens while the main
            // screen is open.
            long end = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 2;
            using (TestGame game = Login(" \"ladderGift_activetime\": " + end + ","))
            {
                var clock = Stopwatch.StartNew();
                while (!_log.Contains("<- CSLadderGift") && clock.Elapsed.TotalSeconds < 10) game.Player.RunFrames(0.05);
                // Another 2.5 seconds covers at least two more once-per-second checks, which would
                // show any repeated send.
                game.Player.RunFrames(2.5);
                Assert.Single(_log.Where(line => line == "<- CSLadderGift"));
            }
        }
    }
}
