/*
 * Exercises the game's network layer against a GameServer.Server started in the same process on
 * loopback. The Connected fixture is built once for the whole class: it starts the server, points
 * the gateway at it and connects the account server before any test runs, then disconnects before
 * stopping the server. Tests send through the static TCP connection, GTCPMessage or a raw
 * TcpConnectClient, and wait with Until. Until runs PlayerLoop frames, so reply callbacks, push
 * listeners and timeouts fire while it waits. The last test uses reflection to check that every
 * concrete message class agrees with the SCMessageGen id table.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using msgmodel;
using obneto.game;
using obneto.game.tcp.pro;
using ProtoBuf;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // 游戏的网络层(TCP、TcpConnectClient、GTCPMessage、DSCListener)经回环连到同进程里的服务器替身；帧由 PlayerLoop 驱动
    public class NetworkTests : IClassFixture<NetworkTests.Connected>
    {
        /// <summary>
        /// xUnit creates one instance for all tests in NetworkTests and disposes it afterwards, so
        /// every test shares this server and the single static TCP connection.
        /// </summary>
        public class Connected : IDisposable
        {
            public readonly GameServer.Server server = new GameServer.Server();

            public Connected()
            {
                server.Start(0, 0, new GameServer.ServerOptions());
                // Must follow Start, because the port and HTTP port given to the gateway are read
                // back from the running server.
                GatewayUtil.SetGateway(new Gateway { name = "loopback", ip = "127.0.0.1", port = server.Port, gmURL = "http://127.0.0.1:" + server.HttpPort });
                if (TCP.isConnected) TCP.Destroy(); // 前面的测试留下的连接(它的服务器已停)
                TCP.ConnectAccountServer(false);
                Assert.True(Until(() => TCP.isConnected, 20)); // 前面的测试留下的一次重连(连已停的服务器)要先失败

            }

            public void Dispose()
            {
                if (TCP.isConnected) TCP.Destroy(); // 停服务器之前断开(同 TestGame)
                server.Stop();
            }
        }

        readonly Connected _connected;

        public NetworkTests(Connected connected)
        {
            _connected = connected;
        }

        /// <summary>
        /// Polls done, running one PlayerLoop frame and sleeping 5 ms per pass, until it holds or
        /// the wall-clock limit passes; with the default 5 s that is at most about 1000 passes. It
        /// returns a final check, so a condition that turns true on the last frame still counts.
        /// </summary>
        static bool Until(Func<bool> done, double seconds = 5)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < seconds)
            {
                PlayerLoop.RunFrame();
                System.Threading.Thread.Sleep(5);
            }
            return done();
        }

        // 接收缓冲满着时断开: 接收线程不再等缓冲, 断开做完
        [Fact]
        public void DisconnectEndsWhileTheReceiveBufferIsFull()
        {
            // A bare TcpListener on a free port, not the game server, so the peer sends raw bytes
            // and the client's buffer is never drained.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var client = new TcpConnectClient();
            bool connected = false, disconnected = false;
            // The second callback is left empty; only the first one is observed.
            client.Connect("127.0.0.1", ((System.Net.IPEndPoint)listener.LocalEndpoint).Port, () => connected = true, () => { });
            using (var peer = listener.AcceptTcpClient())
            {
                Assert.True(Until(() => connected));
                peer.GetStream().Write(new byte[70000], 0, 70000); // 多于 64 KiB 的接收缓冲, 没人读(它的 Update 没人调)
                // Gives the 70000 bytes time to reach the client and fill its buffer before the
                // disconnect starts.
                System.Threading.Thread.Sleep(300);
                client.Disconnect(() => disconnected = true);
                // If the receive thread stayed blocked on the full buffer, the disconnect callback
                // would never run and this assert would fail after 3 s.
                Assert.True(Until(() => disconnected, 3));
            }
            listener.Stop();
        }

        [Fact]
        public void ReplyReachesTheCallback()
        {
            GTCPMessage reply = null;
            // The empty SCLogin gives the expected reply type; the reply later arrives in the
            // callback, and GetSCProtoB yields the decoded body.
            GTCPMessage.CreatMsg(new CSLogin { version = "1.2.0.0" }, new SCLogin(), false, msg => reply = msg).SendMessage();

            Assert.True(Until(() => reply != null));
            Assert.Equal(ResponseCode.success, ((SCLogin)reply.GetSCProtoB()).code);
        }

        [Fact]
        public void PushReachesItsListener()
        {
            DSCListener listener;
            // The listener is registered per push type in SCMessageGen; it must be cast to its
            // generic form before a typed callback can be attached.
            Assert.True(SCMessageGen.TryGetDSCListener(typeof(DSCReqFight), out listener));
            DSCReqFight push = null;
            ((DSCListener<DSCReqFight>)listener).SetCallback(p => push = p, 1);

            // Sent without waiting for a reply: the server's answer comes back as a DSCReqFight
            // push, so it reaches the listener rather than a reply callback.
            TCP.SendIProtoObject(new CSReqFight { fight_type = CSReqFight.Type.SingleMode });

            Assert.True(Until(() => push != null));
            Assert.Equal(NetworkType.Local, push.networkType);
        }

        [Fact]
        public void RequestWithoutReplyTimesOut()
        {
            bool answered = false, timedOut = false;
            // The test expects no SCEnterGame to come back for this request, so only the 0.3 s
            // timeout should fire; Until allows 3 s.
            var msg = new GTCPMessage(new CSUpdateGuidevar { guideVar = 1 }, new SCEnterGame()) { timeout = 0.3f, isShowWaiting = false };
            msg.SetSCCallback(m => answered = true);
            msg.SetTimeoutCallback(() => timedOut = true);
            msg.SendMessage();

            Assert.True(Until(() => timedOut, 3));
            Assert.False(answered);
        }

        // 账号服的连接已断开时，连上游戏服后也接着进入游戏
        [Fact]
        public void GameServerConnectGoesOnToEnterTheGame()
        {
            // Drops the shared account-server connection first, which is the situation this test
            // covers.
            TCP.Destroy();
            GatewayUtil.SetGameway("127.0.0.1", _connected.server.Port);
            bool entered = false;
            TCP.ConnectGameServer(false, () => entered = true);

            // Both flags must hold: the enter callback alone would pass even if the connection
            // then dropped. The connection left open here is closed by the fixture's Dispose.
            Assert.True(Until(() => entered && TCP.isConnected));
        }

        // 每个消息类的 p_msgId 与 SCMessageGen 表里登记的一致(种类相同、条数相同)，DSC 监听器的 id 也一致
        [Fact]
        public void MessageIdsMatchSCMessageGen()
        {
            // Activator.CreateInstance needs a public parameterless constructor, so any message
            // class without one makes this line throw.
            var classes = typeof(IProtoObject).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(IProtoObject).IsAssignableFrom(t))
                .Select(t => (IProtoObject)Activator.CreateInstance(t)).ToList();
            foreach (IProtoObject message in classes)
            {
                ProtoType kind;
                // p_typeName is passed as the failure message, naming the class whose id is
                // missing from the table.
                Assert.True(SCMessageGen.TryGetProtoType(message.p_msgId, out kind), message.p_typeName);
                Assert.Equal(message.p_protoType, kind);
                DSCListener listener;
                // Only DSC messages that have a registered listener are checked; DSC types without
                // one are skipped.
                if (kind == ProtoType.DSC && SCMessageGen.TryGetDSCListener(message.GetType(), out listener))
                {
                    Assert.Equal(message.p_msgId, listener.p_msgId);
                }
            }
            // Reads the private static _protoTypes table through reflection. Every class was
            // already found in it, so equal counts also mean the table has no extra entries,
            // provided each class maps to its own entry.
            var table = (IDictionary)typeof(SCMessageGen).GetField("_protoTypes", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Equal(table.Count, classes.Count);
        }
    }
}
