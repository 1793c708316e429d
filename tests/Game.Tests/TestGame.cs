using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using obneto.game;
using Xunit;

namespace Game.Tests
{
    // 测试里的一局游戏：进程内的服务器替身(空闲端口)，网关都指向它，游戏像 player 一样启动，用 player 的命令操作
    public sealed class TestGame : IDisposable
    {
        public readonly GameServer.Server Server = new GameServer.Server();
        public readonly Player Player = new Player();
        readonly (Gateway gateway, int port, string gmURL)[] _gateways; // 网关原来的端口与地址，测完改回(别的测试用原来的)

        // options 的文件名相对仓库根目录；run 是运行目录(存档)，同一个 run 再启动就是老用户
        public TestGame(GameServer.ServerOptions options = null, string run = null)
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1");
            Server.Start(0, 0, options ?? Options());
            _gateways = GatewayUtil.GetGateways().Select(g => (g, g.port, g.gmURL)).ToArray();
            foreach (Gateway gateway in GatewayUtil.GetGateways())
            {
                gateway.port = Server.Port;
                gateway.gmURL = new UriBuilder(gateway.gmURL) { Port = Server.HttpPort }.Uri.AbsoluteUri;
            }
            Player.Boot(run ?? NewRun());
        }

        // README 的服务器替身文件
        public static GameServer.ServerOptions Options()
        {
            return new GameServer.ServerOptions
            {
                ProfileFile = RepoFile("stubs/GameServer/data/profile.json"),
                NoticesFile = RepoFile("stubs/GameServer/data/notices.json"),
                MailsFile = RepoFile("stubs/GameServer/data/mails.json"),
            };
        }

        public static string RepoFile(string path)
        {
            return Path.GetFullPath(Path.Combine(Player.DataFolder(), "..", "..", path));
        }

        public static string NewRun()
        {
            return Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        }

        public string Run(string command)
        {
            return Player.Run(command);
        }

        // 跑帧直到 screen 里出现 text，返回那时的 screen
        public string WaitFor(string text, double seconds = 10)
        {
            var clock = Stopwatch.StartNew();
            string screen;
            while (!(screen = Player.Run("screen")).Contains(text) && clock.Elapsed.TotalSeconds < seconds) Player.RunFrames(0.05);
            Assert.Contains(text, screen);
            return screen;
        }

        public void Dispose()
        {
            Server.Stop();
            foreach (var g in _gateways)
            {
                g.gateway.port = g.port;
                g.gateway.gmURL = g.gmURL;
            }
        }
    }
}
