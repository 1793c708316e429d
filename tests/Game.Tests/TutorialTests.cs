/*
 * Drives the new-player tutorial against a stub profile edited to guideVar 0. NewPlayer writes the
 * edited profile and logs the stub's messages into a shared list. It boots and logs in through the
 * gateway and cover screens, then runs the test body and always calls restore. Step waits for a
 * guide message in its localized form, then performs the requested input. One test plays the
 * guided battle to its end. The other skips it and follows the hub guide through a chest unlock,
 * opening the chest and a recruitment.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using obneto.game;
using obneto.game.ls;
using obneto.game.model;
using obneto.game.tcp.pro;
using Xunit;

namespace Game.Tests
{
    // 新手引导 (guideVar 0 的新玩家登录后进引导战斗, 按提示操作, 战斗到时或跳过, CSUpdateGuidevar 到服务器, 回大厅)
    public class TutorialTests
    {
        const string Guide = "ui_guide(Clone)/";

        [Fact]
        public void ANewPlayerDoesTheTutorial()
        {
            // Kept outside the lambda so the restore action can put the table's battle time back
            // even when a step fails.
            IScene scene = null;
            int battleTime = 0;
            NewPlayer((game, log) =>
            {
                // 引导战斗: 说话点一下, 移动和吃魂要拖动队长 (两次拖动方向稍不同, 同一方向只发一次)
                string tap = "click " + Guide + "swallowTouch";
                // Two drags with slightly different angles, because repeating the same direction
                // sends only one move.
                string[] drag = { "drag " + Guide + "swallowTouch 200 50", "drag " + Guide + "swallowTouch 200 60" };
                string[] dragRight = { "drag " + Guide + "swallowTouch 200 0", "drag " + Guide + "swallowTouch 200 10" };
                Step(game, "欢迎进入_新引导", tap);
                Step(game, "基础的事情_新引导", tap);
                Step(game, "摇杆移动_新引导", drag);
                Step(game, "如何召唤小兵_新引导", tap);
                Step(game, "准备召唤_新引导", dragRight);
                Step(game, "召唤了刺客_新引导", tap);
                Step(game, "更多刺客_新引导", tap);
                Step(game, "好多资源球_新引导", dragRight);
                scene = ProtoItemManager.getIItem<IScene>(LSData.GuideSceneId);
                battleTime = scene.battleTime;
                scene.battleTime = 3; // 引导后的战斗 (对机器人) 缩短
                Step(game, "军团完成_新引导", tap);

                // 战斗到时就是引导完成: 一次 CSUpdateGuidevar, 结算, 回大厅
                game.WaitFor("ui_zhandou/nodeScorePanel/nodeScorePanelNode/1/root/labelName", 20);
                Assert.DoesNotContain(Guide + "msg", game.Run("screen"));
                game.WaitFor("ui_zhandoujieshu2(Clone)/buttonJixu", 20);
                game.Run("wait 1");
                // After the end screen appears, one more second of frames lets CSUpdateGuidevar
                // arrive, and it must be logged exactly once.
                lock (log) Assert.Single(log, "<- CSUpdateGuidevar");
                Assert.Equal(1, UserManager.GetUserProfile().guideVar);
                game.Run("click ui_zhandoujieshu2(Clone)/buttonJixu");
                game.WaitFor("ui_zhandoujieshu_ninpaiming(Clone)/goFanhui");
                game.Run("click ui_zhandoujieshu_ninpaiming(Clone)/goFanhui");
                game.WaitFor("ui_zhujiemian(Clone)", 20);
            }, () => { if (scene != null) scene.battleTime = battleTime; });
        }

        [Fact]
        public void SkippingTheTutorialEndsIt()
        {
            // The profile edits come in pairs. They empty the kings list, so the missile captain
            // is not yet owned, and they swap item ids 3002 and 3001 between the first two box
            // slots.
            NewPlayer((game, log) =>
            {
                game.WaitFor(Guide + "msg/msgLabel", 20);
                game.Run("click ui_zhandou_tiaoguo(Clone)/buttonTiaoguo");
                game.WaitFor("ui_zhujiemian(Clone)", 20);
                Assert.Equal(1, UserManager.GetUserProfile().guideVar);
                lock (log) Assert.Contains("<- CSUpdateGuidevar", log);

                // 取名后的主界面引导: 指着第一个宝箱位, 点了打开宝箱弹窗, 说明之后指着它的解锁 ("开始解锁"), 点了就解锁
                const string MainGuide = "ui_main_guide(Clone)/";
                game.WaitFor("ui_tanchu_qiming(Clone)/anim/pannel/anniu_shiyong", 20);
                game.Run("type ui_tanchu_qiming(Clone)/anim/pannel/input Hero");
                game.Run("click ui_tanchu_qiming(Clone)/anim/pannel/anniu_shiyong");
                game.WaitFor(MainGuide + "cloneTransform/bx_wei0(Clone)");
                game.Run("click " + MainGuide + "buttonAssist");
                game.WaitFor(MainGuide + "msgPerD/txt label \"" + LSData.Local("宝箱介绍_主界面引导") + "\"");
                game.Run("click " + MainGuide + "swallowTouch");
                game.WaitFor(MainGuide + "msgPerD/txt label \"" + LSData.Local("解锁宝箱_主界面引导") + "\"");
                game.Run("click " + MainGuide + "buttonAssist");
                game.Run("wait 1");
                lock (log) Assert.Contains("<- CSUnLockBox", log);
                // The main-guide progress variable now stands at the first-unlock step.
                Assert.Equal(UIMainGuide.Var_FirstUnlockBox, UIMainGuide.Var_MainGuide);

                // 宝箱 (第一格的新手宝箱, 3 秒) 好了就指着它, 点了打开 (CSOpenBox); 卡牌之后第二个模块 (档案里还没有导弹队长):
                // 部队, 导弹队长, 他的招募 (CSBuy, 第 5 步), 招募画面
                foreach (string key in new[] { "打开宝箱_主界面引导", "获得导弹队长_主界面引导", "锁定导弹队长_主界面引导", "招募导弹队长_主界面引导" })
                {
                    string text = "/txt label \"" + LSData.Local(key) + "\"";
                    // Clicks through the chest's cards every 0.2 s, for up to 100 clicks, until
                    // the next guide text shows.
                    for (int i = 0; i < 100 && !game.Run("screen").Contains(text); i++)
                    {
                        game.Run("click ui_baoxiang_color(Clone)/bgbutton"); // 宝箱的卡牌: 一张张翻开, 再点关上
                        game.Run("wait 0.2");
                    }
                    // A 0-second limit makes WaitFor a single check that the text is now on
                    // screen.
                    game.WaitFor(text, 0);
                    game.Run("click " + MainGuide + "buttonAssist");
                }
                game.WaitFor("ui_bingzhong_hecheng_anim(Clone)");
                lock (log) Assert.Contains("<- CSOpenBox", log);
                lock (log) Assert.Contains("<- CSBuy", log);
                // The guide ends at the first-king-purchase step, once the recruitment animation
                // has appeared.
                Assert.Equal(UIMainGuide.Var_FirstBuyKing, UIMainGuide.Var_MainGuide);
            }, () => { }, "\"kings\": [ { \"uid\": 1, \"itemId\": 6001, \"level\": 1 } ]", "\"kings\": []",
                "\"itemId\": 3002, \"boxState\": 1 }, { \"uid\": 62, \"itemId\": 3001", "\"itemId\": 3001, \"boxState\": 1 }, { \"uid\": 62, \"itemId\": 3002");
        }

        // guideVar 0 的新玩家 (模板档案改成 guideVar 0, 再按 edits 一对对 (原文, 新文) 替换; README: 同一行 sed) 登录到引导战斗;
        // 替身记下它收到的消息
        static void NewPlayer(Action<TestGame, List<string>> tutorial, Action restore, params string[] edits)
        {
            string profile = Path.Combine(Path.GetTempPath(), "newplayer-" + Guid.NewGuid().ToString("N") + ".json");
            // If the template did not contain exactly "\"guideVar\": 11", Replace would change
            // nothing, and the player would not be new.
            string text = File.ReadAllText(TestGame.RepoFile("stubs/GameServer/data/profile.json")).Replace("\"guideVar\": 11", "\"guideVar\": 0");
            // Each edit is an (original, replacement) pair. An odd count throws on the last pair.
            for (int i = 0; i < edits.Length; i += 2) text = text.Replace(edits[i], edits[i + 1]);
            File.WriteAllText(profile, text);
            var log = new List<string>();
            GameServer.ServerOptions options = TestGame.Options();
            options.ProfileFile = profile;
            // No notices or mails, so no popups cover the guide.
            options.NoticesFile = options.MailsFile = null;
            // Callers read the log under the same lock, because the stub logs while the test
            // thread is reading.
            options.Log = line => { lock (log) log.Add(line); };
            try
            {
                using (var game = new TestGame(options))
                {
                    game.WaitFor("ui_gateway(Clone)/buttonSelect");
                    game.Run("click ui_gateway(Clone)/buttonSelect");
                    game.WaitFor("ui_cover(Clone)/buttonEnterGame");
                    var clock = Stopwatch.StartNew(); // 封面连上登录服之前点登录, CSLogin 发不出去
                    while (!TCP.isConnected && clock.Elapsed.TotalSeconds < 10) game.Player.RunFrames(0.05);
                    game.Run("click ui_cover(Clone)/buttonEnterGame");
                    tutorial(game, log);
                }
            }
            finally
            {
                // Runs even on failure, before the temp profile is deleted.
                restore();
                File.Delete(profile);
            }
        }

        // 引导消息 key 出现 (已翻译则是译文) 后做它要的操作
        static void Step(TestGame game, string key, params string[] commands)
        {
            // Keys go through LSData.Local, so the match still works when the message is
            // translated.
            game.WaitFor(Guide + "msg/msgLabel label \"" + LSData.Local(key) + "\"", 20);
            game.Run("wait 0.3"); // 消息出现 0.2 秒内的点击不算
            foreach (string command in commands) game.Run(command);
        }
    }
}
