/*
 * A disposable test session. It starts an in-process server stub, redirects every gateway to its
 * ports, and boots a Player in a run folder. Helpers poll the Player's "screen" dump while running
 * frames, and fail once a wall-clock limit runs out. Dispose must come before the next TestGame,
 * because the game's TCP, UI and scene state are process-wide statics.
 */
using System;
using System.Diagnostics;
using System.IO;
using obneto.game;
using obneto.game.tcp.pro;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // 测试里的一局游戏：进程内的服务器替身(空闲端口)，网关都指向它，游戏像 player 一样启动，用 player 的命令操作
    public sealed class TestGame : IDisposable
    {
        public readonly GameServer.Server Server = new GameServer.Server();
        public readonly Player Player = new Player();

        // options 的文件名相对仓库根目录；run 是运行目录(存档)，同一个 run 再启动就是老用户
        public TestGame(GameServer.ServerOptions options = null, string run = null)
        {
            // Port arguments of 0 are passed. PointGatewaysAt then reads Port and HttpPort, so it
            // must run after Start and before the Player boots and reads the gateways.
            Server.Start(0, 0, options ?? Options());
            PointGatewaysAt(Server);
            Player.Boot(run ?? NewRun());
        }

        // 所有网关指向这台服务器(GAME_SERVER_HOST 换主机，端口换成它的空闲端口)
        public static void PointGatewaysAt(GameServer.Server server)
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_HOST", "127.0.0.1");
            foreach (Gateway gateway in GatewayUtil.GetGateways())
            {
                gateway.port = server.Port;
                // UriBuilder keeps the scheme, host and path of gmURL and replaces only its port
                // with the stub's HTTP port.
                gateway.gmURL = new UriBuilder(gateway.gmURL) { Port = server.HttpPort }.Uri.AbsoluteUri;
            }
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
            // The repository root is two folders above the Player's data folder.
            return Path.GetFullPath(Path.Combine(Player.DataFolder(), "..", "..", path));
        }

        public static string NewRun()
        {
            // A fresh folder each time, so every game without a run starts as a new user.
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
            // After a timeout the assertion fails and shows the last screen dump.
            Assert.Contains(text, screen);
            return screen;
        }

        // 封面先连上登录服：连上之前点登录，CSLogin 发不出去(TCP.SendMessage)
        public void WaitConnected()
        {
            // Returns quietly after 10 s even if still unconnected. The click that follows then
            // fails to log in.
            var clock = Stopwatch.StartNew();
            while (!TCP.isConnected && clock.Elapsed.TotalSeconds < 10) Player.RunFrames(0.05);
        }

        // 进程里的游戏回到新启动的样子：清掉登录的数据(同退出游戏)，断开连接，场景里的界面和音效池都去掉
        public void Dispose()
        {
            Manager.ClearData();
            UIMainGuide.IsGuiding = false; // 进行中的主界面引导(会藏起后来的公告)
            if (TCP.isConnected) TCP.Destroy(); // 停服务器之前断开：停了再断，客户端可能正在断开，下一局的连接就被拒了
            Server.Stop();
            // The audio pool is destroyed and an "empty" scene loaded. The zero-length frame run
            // lets both take effect before the next test boots.
            UnityEngine.Object.Destroy(Pools.audioPool.gameObject);
            SceneManager.LoadScene("empty");
            Player.RunFrames(0);
        }
    }
}
