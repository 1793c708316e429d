using System;
using System.Diagnostics;
using System.IO;
using obneto.game;
using Xunit;

namespace Game.Tests
{
    // 测试里的一局游戏：进程内的服务器替身(空闲端口)，网关都指向它，游戏像 player 一样启动，用 player 的命令操作
    public sealed class TestGame : IDisposable
    {
        public readonly GameServer.Server Server = new GameServer.Server();
        public readonly Player Player = new Player();
        readonly System.Collections.Generic.List<Tuple<Gateway, int, string>> _gateways = new System.Collections.Generic.List<Tuple<Gateway, int, string>>();

        // options 的文件名相对仓库根目录；run 是运行目录(存档)，同一个 run 再启动就是老用户
        public TestGame(GameServer.ServerOptions options = null, string run = null)
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1");
            Server.Start(0, 0, options ?? Options());
            foreach (Gateway gateway in GatewayUtil.GetGateways())
            {
                _gateways.Add(Tuple.Create(gateway, gateway.port, gateway.gmURL));
                gateway.port = Server.Port;
                gateway.gmURL = new UriBuilder(gateway.gmURL) { Port = Server.HttpPort }.Uri.AbsoluteUri;
            }
            Manager.ClearData(); // 同一进程里前一局留下的玩家数据，像退回封面时那样清掉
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
                ParametersFile = RepoFile("stubs/GameServer/data/parameters.json"),
                DataFolder = Player.DataFolder(),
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
            if (obneto.game.tcp.pro.TCP.isConnected) obneto.game.tcp.pro.TCP.Destroy(); // 先断开，免得客户端去重连已停的替身
            Server.Stop();
            Manager.ClearData(); // 玩家数据也不留给后面的测试
            foreach (var g in _gateways) // 网关表是静态的：还原，别的测试照 README 的端口用它
            {
                g.Item1.port = g.Item2;
                g.Item1.gmURL = g.Item3;
            }
        }
    }
}
