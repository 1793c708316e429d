// The game server stand-in (not the game's server): the TCP side, the accounts and profiles of this run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using msgmodel;
using ProtoBuf;

namespace GameServer
{
	public class ServerOptions
	{
		public string ProfileFile;   // template profile of a new account: JSON of msgmodel.User
		public string NoticesFile;   // cover notices: JSON list of msgmodel.Notice
		public string MailsFile;     // mails a new account finds: JSON list of msgmodel.Mail
		public string Version;       // required client version; CSLogin with another one gets version_err
		public string ParametersFile; // the server's settings of DSCGClientParameter: JSON of msgmodel.GClientParameter
		public string DataFolder;    // the game's data folder (its tables: ladders, honours) for battle results
		public string SeasonFile;    // the season: JSON of GameServer.Season (Season.cs)
		public Action<string> Log = line => { };
	}

	// A method of Server that answers one request class itself: void Name(Session session, CSxxx request).
	// Every other request gets the generic answer (Messages.Answer). Each feature's answers stand in a file of their own.
	[AttributeUsage(AttributeTargets.Method)]
	class AnswerAttribute : Attribute { }

	public partial class Server
	{
		public int Port { get; private set; }
		public int HttpPort { get; private set; }

		ServerOptions _options;
		TcpListener _listener;
		HttpSide _http;
		User _template;
		List<Mail> _mails;
		GClientParameter _parameters;
		readonly List<TcpClient> _clients = new List<TcpClient>();
		readonly Dictionary<string, ulong> _accounts = new Dictionary<string, ulong>();
		readonly Dictionary<ulong, User> _profiles = new Dictionary<ulong, User>();
		readonly Dictionary<Type, MethodInfo> _answers = new Dictionary<Type, MethodInfo>();

		// Listens on 127.0.0.1: TCP on port, HTTP on httpPort (0: a free port each).
		public void Start(int port, int httpPort, ServerOptions options)
		{
			_options = options;
			foreach (MethodInfo m in typeof(Server).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				if (m.IsDefined(typeof(AnswerAttribute))) _answers.Add(m.GetParameters()[1].ParameterType, m);
			}
			_template = Messages.Load<User>(options.ProfileFile);
			_mails = Messages.Load<List<Mail>>(options.MailsFile);
			_parameters = Messages.Load<GClientParameter>(options.ParametersFile);
			Messages.Find("CSLogin"); // the message table now, before a client in this process fills SCMessageGen's
			_listener = new TcpListener(IPAddress.Loopback, port);
			_listener.Start();
			Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
			_http = new HttpSide(Messages.Load<List<Notice>>(options.NoticesFile), options.Log);
			_http.Answers["RedPacketToMoneyAction"] = RedPacketToMoney;
			HttpPort = _http.Start(httpPort);
			new Thread(Accept) { IsBackground = true }.Start();
			options.Log("game server stand-in: tcp 127.0.0.1:" + Port + ", http 127.0.0.1:" + HttpPort);
		}

		public void Stop()
		{
			_listener.Stop();
			_http.Stop();
			lock (_clients)
			{
				foreach (TcpClient c in _clients) c.Close();
			}
		}

		void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient c = _listener.AcceptTcpClient();
					lock (_clients) _clients.Add(c);
					new Thread(() => Serve(c)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		// Client frames: [u16 length incl. itself][u32 msgId][u16 length-2][4 reserved][protobuf body].
		void Serve(TcpClient c)
		{
			var head = new byte[2];
			Session session = null;
			try
			{
				session = new Session { stream = c.GetStream(), address = (IPEndPoint)c.Client.LocalEndPoint };
				while (ReadAll(session.stream, head))
				{
					int length = BitConverter.ToUInt16(head, 0);
					var frame = new byte[Math.Max(length - 2, 0)];
					if (length < 12 || !ReadAll(session.stream, frame)) break;
					uint id = BitConverter.ToUInt32(frame, 0);
					IProtoObject request = Messages.Read(id, frame, 10, frame.Length - 10);
					_options.Log("<- " + (request == null ? "unknown " + id : request.p_typeName));
					if (request != null) Handle(session, request);
				}
			}
			catch (Exception e)
			{
				_options.Log("connection closed: " + e.Message);
			}
			lock (_clients) _clients.Remove(c);
			c.Close();
			if (session != null) Offline(session);
		}

		static bool ReadAll(Stream stream, byte[] buffer)
		{
			for (int got = 0, n; got < buffer.Length; got += n)
			{
				n = stream.Read(buffer, got, buffer.Length - got);
				if (n <= 0) return false;
			}
			return true;
		}

		void Handle(Session session, IProtoObject request)
		{
			MethodInfo answer;
			if (_answers.TryGetValue(request.GetType(), out answer))
			{
				answer.Invoke(this, new object[] { session, request });
				return;
			}
			string name = request.p_typeName.StartsWith("CS") ? request.p_typeName.Substring(2) : null;
			Type type = name == null ? null : Messages.Find("SC" + name) ?? Messages.Find("DSC" + name);
			if (type != null) Send(session, Messages.Answer(type, request));
		}

		void Send(Session session, IProtoObject message)
		{
			session.Send(message, _options.Log);
		}

		[Answer]
		void Login(Session session, CSLogin login)
		{
			bool old = _options.Version != null && _options.Version != login.version;
			Send(session, new SCLogin { code = old ? ResponseCode.version_err : ResponseCode.success });
		}

		[Answer]
		void LoginVerify(Session session, CSLoginVerify verify)
		{
			Send(session, new SCLoginVerify
			{
				code = ResponseCode.success,
				gateway_ip = session.address.Address.ToString(),
				gateway_port = session.address.Port,
				player_guid = Account(verify.account),
			});
		}

		[Answer]
		void LoadPlayerData(Session session, CSLoadPlayerData load)
		{
			bool created;
			User user = Profile(load.player_guid, load.lang, out created);
			List<IProtoObject> pushes = Season(user);
			pushes.AddRange(Notices(user));
			user.playerState = OnlineStat.online; // a team's invite reaches only an online player (DSCFriendInviteJoinTeamMessage)
			session.player = load.player_guid;
			lock (_online) _online[load.player_guid] = session;
			FriendOnline(load.player_guid, OnlineStat.online);
			Send(session, new SCLoadPlayerData { user_data = user, type = created ? 0 : 1 });
			foreach (IProtoObject push in pushes) Send(session, push);
		}

		[Answer]
		void EnterGame(Session session, CSEnterGame enter)
		{
			Send(session, Messages.Answer(typeof(SCEnterGame), enter));
			Send(session, new DSCClientCookie { cookie = enter.player_guid });
			Send(session, new DSCPushServerTime { serverTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() });
			Send(session, new DSCGClientParameter { client = Messages.ClientDefaults(_parameters) });
		}

		// The player of an account: a new account gets the next one.
		ulong Account(string account)
		{
			lock (_profiles)
			{
				ulong guid;
				if (!_accounts.TryGetValue(account ?? string.Empty, out guid))
				{
					guid = 10001 + (ulong)_accounts.Count;
					_accounts.Add(account ?? string.Empty, guid);
				}
				return guid;
			}
		}

		// The profile of a player, kept for the run: a new one is the template's, with the mails of the mails file.
		User Profile(ulong guid, GMLanguageType lang, out bool created)
		{
			lock (_profiles)
			{
				User user;
				created = !_profiles.TryGetValue(guid, out user);
				if (created)
				{
					user = Messages.Copy(_template);
					user.player_guid = guid;
					user.lang = lang;
					foreach (Mail mail in _mails) user.mails.Add(Messages.Copy(mail));
					StartLadderGift(user);
					_profiles.Add(guid, user);
				}
				return user;
			}
		}

		class Session
		{
			public ulong player; // who loaded his profile on this connection
			public NetworkStream stream;
			public IPEndPoint address;

			// Server frames: [u16 length incl. itself][u8 compressed = 0][u32 msgId][6 zero][protobuf body].
			public void Send(IProtoObject message, Action<string> log)
			{
				byte[] body = Messages.Bytes(message);
				var frame = new byte[13 + body.Length];
				if (frame.Length > ushort.MaxValue) throw new InvalidOperationException(message.p_typeName + " too long for a frame");
				BitConverter.GetBytes((ushort)frame.Length).CopyTo(frame, 0);
				BitConverter.GetBytes(message.p_msgId).CopyTo(frame, 3);
				body.CopyTo(frame, 13);
				lock (this) stream.Write(frame, 0, frame.Length);
				log("-> " + message.p_typeName);
			}
		}
	}
}
