/*
 * Boots the game as a Player and drives it through screen and click commands to cover the gateway
 * list, server choice, loading into the cover, and the cover notices. A module initializer sets
 * GAME_SERVER_HOST before any gateway table is read, so every listed gateway points at 127.0.0.1.
 * ChooseAServer uses a bare Player with a fresh temporary folder; SeeTheCoverNotices uses a
 * TestGame whose server serves a notices file. Both wait by running frames until some text shows
 * up in the screen dump.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using obneto.game;
using obneto.game.tcp.pro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // 像 player 一样启动游戏(README 的启动方式: GAME_SERVER_HOST=127.0.0.1，服务器替身在 TCP 6666、HTTP 8080)，用同样的命令操作
    public class StartTests
    {
        // 在任何测试读网关表之前设好：所有网关都指向本机
        [ModuleInitializer]
        internal static void PointGatewaysHere()
        {
            // A module initializer runs once, before any code in this test assembly, which covers
            // every test class and not just this one.
            Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1");
        }

        const string Gateway = "ui_gateway(Clone)";
        const string Cover = "ui_cover(Clone)";
        const string Notice = "ui_gonggao(Clone)/anim/ban";

        static Player Boot()
        {
            var player = new Player();
            // A fresh temporary folder per boot keeps saved state from one run out of the next.
            player.Boot(Path.Combine(Path.GetTempPath(), "start-test-" + Guid.NewGuid().ToString("N")));
            return player;
        }

        // 跑帧直到 screen 里出现 text，返回那时的 screen
        static string WaitFor(Player player, string text, double seconds = 10)
        {
            var clock = Stopwatch.StartNew();
            string screen;
            while (!(screen = player.Run("screen")).Contains(text) && clock.Elapsed.TotalSeconds < seconds) player.RunFrames(0.05);
            Assert.Contains(text, screen);
            return screen;
        }

        // 选服务器。网关界面列出每个网关，点一项选中它，点 buttonSelect 记下它并进入封面：加载界面、读表、封面的登录按钮
        [Fact]
        public void ChooseAServer()
        {
            var player = Boot();
            string screen = WaitFor(player, Gateway + "/title label \"服务器列表\"");
            string grid = Gateway + "/scrollview/scrollview/grid/";
            var entries = screen.Split('\n').Where(l => l.StartsWith(grid + "item(Clone)") && l.Contains("/label label")).ToList();
            Assert.Equal(GatewayUtil.GetGateways().Select(g => g.name + " - 127.0.0.1:" + g.port), entries.Select(l => l.Split('"')[1]));
            // Before any click, the entry marked "#8" shows as selected.
            Assert.Contains(grid + "item(Clone)#8/select", screen);

            Assert.Equal("", player.Run("click " + grid + "item(Clone)#2"));
            screen = player.Run("screen");
            Assert.Contains(grid + "item(Clone)#2/select", screen);
            // Selection moves: clicking "#2" marks it and clears the mark from "#8".
            Assert.DoesNotContain(grid + "item(Clone)#8/select", screen);

            player.Run("click " + Gateway + "/buttonSelect");
            // The chosen gateway's name is saved under PlayerPrefs key "iu_gateway".
            Assert.Equal("内网开发机甲", PlayerPrefs.GetString("iu_gateway"));
            WaitFor(player, "uiroot_loading(Clone)/labelProcess");
            screen = WaitFor(player, Cover + "/buttonEnterGame");
            // Ladder data is loaded from the tables by the time the cover shows.
            Assert.True(ProtoItemManager.LaddersCount() > 0);
            Assert.DoesNotContain(Cover + "/buttonGoogle", screen);
            Assert.Contains(Cover + "/logo_en", screen);
            Assert.DoesNotContain(Gateway, screen);
        }

        // 封面公告。服务器替身 HTTP 端发的公告(README 启动时给它的公告文件)用 UINotice 显示，点确定关掉
        [Fact]
        public void SeeTheCoverNotices()
        {
            using (var game = new TestGame(new GameServer.ServerOptions { NoticesFile = TestGame.RepoFile("stubs/GameServer/data/notices.json") }))
            {
                game.WaitFor(Gateway + "/buttonSelect");
                game.Run("click " + Gateway + "/buttonSelect");
                string screen = game.WaitFor(Notice + "/wenben/content label \"Welcome to the test server.\"");
                Assert.Contains(Notice + "/wenben/name label \"Notice\"", screen);
                // Showing the notices stores a "coverNTime" entry in PlayerPrefs.
                Assert.True(PlayerPrefs.HasKey("coverNTime"));

                game.Run("click " + Notice + "/an_ok");
                // Runs 0.2 s of frames so the notice can finish closing before the screen is read.
                game.Player.RunFrames(0.2);
                screen = game.Run("screen");
                Assert.DoesNotContain("ui_gonggao", screen);
                Assert.Contains(Cover + "/buttonEnterGame", screen);
            }
        }
    }
}
