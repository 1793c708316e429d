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
        readonly System.Collections.Generic.List<Gateway> _gateways = new System.Collections.Generic.List<Gateway>(); // their ports before

        // options 的文件名相对仓库根目录；run 是运行目录(存档)，同一个 run 再启动就是老用户
        public TestGame(GameServer.ServerOptions options = null, string run = null)
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1");
            Server.Start(0, 0, options ?? Options());
            foreach (Gateway gateway in GatewayUtil.GetGateways())
            {
                _gateways.Add(new Gateway { port = gateway.port, gmURL = gateway.gmURL });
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
                ParametersFile = RepoFile("stubs/GameServer/data/parameters.json"),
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

        // 进程里的游戏回到新启动的样子：清掉登录的数据，连接回到登录服，网关回到原来的端口
        public void Dispose()
        {
            Manager.ClearData();
            obneto.game.tcp.pro.TCP.ConnectAccountServer(false);
            Server.Stop();
            for (int i = 0; i < _gateways.Count; i++)
            {
                GatewayUtil.GetGateways()[i].port = _gateways[i].port;
                GatewayUtil.GetGateways()[i].gmURL = _gateways[i].gmURL;
            }
        }
    }
}
