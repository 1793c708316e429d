/*
 * Covers the mail page and pushed rewards through a TestGame with the server stub, using the three
 * stub mails whose order and attachments the constants describe. OpenMail starts the game, logs in
 * as a guest and checks the unread dot while the gold label reads 5000. It then opens the mail
 * page and waits until the newest mail shows as read, and every test starts from that state.
 * Requests the stub logs with "<- " go into _received, and Received counts exact names. OpenTheBox
 * clicks through the chest screen. The reward tests read Manager's private static fields by
 * reflection to check that cached rewards were drained.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using obneto.game;
using obneto.game.tcp.pro;
using Xunit;

namespace Game.Tests
{
    // 邮件与推送的奖励：像 player 一样启动、登录，服务器替身在同一进程(README 的数据文件：
    // 欢迎邮件、补偿邮件 200 金币 20 钻石、宝箱邮件 白银宝箱，其中 60 金币)
    public class MailTests
    {
        const string Hub = "ui_zhujiemian(Clone)";
        const string MailButton = Hub + "/topRight/anim_topRight/anniu_youjian";
        const string Mail = Hub + "/center/clickview/ui_youjian(Clone)/center/anim_center/";
        const string Grid = Mail + "havemail/scrollview/scrollview/grid/";
        const string Opened = Mail + "havemail/neirong/";
        const string Gold = Hub + "/topRight/anim_topRight/ziyuan/jinbi/shu label ";
        const string Diamonds = Hub + "/topRight/anim_topRight/ziyuan/zuan/shu label ";
        const string Box = "ui_baoxiang_color(Clone)";
        const string Reward = "ui_jiangli_tanchu(Clone)/jiangli/";

        // 列表按发送时间新的在前
        const string BoxMail = Grid + "item(Clone)";
        /// <summary>
        /// "#2" and "#3" are the second and third grid clones, so with the newest mail first, the
        /// chest mail is the clone with no suffix.
        /// </summary>
        const string RewardMail = Grid + "item(Clone)#2";
        const string PlainMail = Grid + "item(Clone)#3";

        readonly ConcurrentQueue<string> _received = new ConcurrentQueue<string>();

        // 登录进主界面，打开邮件(最新的一封打开并读过)
        TestGame OpenMail()
        {
            GameServer.ServerOptions options = TestGame.Options();
            options.Log = line => { if (line.StartsWith("<- ")) _received.Enqueue(line.Substring(3)); };
            var game = new TestGame(options);
            game.WaitFor("ui_gateway(Clone)/buttonSelect");
            game.Run("click ui_gateway(Clone)/buttonSelect");
            LogIn(game);
            // The unread dot shows before the page is opened. ReadClaimAndDeleteMail checks that
            // it is gone afterwards.
            Assert.Contains(MailButton + "/tishi", game.WaitFor(Gold + "\"5000\""));
            Click(game, MailButton);
            // Opening the page reads the newest mail, so its read icon shows and one CSReadMail
            // has been sent.
            game.WaitFor(BoxMail + "/iconold");
            return game;
        }

        // 封面上连上服务器后点登录(游客)
        static void LogIn(TestGame game)
        {
            game.WaitFor("ui_cover(Clone)/buttonEnterGame");
            game.WaitConnected();
            Click(game, "ui_cover(Clone)/buttonEnterGame");
        }

        static void Click(TestGame game, string path)
        {
            Assert.Equal("", game.Run("click " + path));
        }

        int Received(string request)
        {
            // Names are matched exactly, so a request whose name only starts with the one asked
            // for is not counted.
            return _received.Count(r => r == request);
        }

        // 开箱界面点到底：每点一下翻一张(金币和卡牌)，都翻完了再点一下关掉
        static void OpenTheBox(TestGame game, string contents)
        {
            game.WaitFor(Box + "/anim/shu label \"" + contents + "\"");
            // At most 10 clicks are made, each followed by 0.1 seconds of frames, stopping once a
            // result card shows. The WaitFor after the loop fails if the card never appears.
            for (int card = 0; card < 10 && !game.Run("screen").Contains(Box + "/anim/ka_jiesuan_grid/ka_jiesuan(Clone)"); card++)
            {
                Click(game, Box + "/bgbutton");
                game.Player.RunFrames(0.1);
            }
            game.WaitFor(Box + "/anim/ka_jiesuan_grid/ka_jiesuan(Clone)/bai/shu label \"" + contents + "\"");
            game.Player.RunFrames(0);
            Click(game, Box + "/bgbutton");
            game.Player.RunFrames(0);
            // After the closing click and a frame, no part of the chest screen may remain.
            Assert.DoesNotContain(Box, game.Run("screen"));
        }

        // 主界面的 anniu_youjian 打开邮件：三封邮件，读一封(CSReadMail)标成已读、红点消失；没附件的没有领取；
        // 领取(CSMailReceiveReward)后附件进了金币钻石；全部领取、删除已读(CSMailDelet)
        [Fact]
        public void ReadClaimAndDeleteMail()
        {
            using (TestGame game = OpenMail())
            {
                string screen = game.Run("screen");
                Assert.DoesNotContain(MailButton + "/tishi", screen);
                Assert.Contains(BoxMail + "/title label \"A chest for you\"", screen);
                Assert.Contains(RewardMail + "/title label \"Compensation\"", screen);
                Assert.Contains(PlainMail + "/title label \"Welcome\"", screen);
                Assert.Contains(PlainMail + "/iconnew", screen);
                Assert.Contains(Opened + "content label \"A silver chest for you: claim it to open it.\"", screen);
                // The one read so far is the one made when the page opened.
                Assert.Equal(1, Received("CSReadMail"));

                Click(game, PlainMail);
                screen = game.WaitFor(PlainMail + "/iconold");
                Assert.Contains(Opened + "title label \"Welcome\"", screen);
                // The plain mail has no attachment, so neither claim button and no attachment icon
                // may appear.
                Assert.DoesNotContain(Mail + "havemail/anniu_lingqu", screen);
                Assert.DoesNotContain(Mail + "havemail/anniu_yilingqu", screen);
                Assert.DoesNotContain(Opened + "fujian/icon0", screen);

                Click(game, RewardMail);
                screen = game.WaitFor(RewardMail + "/iconold");
                Assert.Contains(Opened + "fujian/icon0/shu label \"x200\"", screen);
                Assert.Contains(Opened + "fujian/icon1/shu label \"x20\"", screen);
                Click(game, Mail + "havemail/anniu_lingqu");
                screen = game.WaitFor(Mail + "havemail/anniu_yilingqu");
                Assert.DoesNotContain(Mail + "havemail/anniu_lingqu", screen);
                // The new totals are 5000 + 200 gold and 500 + 20 diamonds.
                screen = game.WaitFor(Gold + "\"5200\"");
                Assert.Contains(Diamonds + "\"520\"", screen);

                // Only the chest mail is still unclaimed, so claiming all opens the chest. Its 60
                // gold makes 5260, and two claim requests have now been sent in all.
                Click(game, Mail + "havemail/anniu_quanling");
                OpenTheBox(game, "x60");
                game.WaitFor(Gold + "\"5260\"");
                Assert.Equal(2, Received("CSMailReceiveReward"));

                Click(game, Mail + "havemail/anniu_shanchuyidu");
                // Every mail is now read, and each one is either claimed or has no attachment, so
                // deleting read mail empties the list.
                screen = game.WaitFor(Mail + "nomail");
                Assert.DoesNotContain(Grid, screen);
                Assert.Equal(1, Received("CSMailDelet"));
            }
        }

        // 推送的奖励。全部领取两封带附件的邮件：替身推 DSCPushReward(补偿的金币钻石)和开箱的 DSCPushReward(boxId)；
        // 先 UIReward 显示 200 金币 20 钻石，再开箱界面显示 60 金币；之后缓存清空
        [Fact]
        public void PushedRewards()
        {
            using (TestGame game = OpenMail())
            {
                Click(game, Mail + "havemail/anniu_quanling");
                // The 200 gold and 20 diamonds appear under the popup's "2" node, and nothing may
                // appear under "1".
                string screen = game.WaitFor(Reward + "2/icon0/text label \"x200\"");
                Assert.Contains(Reward + "2/icon0 sprite zy_jinbi", screen);
                Assert.Contains(Reward + "2/icon1 sprite zy_zuanshi", screen);
                Assert.Contains(Reward + "2/icon1/text label \"x20\"", screen);
                Assert.DoesNotContain(Reward + "1", screen);
                OpenTheBox(game, "x60");
                game.WaitFor(Gold + "\"5260\"");
                foreach (string cache in new[] { "cachedList", "boxList" })
                {
                    // GetField returns null if Manager's private fields are renamed, which makes
                    // this line throw. The names must change together with Manager.
                    Assert.Empty((IList)typeof(Manager).GetField(cache, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
                }
                Assert.False((bool)typeof(Manager).GetField("isShowCachedReward", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            }
        }
        // 删除已读只删读过的无附件邮件和领过附件的邮件：未读的、附件没领的留下(客户端和替身的档案里都是)
        [Fact]
        public void DeleteReadKeepsUnreadAndUnclaimed()
        {
            using (TestGame game = OpenMail())
            {
                Click(game, PlainMail);
                game.WaitFor(PlainMail + "/iconold");
                Click(game, Mail + "havemail/anniu_shanchuyidu");
                string screen = game.WaitFor(Opened + "title label \"A chest for you\"");
                // Welcome was read and has no attachment, so it is deleted. The chest mail was
                // read when the page opened but its attachment is unclaimed, so it stays.
                Assert.DoesNotContain("label \"Welcome\"", screen);
                Assert.Contains(BoxMail + "/title label \"A chest for you\"", screen);
                Assert.Contains(RewardMail + "/title label \"Compensation\"", screen);
                Assert.DoesNotContain(PlainMail, screen);
                // Uids 3 and 2 are left, newest first, in the client's copy of the profile.
                Assert.Equal(new ulong[] { 3, 2 }, UserManager.GetUserProfile().mails.Select(m => m.uid));

                // 退回封面再登录：替身的档案里也只剩这两封
                Click(game, Hub + "/topRight/anim_topRight/anniu_shezhi");
                Click(game, Hub + "/center/clickview/ui_shezhi(Clone)/center/anim_center/anniu_tuichu");
                // Logging in again reloads the mails from the stub, which shows that the stub's
                // profile lost the deleted mail as well.
                LogIn(game);
                game.WaitFor(MailButton);
                Click(game, MailButton);
                screen = game.WaitFor(RewardMail + "/title label \"Compensation\"");
                Assert.DoesNotContain(PlainMail, screen);
            }
        }

        // 开箱界面开着时又来的奖励先缓存，箱子关了才显示 UIReward
        [Fact]
        public void ARewardWaitsForTheBox()
        {
            using (TestGame game = OpenMail())
            {
                // The chest mail is the one already open, so claiming it opens the chest screen.
                // The compensation is then claimed while that screen is still up.
                Click(game, Mail + "havemail/anniu_lingqu");
                game.WaitFor(Box + "/anim/shu label \"x60\"");
                Click(game, RewardMail);
                game.WaitFor(Mail + "havemail/anniu_lingqu");
                Click(game, Mail + "havemail/anniu_lingqu");
                // Gold is already 5260 (5000 + 200 + 60) even though the reward popup has not
                // appeared yet.
                game.WaitFor(Gold + "\"5260\"");
                // Another half second of frames shows that the popup is being held back, not
                // merely arriving late.
                game.Player.RunFrames(0.5);
                Assert.DoesNotContain("ui_jiangli_tanchu", game.Run("screen"));
                OpenTheBox(game, "x60");
                game.WaitFor(Reward + "2/icon0/text label \"x200\"");
            }
        }
    }
}
