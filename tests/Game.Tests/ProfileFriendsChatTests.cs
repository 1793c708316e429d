/*
 * Drives the real game UI through a TestGame, which boots a Player against an in-process
 * GameServer.Server. Tests click and type by node path, then read the text "screen" dump to cover
 * profile, editing, other players, friends and chat. Start attaches a log hook that records each
 * request name the server receives, so Received can count requests such as CSEditInfo. Other
 * players are Guest objects that open their own TCP sockets and speak the wire format by hand,
 * letting tests act as a second user and read the server's stored data. Tests also read
 * UserManager's profile and change GlobalDefinition.ClientParmeter directly.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using msgmodel;
using obneto.game;
using ProtoBuf;
using ProtoBuf.Meta;
using Xunit;

namespace Game.Tests
{
    // 自己的资料、编辑资料、别的玩家、好友、聊天。游戏像 player 一样启动(同进程的服务器替身)，
    // 另外的游客按协议直接连服务器替身(Guest)
    public class ProfileFriendsChatTests
    {
        /// <summary>
        /// Path prefixes of UI nodes as they appear in the screen dump; the pages below are built
        /// by appending node names to them.
        /// </summary>
        const string Hub = "ui_zhujiemian(Clone)";
        const string TopLeft = Hub + "/topLeft/anim_topLeft/info/";
        const string Info = Hub + "/center/clickview/ui_gerenxinxi(Clone)/center/anim_center/";
        const string Edit = "ui_tanchu_bianjixinxi(Clone)/anim/ban/";
        const string Social = Hub + "/center/grids/item(Clone)/ui_shejiao(Clone)/center/anim_center/";
        const string Search = Social + "chazhao/saoyisao/xinxiban/search/item/";
        const string Player = "ui_haoyouxinxi(Clone)/center/anim_center/xinxi/";
        const string Talk = "ui_liaotian(Clone)/center/anim_center/";
        const string Header = "ui_tanchu_xiugaitouxiang(Clone)/anim/ban/touxiang/";
        const string Countries = "ui_tanchu_xuanguojia(Clone)/anim/grid/";
        /// <summary>
        /// Begins with "/" and ends at "label ", so Message + "\"text\"" matches a prompt line
        /// under any root, and Message alone matches any prompt on screen.
        /// </summary>
        const string Message = "/jiangli/txt/text label ";

        /// <summary>
        /// xUnit makes a new instance for each test, so each test counts only its own requests. The
        /// queue is concurrent because the server's log hook adds entries while the test reads
        /// them.
        /// </summary>
        readonly ConcurrentQueue<string> _received = new ConcurrentQueue<string>();

        TestGame Start()
        {
            GameServer.ServerOptions options = TestGame.Options();
            // A line such as "<- CSEditInfo" is stored as "CSEditInfo"; all other log lines are
            // ignored.
            options.Log = line => { if (line.StartsWith("<- ")) _received.Enqueue(line.Substring(3)); };
            return new TestGame(options);
        }

        /// <summary>
        /// Counts exact matches only, so "CSChangeName" does not also count requests whose names
        /// merely contain it.
        /// </summary>
        int Received(string request)
        {
            return _received.Count(r => r == request);
        }

        static void Click(TestGame game, string path)
        {
            // Run returns an empty string when the command succeeds, so any error text fails the
            // test right away.
            Assert.Equal("", game.Run("click " + path));
        }

        // 网关 -> 封面 -> 游客登录 -> 起名 -> 主界面
        static void LogIn(TestGame game, string name)
        {
            const string naming = "ui_tanchu_qiming(Clone)/anim/pannel/";
            game.WaitFor("ui_gateway(Clone)/buttonSelect");
            Click(game, "ui_gateway(Clone)/buttonSelect");
            game.WaitFor("ui_gonggao(Clone)/anim/ban/an_ok");
            Click(game, "ui_gonggao(Clone)/anim/ban/an_ok");
            game.WaitFor("ui_cover(Clone)/buttonEnterGame");
            // The cover's enter button is only clicked once the connection is up.
            game.WaitConnected();
            Click(game, "ui_cover(Clone)/buttonEnterGame");
            game.WaitFor(naming + "anniu_shiyong");
            Assert.Equal("", game.Run("type " + naming + "input " + name));
            Click(game, naming + "anniu_shiyong");
            // Seeing the chosen name in the top-left panel confirms that naming finished and the
            // main screen is showing.
            game.WaitFor(TopLeft + "mingzi label \"" + name + "\"");
        }

        /// <summary>
        /// Runs 0.05 s of game frames per pass for up to 10 s of wall time, then asserts instead of
        /// returning a result.
        /// </summary>
        static void Until(TestGame game, Func<bool> done)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!done() && clock.Elapsed.TotalSeconds < 10) game.Player.RunFrames(0.05);
            Assert.True(done());
        }

        // 提示(UIReward)只显示一帧(替身的动画长 0)：一帧一帧地看
        static void WaitForMessage(TestGame game, string text)
        {
            // Steps one frame at a time: a 0.05 s RunFrames batch could show and hide the prompt
            // between two screen reads.
            var clock = System.Diagnostics.Stopwatch.StartNew();
            while (!game.Run("screen").Contains(Message + "\"" + text + "\"") && clock.Elapsed.TotalSeconds < 10) game.Player.Frame();
            Assert.Contains(Message + "\"" + text + "\"", game.Run("screen"));
        }

        static ulong Me()
        {
            // The guid of the player logged in through the game UI, used when a Guest looks that
            // player up.
            return UserManager.GetUserProfile().player_guid;
        }

        // 左上角头像打开自己的资料：名字、段位、战绩、成就三页；改签名发 CSEditInfo，回复后资料里是新签名
        [Fact]
        public void OwnProfile()
        {
            using (var game = Start())
            {
                LogIn(game, "Alice");
                Click(game, TopLeft + "icon");
                string screen = game.WaitFor(Info + "xinxi/name label \"Alice\"");
                // A freshly named player is expected to show the ladder name "Plastic".
                Assert.Contains(Info + "xinxi/duanwei/ziyou/duanwei/ui_main_userladderxing/duanwei_2/laddername label \"Plastic\"", screen);
                // Only the active tab's page is on screen, so the record page is absent until its
                // tab is clicked.
                Assert.DoesNotContain(Info + "zhanji", screen);

                Click(game, Info + "toptag/anniu_zhanji/butn");
                screen = game.Run("screen");
                Assert.Contains(Info + "zhanji/duizhantext/duizhannum label \"0(Win rate:0%)\"", screen);
                Assert.Contains(Info + "zhanji/zuiaibingtext/zuiaibingzhong label \"Knight\"", screen);
                Assert.DoesNotContain(Info + "xinxi", screen);
                Assert.DoesNotContain(Info + "chengjiu", screen);
                Click(game, Info + "toptag/anniu_chengjiu/butn");
                screen = game.Run("screen");
                Assert.Contains(Info + "chengjiu/scrollview", screen);
                Assert.DoesNotContain(Info + "zhanji", screen);

                Click(game, Info + "toptag/anniu_xinxi/butn");
                // Typing into the description field is enough to send CSEditInfo; no confirm click
                // follows.
                Assert.Equal("", game.Run("type " + Info + "xinxi/jieshao Hello there"));
                // Waits for the reply to update the local profile before counting requests.
                Until(game, () => UserManager.GetUserProfile().description == "Hello there");
                Assert.Equal(1, Received("CSEditInfo"));
                using (var bob = new Guest(game, "Bob"))
                {
                    // Bob reads Alice's profile over a separate connection, which shows that the
                    // server stored the new description, not just the client.
                    Assert.Equal("Hello there", bob.Ask<SCSearchUser>(new CSSearchUser { searchguid = Me() }).seatchuser.description);
                }
            }
        }

        // an_bianji 打开编辑：性别、头像(UIEditHeader)、国家(UICountrySelect)、名字；an_queren 发 CSChangeName、CSEditInfo 各一次，资料显示新值
        [Fact]
        public void EditProfile()
        {
            using (var game = Start())
            {
                LogIn(game, "Alice");
                Click(game, TopLeft + "icon");
                game.WaitFor(Info + "xinxi/an_bianji");
                Click(game, Info + "xinxi/an_bianji");
                game.WaitFor(Edit + "an_queren");
                Click(game, Edit + "xingbie_nv/bt");
                Click(game, Edit + "anniu_xiugai");
                game.WaitFor(Header + "touxiang_3 sprite touxiang_3");
                Click(game, Header + "touxiang_3");
                // The edit panel's avatar changes to the chosen one before the country is picked.
                game.WaitFor(Edit + "touxiang sprite touxiang_3");
                Click(game, Edit + "dingwei/anniu_genghuan");
                game.WaitFor(Countries + "prefab(Clone)#5/listener");
                Click(game, Countries + "prefab(Clone)#5/listener");
                // Waiting for flag_5 confirms the country choice came back into the edit panel
                // before the name is typed.
                game.WaitFor(Edit + "dingwei/icon sprite flag_5");
                Assert.Equal("", game.Run("type " + Edit + "name Alicia"));
                Click(game, Edit + "an_queren");

                string screen = game.WaitFor(Info + "xinxi/name label \"Alicia\"");
                Assert.Contains(Info + "xinxi/touxiang sprite touxiang_3", screen);
                Assert.Contains(Info + "xinxi/touxiang/xingbie sprite ui_nv", screen);
                Assert.DoesNotContain("ui_tanchu_bianjixinxi", screen);
                // The flag on the profile page updates later than the name, so it is polled rather
                // than read from the same screen.
                Until(game, () => game.Run("screen").Contains(Info + "xinxi/dingwei/icon sprite flag_5"));
                Click(game, Hub + "/topLeft/anim_topLeft/back/an_fanhui");
                game.WaitFor(TopLeft + "mingzi label \"Alicia\"");
                Assert.Equal(2, Received("CSChangeName")); // 起名一次，改名一次
                Assert.Equal(1, Received("CSEditInfo"));
                using (var bob = new Guest(game, "Bob"))
                {
                    User alice = bob.Ask<SCSearchUser>(new CSSearchUser { searchguid = Me() }).seatchuser;
                    // The fields Bob reads back from the server match each choice made in the edit
                    // panel.
                    Assert.Equal(new object[] { "Alicia", 1, "touxiang_3", 5 }, new object[] { alice.name, alice.sex, alice.header, alice.country });
                }
            }
        }

        // 名字为空或含屏蔽字(文本表“屏蔽字库”)：提示，不发请求，编辑界面还在
        [Fact]
        public void EmptyOrBlockedNameIsRefused()
        {
            using (var game = Start())
            {
                LogIn(game, "Alice");
                Click(game, TopLeft + "icon");
                game.WaitFor(Info + "xinxi/an_bianji");
                Click(game, Info + "xinxi/an_bianji");
                game.WaitFor(Edit + "an_queren");
                // Types a blank name; the confirm click must be refused on the client side.
                Assert.Equal("", game.Run("type " + Edit + "name  "));
                Click(game, Edit + "an_queren");
                Assert.Contains(Message + "\"Please enter a name\"", game.Run("screen"));
                // This name is expected to hit the blocked-word list.
                Assert.Equal("", game.Run("type " + Edit + "name GM Bob"));
                Click(game, Edit + "an_queren");
                Assert.Contains(Message + "\"The text contains blocked words\"", game.Run("screen"));
                // Lets 0.2 s of frames pass to show that the edit dialog is not closed after a
                // refusal.
                game.Player.RunFrames(0.2);
                Assert.Contains(Edit + "an_queren", game.Run("screen"));
                // The single CSChangeName comes from naming during LogIn; neither refused attempt
                // reached the server.
                Assert.Equal(1, Received("CSChangeName"));
                Assert.Equal("Alice", UserManager.GetUserProfile().name);
            }
        }

        // 点别的玩家(好友页搜到的)经 ButtonMsgSub 发 CSSearchUser 打开 UIPlayerInfo；点赞、关注、取消关注，数字和按钮随回复变
        [Fact]
        public void AnotherPlayer()
        {
            using (var game = Start())
            {
                LogIn(game, "Alice");
                using (var bob = new Guest(game, "Bob"))
                {
                    // Bob must already be connected and named, or the name search would not find
                    // him.
                    SearchByName(game, "Bob");
                    // Trimming the trailing slash turns the prefix into the path of the result
                    // item itself, so the click opens Bob's profile.
                    Click(game, Search.TrimEnd('/'));
                    string screen = game.WaitFor(Player + "name label \"Bob\"");
                    Assert.Contains(Player + "zanshu label \"0\"", screen);
                    Assert.Contains(Player + "fensi/shu label \"0\"", screen);

                    Click(game, Player + "anniu_zan");
                    game.WaitFor(Player + "zanshu label \"1\"");
                    Click(game, Player + "anniu_guanzhu");
                    screen = game.WaitFor(Player + "fensi/shu label \"1\"");
                    Assert.Contains(Player + "anniu_yiguanzhu", screen);
                    // Following swaps the follow button for the followed button, and unfollowing
                    // swaps them back.
                    Assert.DoesNotContain(Player + "anniu_guanzhu", screen);
                    Click(game, Player + "anniu_yiguanzhu");
                    screen = game.WaitFor(Player + "fensi/shu label \"0\"");
                    Assert.Contains(Player + "anniu_guanzhu", screen);
                    Assert.DoesNotContain(Player + "anniu_yiguanzhu", screen);

                    Assert.Equal(new[] { 1, 1, 1 }, new[] { Received("CSLike"), Received("CSFollow"), Received("CSFollowCancel") });
                    User seen = bob.Ask<SCSearchUser>(new CSSearchUser { searchguid = bob.player }).seatchuser;
                    // One like remains; the fan count is back to 0 after the follow and unfollow.
                    Assert.Equal(new[] { 1, 0 }, new[] { seen.likesNum, seen.fansNum });
                    // Pushes are only gathered while Bob reads his socket, so the Ask above is
                    // what collects the two DSCPItemArray pushes that arrived before SCSearchUser.
                    Assert.Equal(2, bob.pushes.OfType<DSCPItemArray>().Count());
                }
            }
        }

        // 一天只能赞同一个人一次：再赞回 today_has_like，提示，数字不变
        [Fact]
        public void LikeOnceADay()
        {
            using (var game = Start())
            {
                LogIn(game, "Alice");
                using (var bob = new Guest(game, "Bob"))
                {
                    SearchByName(game, "Bob");
                    Click(game, Search + "anniu_zan");
                    // The like count shown on the search result rises to 1 after the first like.
                    game.WaitFor(Search + "anniu_zan/txt label \"1\"");
                    Click(game, Search + "anniu_zan");
                    WaitForMessage(game, "You have liked this player today");
                    // After the refused second like, the count still reads 1.
                    Assert.Contains(Search + "anniu_zan/txt label \"1\"", game.Run("screen"));
                }
            }
        }

        // 好友页：按名字搜到另一位游客，关注即加入关注列表；对方关注回来出现在粉丝列表；推荐列出玩家；取消关注从列表去掉；
        // 邀请经分享(原生层)，不提示“未开放”；好友下线时推 DSCFriendOnline
        [Fact]
        public void Friends()
        {
            using (var game = Start())
            {
                LogIn(game, "Alice");
                // Not in a using block, because the test disposes Bob itself later to make him go
                // offline.
                var bob = new Guest(game, "Bob");
                SearchByName(game, "Bob");
                Click(game, Search + "anniu_guanzhu");
                game.WaitFor(Search + "anniu_quxiaoguanzhu");
                Click(game, Social + "lefttag/icon_guowang/butn");
                game.WaitFor(Social + "shejiao/scrollview_guanzhu/scrollview/grid/item(Clone)/name0 label \"Bob\"");

                // Bob follows Alice back from his own connection, which should change Alice's
                // entry for him to FollowFans.
                Assert.Equal(ResponseCode.success, bob.Ask<SCFollow>(new CSFollow { follow_guid = Me() }).code);
                Until(game, () => UserManager.GetUserProfile().GetPFriendsItem(bob.player).stats == Friend.FriendStat.FollowFans);
                Click(game, Social + "shejiao/toptag/anniu_fensi/butn");
                game.WaitFor(Social + "shejiao/scrollview_fensi/scrollview/grid/item(Clone)/name0 label \"Bob\"");

                Click(game, Social + "lefttag/icon_pifu/butn");
                Click(game, Social + "chazhao/toptag/anniu_tuijian/butn");
                string pushed = Social + "chazhao/tuijian/xinxiban/grid/item0/";
                game.WaitFor(pushed + "name label \"Bob\"");
                Click(game, pushed + "anniu/anniu_yiguanzhu");
                // Unfollowing from the recommended list flips its button back to follow.
                game.WaitFor(pushed + "anniu/anniu_guanzhu");
                Click(game, Social + "lefttag/icon_guowang/butn");
                Until(game, () => !game.Run("screen").Contains("scrollview_guanzhu/scrollview/grid/item(Clone)/name0"));
                // After the unfollow Alice follows nobody, while Bob still follows her.
                Assert.Equal(new[] { 0, 1 }, new[] { UserManager.GetUserProfile().followsNum, UserManager.GetUserProfile().fansNum });

                Click(game, Social + "lefttag/icon_pifu/butn");
                Click(game, Social + "chazhao/saoyisao/anniu/anniu_lan");
                // One share button shows the not-available prompt, which must be gone before the
                // other button is tried.
                Assert.Contains(Message + "\"Not available yet\"", game.Run("screen"));
                Until(game, () => !game.Run("screen").Contains(Message)); // 提示框放完它的动画才关
                Click(game, Social + "chazhao/saoyisao/anniu/anniu_lv");
                // The other button hands off to sharing and raises no prompt.
                Assert.DoesNotContain(Message, game.Run("screen"));

                Assert.Equal(OnlineStat.online, UserManager.GetUserProfile().GetPFriendsItem(bob.player).onlineState);
                // Closing Bob's socket is what the server reacts to; Until then waits for Alice's
                // entry for him to read offline.
                bob.Dispose();
                Until(game, () => UserManager.GetUserProfile().GetPFriendsItem(bob.player).onlineState == OnlineStat.offline);
            }
        }

        // 聊天：世界频道的一句经 DSCSendChat 回到两位游客的列表；点发言人头像看他的信息(CSChatPlayerInfo)；
        // 好友频道只到好友；付费广播扣 chatAllCost 钻石
        [Fact]
        public void Chat()
        {
            using (var game = Start())
            {
                LogIn(game, "Alice");
                using (var bob = new Guest(game, "Bob"))
                using (var carol = new Guest(game, "Carol"))
                {
                    // Alice follows Bob later in this test, which makes him a friend for the
                    // friend channel, while Carol stays a non-friend.
                    OpenChat(game);
                    Click(game, Talk + "toptag/anniu_shijie/butn");
                    Assert.Equal("", game.Run("type " + Talk + "shijie/sendcontent Hello all"));
                    Click(game, Talk + "shijie/an_fabu");
                    string world = Talk + "shijie/scrollview/scrollview/grid/";
                    game.WaitFor(world + "item(Clone)/self/txt label \"Hello all\"");
                    // Next skips and stores any other pushes until Bob's next DSCSendChat arrives.
                    ChatContent line = bob.Next<DSCSendChat>().chat_content;
                    Assert.Equal(new object[] { ChatChannel.chat_all, "Alice", "Hello all" }, new object[] { line.channel_id, line.name, line.chat_content });

                    bob.Send(new CSSendChat { channel_id = ChatChannel.chat_all, chat_content = "Hi Alice" });
                    Assert.Equal("Hi Alice", bob.Next<DSCSendChat>().chat_content.chat_content);
                    // "#2" refers to a second item in the list, the line from Bob below Alice's
                    // own.
                    game.WaitFor(world + "item(Clone)#2/other/txt label \"Hi Alice\"");
                    Click(game, world + "item(Clone)#2/other/touxiang");
                    game.WaitFor(Talk + "xinxi/name label \"Bob\"");
                    Click(game, Talk + "xinxi/an_guanzhu");
                    game.WaitFor(Talk + "xinxi/an_yiguanzhu");

                    Click(game, Talk + "toptag/anniu_haoyou/butn");
                    Assert.Equal("", game.Run("type " + Talk + "haoyou/sendcontent Just us"));
                    Click(game, Talk + "haoyou/an_fabu");
                    game.WaitFor(Talk + "haoyou/scrollview/scrollview/grid/item(Clone)/self/txt label \"Just us\"");
                    Assert.Equal("Just us", bob.Next<DSCSendChat>().chat_content.chat_content);
                    // The SCPushUser reply makes Carol read her socket up to that point, so any
                    // friend-channel chat sent to her earlier would now be in her pushes.
                    carol.Ask<SCPushUser>(new CSPushUser());
                    Assert.DoesNotContain(carol.pushes.OfType<DSCSendChat>(), p => p.chat_content.channel_id == ChatChannel.chat_friend);

                    Click(game, Talk + "toptag/anniu_guangbo/butn");
                    Click(game, Talk + "guangbo/an_fabu");
                    const string release = "ui_tanchu_fabuguangbo(Clone)/anim/pannel/";
                    // The broadcast cost shown is 10 diamonds.
                    game.WaitFor(release + "an_fabu/shu label \"10\"");
                    Assert.Equal("", game.Run("type " + release + "input Big news"));
                    Click(game, release + "an_fabu");
                    game.WaitFor(Talk + "guangbo/scrollview/scrollview/grid/item(Clone)/other/txt label \"Big news\"");
                    // 490 is the balance after paying the 10-diamond cost; the store test raises
                    // the cost to 501 to exceed the same balance.
                    game.WaitFor("ui_liaotian(Clone)/topRight/anim_topRight/ziyuan/zuan/shu label \"490\"");
                    Assert.Equal(ChatChannel.chat_broadcast, bob.Next<DSCSendChat>().chat_content.channel_id);
                }
            }
        }

        // 付费广播钻石不够 chatAllCost：问是否去买，去就打开商店的钻石页；不发请求
        [Fact]
        public void BroadcastShortOfDiamondsOpensTheStore()
        {
            using (var game = Start())
            {
                LogIn(game, "Alice");
                // Changes a static client setting; the value stays set for the rest of the
                // process.
                GlobalDefinition.ClientParmeter.chatAllCost = 501;
                OpenChat(game);
                Click(game, Talk + "guangbo/an_fabu");
                const string ask = "ui_tanchuang(Clone)/anim/ban/";
                game.WaitFor(ask + "neirong label \"Not enough diamonds. Buy some?\"");
                Click(game, ask + "anniu_2/anniu_queren");
                string screen = game.WaitFor(Hub + "/center/clickview/ui_shangcheng(Clone)/center/anim_center/scrollviewlanzuan");
                // The store opens on its diamond page, not the box page.
                Assert.DoesNotContain("scrollviewbaoxiang", screen);
                // The chat window closes once the store opens.
                Until(game, () => !game.Run("screen").Contains("ui_liaotian"));
                Assert.Equal(0, Received("CSSendChat"));
            }
        }

        // 段位低于 chatWorldLadder 不能发言：提示要达到的段位，不发请求
        [Fact]
        public void WorldChatNeedsTheLadder()
        {
            using (var game = Start())
            {
                LogIn(game, "Alice");
                // Raises the required ladder above what a newly named player has, so the send is
                // refused on the client.
                GlobalDefinition.ClientParmeter.chatWorldLadder = 1002;
                OpenChat(game);
                Click(game, Talk + "toptag/anniu_shijie/butn");
                Assert.Equal("", game.Run("type " + Talk + "shijie/sendcontent Hello all"));
                Click(game, Talk + "shijie/an_fabu");
                Assert.Contains(Message + "\"Reach Bronze to chat here\"", game.Run("screen"));
                Assert.Equal(0, Received("CSSendChat"));
            }
        }

        static void SearchByName(TestGame game, string name)
        {
            Click(game, Hub + "/bottom/anim_bottom/anniu_xia/2_shejiao");
            game.WaitFor(Social + "lefttag/icon_pifu/butn");
                // Switches to the search page, where the name is typed and searched.
                Click(game, Social + "lefttag/icon_pifu/butn");
            Assert.Equal("", game.Run("type " + Social + "chazhao/saoyisao/cha/cha_di/txt " + name));
            Click(game, Social + "chazhao/saoyisao/cha/cha_anniu");
            // Returns once a result with that name is shown; the result node sits under Search.
            game.WaitFor(Search + "name label \"" + name + "\"");
        }

        static void OpenChat(TestGame game)
        {
            // The chat window is opened from the fight mode panel on the main screen.
            Click(game, Hub + "/center/grids/item(Clone)/ui_fightmode(Clone)/center/liaotian/di");
            game.WaitFor(Talk + "toptag/anniu_shijie");
        }

        // 另一位游客：按 TcpConnectClient 的帧格式直接连服务器替身，登录、起名，发请求、收回复与推送
        internal sealed class Guest : IDisposable
        {
            /// <summary>
            /// Each guest holds its own socket; the server treats it as a separate logged-in
            /// player.
            /// </summary>
            readonly TcpClient _tcp = new TcpClient();
            readonly NetworkStream _stream;
            public readonly ulong player;
            public readonly List<object> pushes = new List<object>();

            public Guest(TestGame game, string name)
            {
                _tcp.Connect("127.0.0.1", game.Server.Port);
                _stream = _tcp.GetStream();
                // A 10 s read timeout makes a reply that never comes end in an exception instead
                // of a hang.
                _stream.ReadTimeout = 10000;
                // Logs in with an account named "guest-" plus the name, then loads data and sets
                // the name, the same three steps the client's login takes.
                player = Ask<SCLoginVerify>(new CSLoginVerify { account = "guest-" + name }).player_guid;
                Ask<SCLoadPlayerData>(new CSLoadPlayerData { player_guid = player });
                Ask<SCChangeName>(new CSChangeName { player_guid = player, name = name });
            }

            // 客户端帧：[u16 长度(含自身)][u32 消息id][u16 长度-2][4 保留][protobuf]
            public void Send(IProtoObject message)
            {
                var body = new MemoryStream();
                Serializer.NonGeneric.Serialize(body, message);
                // Example: a 20-byte body gives a 32-byte frame, with 32 at offset 0, the id at 2,
                // 30 at 6, zeros at 8 to 11 and the body from 12. The ushort casts wrap for frames
                // over 65535 bytes.
                var frame = new byte[12 + body.Length];
                BitConverter.GetBytes((ushort)frame.Length).CopyTo(frame, 0);
                BitConverter.GetBytes(message.p_msgId).CopyTo(frame, 2);
                BitConverter.GetBytes((ushort)(frame.Length - 2)).CopyTo(frame, 6);
                body.ToArray().CopyTo(frame, 12);
                _stream.Write(frame, 0, frame.Length);
            }

            // 服务器帧：[u16 长度(含自身)][u8 压缩 = 0][u32 消息id][6 个 0][protobuf]；下一条 T，之前到的别的消息记在 pushes 里
            public T Next<T>() where T : IProtoObject, new()
            {
                while (true)
                {
                    // Reads the 13-byte header; the length at offset 0 covers the header too, so a
                    // length of 25 leaves a 12-byte body. The id sits at offset 3, after the
                    // compression byte.
                    byte[] head = Read(13);
                    var body = new MemoryStream(Read(BitConverter.ToUInt16(head, 0) - 13));
                    // An id missing from Messages throws KeyNotFoundException rather than being
                    // skipped.
                    object message = RuntimeTypeModel.Default.Deserialize(body, null, Messages[BitConverter.ToUInt32(head, 3)]);
                    if (message is T) return (T)message;
                    // Anything other than T is kept in arrival order, so later checks can see
                    // pushes that came before the awaited reply.
                    pushes.Add(message);
                }
            }

            /// <summary>
            /// Maps each msgmodel message id to its class by creating an instance to read p_msgId;
            /// ToDictionary throws if two classes share an id.
            /// </summary>
            static readonly Dictionary<uint, Type> Messages = typeof(IProtoObject).Assembly.GetTypes()
                .Where(t => t.IsClass && !t.IsAbstract && typeof(IProtoObject).IsAssignableFrom(t) && t.Namespace == "msgmodel")
                .ToDictionary(t => ((IProtoObject)Activator.CreateInstance(t)).p_msgId);

            public T Ask<T>(IProtoObject request) where T : IProtoObject, new()
            {
                Send(request);
                return Next<T>();
            }

            byte[] Read(int count)
            {
                var buffer = new byte[count];
                // Loops because one Read can return fewer bytes than asked; it returns only with
                // exactly count bytes.
                for (int got = 0, n; got < count; got += n)
                {
                    n = _stream.Read(buffer, got, count - got);
                    // A read of 0 means the server closed the socket, and is raised as an error
                    // rather than looping forever.
                    if (n <= 0) throw new IOException("closed");
                }
                return buffer;
            }

            public void Dispose()
            {
                // Closing the socket is how the server sees the guest go offline, as the Friends
                // test relies on.
                _tcp.Close();
            }
        }
    }
}
