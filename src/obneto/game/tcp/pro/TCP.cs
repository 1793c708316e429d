/*
 * Keeps one shared TCP connection to either the gateway or the game server. The connect methods
 * pick an endpoint, create the client and its per-frame driver on first use, and retry every two
 * seconds on failure. Update, driven each frame, pumps the client, pings, starts loss reconnection
 * and expires waits. Requests that expect a reply are parked in _waitMessages by response id, and
 * ReceiveBuffer matches incoming SC packets to them or hands DSC packets to registered listeners.
 * After a dropped game-server link, CSReconnect, CSEnterGame and CSLoadPlayerData are sent before
 * onReconnect fires.
 */
using System;
using System.Collections.Generic;
using Lockstep;
using msgmodel;
using ProtoBuf;
using UnityEngine;

namespace obneto.game.tcp.pro
{
	public class TCP
	{
		/// <summary>
		/// Remembered so OnConnectSuccess knows whether to hide the waiting indicator that Connect
		/// showed.
		/// </summary>
		static bool _showWaiting = false;
		/// <summary>
		/// True while the target is the gateway; after a loss reconnect it decides between
		/// re-entering the game and only hiding the indicator.
		/// </summary>
		static bool _connectGateway = false;
		/// <summary>
		/// Set only after a connection succeeds and cleared while connecting or reconnecting, so
		/// Update starts Reconnect once per drop and never during a first attempt.
		/// </summary>
		static bool _canReconnect = false;
		const float ReconnectWaitTime = 2;
		const float LossReconnectWaitTime = 2;
		static TcpConnectClient client;
		/// <summary>
		/// Reused for every decode; UnpackProtobuf resets it onto each packet slice, so decoding is
		/// not reentrant.
		/// </summary>
		static BytesStream _unpackStream = new BytesStream();
		public static Action onReconnect;
		static Action _onConnectSuccess; //连接成功回调(含success)，失败重连时沿用

		public static bool isConnected
		{
			get { return client != null && client.isConnected; }
		}

		//连接网关服
		public static void ConnectAccountServer(bool showWaiting)
		{
			PingLogic.Stop();

			// Already linked to the gateway: nothing to do. A live game-server link falls through
			// and is replaced.
			if (isConnected && _connectGateway)
			{
				return;
			}
			
			_connectGateway = true;
			Gateway gateway = GatewayUtil.GetGateway();
			Connect(gateway.ip, gateway.port, showWaiting);
		}

		//连接游戏服
		public static void ConnectGameServer(bool showWaiting, Action success = null)
		{
			_connectGateway = false;
			Gateway gateway = GatewayUtil.GetGameway();
			Connect(gateway.ip, gateway.port, showWaiting, success);
		}

		static void Connect(string ip, int port, bool showWaiting, Action success = null)
		{
			// Stops Update from treating the gap while connecting as a lost link.
			_canReconnect = false;
			_showWaiting = showWaiting;
			if (showWaiting)
			{
				Manager.ShowWaiting(1);
			}

			if (client == null)
			{
				client = new TcpConnectClient();

				TCPRunable.Init();
				SCMessageGen.Init();  //必须先实例化Client，里面初始化了其他静态类
			}

			// Stored so OnConnectFail retries keep calling the caller's success callback, which
			// runs before OnConnectSuccess.
			_onConnectSuccess = OnConnectSuccess;
			if (success != null)
			{
				_onConnectSuccess = () => { success(); OnConnectSuccess(); };
			}

			// The client only accepts Connect when fully disconnected, so a live link is shut down
			// first and the new connect is made from the disconnect callback.
			if (client.isConnected)
			{
				client.Disconnect(() =>
					{
						if (success != null)
						{
							client.Connect(ip, port, () =>{ success(); OnConnectSuccess();}, OnConnectFail);
						}
						else
						{
							client.Connect(ip, port, OnConnectSuccess, OnConnectFail);
						}
					});
			}
			else
			{

				client.Connect(ip, port, _onConnectSuccess, OnConnectFail);

			}
		}

		static void OnConnectSuccess()
		{
			if (_showWaiting)
			{
				Manager.HideWaiting();
			}
			_canReconnect = true;

		}

		//重连一段时间
		static void OnConnectFail()
		{
			// Retries the ip and port last stored in the client every ReconnectWaitTime seconds,
			// with no count of attempts.
			Scheduler.CallWait(ReconnectWaitTime, () => 
				{
					client.Connect(_onConnectSuccess, OnConnectFail);
				});
		}

		//在非登录服下掉线连接  ws没有短线重连
		//网关得重新加载 GamwayLossReconnect
		static void Reconnect()
		{
			// Times out every pending request and DSC listener, since their replies cannot arrive
			// on the lost link.
			Clear();
			
			_canReconnect = false;
			Manager.ShowWaiting(0);
			client.Connect(OnLossReconnectSuccess, OnLossReconnectFail);
		}

		static void OnLossReconnectSuccess()
		{
			// Expires any waits registered while the attempt was in flight.
			Clear();

			// A game-server link must resume its session through GamewayLossReconnect before
			// reconnection is allowed again; a gateway link only hides the indicator.
			if (!_connectGateway)
			{
				GamewayLossReconnect(() =>
					{
						Manager.HideWaiting();
						_canReconnect = true;
					});
			}
			else
			{
				Manager.HideWaiting();
				_canReconnect = true;
			}
		}

		static void OnLossReconnectFail()
		{
			Clear();

			Scheduler.CallWait(LossReconnectWaitTime, () =>
				{
					client.Connect(OnLossReconnectSuccess, OnLossReconnectFail);
				});
		}

		public static void Destroy()
		{
			client.DisconnectRightNow();
		}

		//执行网络数据包
		public static void Update()
		{
			// Sends and dispatches received packets first, so replies read this frame are matched
			// before ExecuteTimeout can expire them.
			client.Update();

			if (client.isConnected)
			{
				PingLogic.Update();
			}

			// client.canReconnect is true only once the socket is fully closed; combined with
			// _canReconnect this detects a drop after a successful connect.
			if (_canReconnect && client.canReconnect)
			{
				Reconnect();
			}

			ExecuteTimeout();
		}

		static void ExecuteTimeout()
		{
			// Real time, so pausing or scaling game time does not delay timeouts.
			float sinceTime = Time.realtimeSinceStartup;

			//1) 执行GCMessage的网络响应超时逻辑
			foreach (var pair in new List<KeyValuePair<uint, FastBucket<GTCPMessage>>>(_waitMessages))
			{
				var msgs = pair.Value;
				// Iterates a snapshot of the dictionary and scans slots up to PeakCount, skipping
				// unallocated ones. Each message is removed before OnTimeout runs.
				if (msgs._Count > 0)
				{
					for (var i = 0; i < msgs.PeakCount; ++i)
					{
						if (msgs.arrayAllocation[i])
						{
							var msg = msgs[i];

							if (sinceTime > msg._timeoutTime)
							{
								msgs.RemoveAt(i);
								msg.OnTimeout();
							}
						}
					}
				}
			}

			//2) 执行DSCListener的网络响应超时逻辑
			ExecuteWaitDSCMessagesTimeout();
		}

		static void Clear()
		{
			//1) 清除GCMessage的网络响应超时逻辑
			foreach (var pair in new List<KeyValuePair<uint, FastBucket<GTCPMessage>>>(_waitMessages))
			{
				var msgs = pair.Value;
				if (msgs._Count > 0)
				{
					for (var i = 0; i < msgs.PeakCount; ++i)
					{
						if (msgs.arrayAllocation[i])
						{
							var msg = msgs[i];

							// Unlike ExecuteTimeout, every pending message is expired regardless
							// of its deadline.
							msgs.RemoveAt(i);
							msg.OnTimeout();
						}
					}
				}
			}

			//2) 清除DSCListener的网络响应超时逻辑
			ClearAllWaitDSCMessage();
		}

		//网络层接收buffer
		public static void ReceiveBuffer(uint msgId, byte[] buffer, int offset, int length)
		{
			ProtoBuf.ProtoType type;
			// Ids not registered as receivable are dropped without notice.
			if (SCMessageGen.TryGetCanReciveProtoType(msgId, out type))
			{
				switch (type)
				{
					case ProtoBuf.ProtoType.SC:
						GTCPMessage sc;
						FastBucket<GTCPMessage> messages;
						// Takes the first allocated waiting message for this id, so replies are
						// matched by slot order.
						if (TryGetWaitMessage(msgId, out sc, out messages) == true)
						{
							var obj = UnpackProtobuf(sc.response, sc.response.p_type, buffer, offset, length);
							// On a decode failure the message stays parked and later expires
							// through ExecuteTimeout.
							if (obj != null)
							{
								sc.OnReceive();
								PopWaitMessage(sc, messages); //wait 必须最后执行(答案时未知的, 执行后uid可能重复)
							}
						}
						break;
					case ProtoBuf.ProtoType.DSC:
						DSCListener listener;
						if (SCMessageGen.TryGetDSCListener(msgId, out listener))
						{
							var obj = UnpackProtobuf (listener.NewReceive(), listener.p_type, buffer, offset, length);
							if (obj != null)
							{
								// A throwing listener is logged so it does not abort the rest of
								// the frame's packets.
								try
								{
									listener.Receive(obj);
								}
								catch (Exception e)
								{
									Debug.LogError("DSCListener Receive error. type = " + obj.GetType() + ", e = " + e);
								}
							}
						}
						break;
				}
			}
		}

		static IProtoObject UnpackProtobuf(IProtoObject src, Type type, byte[] buffer, int offset, int length)
		{
			// Decodes into src, the stored response for SC or a fresh object from NewReceive for
			// DSC; any parse error is logged and yields null.
			_unpackStream.Reset(buffer, offset, length);
			try
			{
				return (IProtoObject)ProtoBuf.Meta.RuntimeTypeModel.Default.Deserialize(_unpackStream, src, type);
			}
			catch (Exception e)
			{
				Debug.LogError("protobuff parse error. type = " + type + ", e = " + e);
			}
			return null;
		}

		static bool TryGetWaitMessage(uint msgId, out GTCPMessage msg, out FastBucket<GTCPMessage> msgs)
		{
			// False when the id has no bucket or the bucket is empty.
			if (_waitMessages.TryGetValue(msgId, out msgs) && msgs._Count > 0)
			{
				for (var i = 0; i < msgs.PeakCount; ++i)
				{
					if (msgs.arrayAllocation[i])
					{
						msg = msgs[i];
						return true;
					}
				}
			}
			msg = null;
			return false;
		}

		static void PopWaitMessage(GTCPMessage msg, FastBucket<GTCPMessage> msgs)
		{
			msgs.RemoveAt(msg.fastWaitId);
		}

		// 协议发送
		public static void SendMessage(GTCPMessage msg)
		{
			//发送协议
			uint requestMsgId = msg.msgId;
			// The request goes out only with a nonzero id on a live link, but the reply wait below
			// is registered regardless, so a request made offline ends in OnTimeout.
			if (requestMsgId > 0 && isConnected)
			{
				client.SendIProtoObject(msg.request);
			}

			//得到返回数据监听
			uint responseMsgId = msg.responseMsgId;
			if (responseMsgId > 0)
			{
				FastBucket<GTCPMessage> messages;
				if (_waitMessages.TryGetValue(responseMsgId, out messages) == false)
				{
					messages = new FastBucket<GTCPMessage>();
					_waitMessages.Add(responseMsgId, messages);
				}
				// The returned slot index is what PopWaitMessage later removes.
				msg.fastWaitId = messages.Add(msg);
			}
		}

		// dsc协议直接发送，其他会预先判断
		public static void SendIProtoObject(IProtoObject obj)
		{
			if (isConnected == false)
			{
				return;
			}

			client.SendIProtoObject(obj);
		}

		//添加DSC消息监听
		public static void AddWaitDSCMessage(DSCListener listener)
		{
			// While offline a listener is timed out at once instead of parked.
			if (isConnected == false)
			{
				listener.Timeout();
				return;
			}

			// Checking the stored slot keeps an already registered listener from being added
			// twice.
			if (_waitDSCListeners.ContainsAt(listener.fastWaitId, listener) == false)
			{
				listener.fastWaitId = _waitDSCListeners.Add(listener);
			}
		}

		//清除DSC消息监听
		public static void ClearWaitDSCMessage(DSCListener listener)
		{
			_waitDSCListeners.RemoveAt(listener.fastWaitId);
		}

		//已经断开与服务器链接将所有的超时的DSCListener中的Timeout方法执行
		static void ClearAllWaitDSCMessage()
		{
			for (var i = 0; i < _waitDSCListeners.PeakCount; ++i)
			{
				if (_waitDSCListeners.arrayAllocation[i])
				{
					var msg = _waitDSCListeners[i];

					msg.Timeout();
					_waitDSCListeners.RemoveAt(i);
				}
			}
		}

		//没有断开与服务器链接将所有的超时的DSCListener中的Timeout方法执行
		static void ExecuteWaitDSCMessagesTimeout()
		{
			float sinceTime = Time.realtimeSinceStartup;

			for (int i = 0; i < _waitDSCListeners.PeakCount; ++i)
			{
				if (_waitDSCListeners.arrayAllocation[i])
				{
					var msg = _waitDSCListeners[i];

					if (sinceTime > msg._timeoutTime)
					{
						msg.Timeout();
						_waitDSCListeners.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		/// Per response message id, the requests still awaiting a reply; buckets are created on
		/// first use and never removed.
		/// </summary>
		static Dictionary<uint, FastBucket<GTCPMessage>> _waitMessages = new Dictionary<uint, FastBucket<GTCPMessage>>();
		/// <summary>
		/// DSC listeners awaiting a push; each listener's fastWaitId is its slot.
		/// </summary>
		static FastBucket<DSCListener> _waitDSCListeners = new FastBucket<DSCListener>();

		//短线重连
		static void GamewayLossReconnect(Action success)
		{
			var request = new msgmodel.CSReconnect();
			// Resumes the session with the stored cookie; the reply's server_id becomes the last
			// location passed when re-entering.
			request.cookie = Const.Cookie;
			GTCPMessage.CreatMsg(request, new msgmodel.SCReconnect(), false, (scMsg) =>
				{
					var sc = (msgmodel.SCReconnect)scMsg.GetSCProtoB();
					//重新加载游戏数据
					ReEnterGame(UserManager.GetUserProfile().player_guid, sc.server_id, success);
				},
				() =>
				{
					Debug.LogError("reconnect SCReconnect timeout");
					// Any timeout or error in the resume chain returns the player to the cover
					// scene.
					Manager.LoadLevel(SceneType.COVER);

				}).SendMessage();
		}

		static void ReEnterGame(ulong player_guid, int last_where, Action success)
		{
			var request = new msgmodel.CSEnterGame() { player_guid = player_guid, param2 = last_where };
			GTCPMessage.CreatMsg(request, new msgmodel.SCEnterGame(), false, (scMsg) =>
				{
					var sc = (msgmodel.SCEnterGame)scMsg.GetSCProtoB();
					string msg;
					if (ResponseCodeUtil.ResponseCodeMes(scMsg, sc.code, out msg))
					{
						ReLoadPlayerData(sc.player_guid, last_where, success);
					}
					else
					{
						// On a failing reply code the stored username is reset before leaving for
						// the cover scene.
						UsernameUtil.SetUsername(null, null);
						Debug.LogError("reconnect SCEnterGame error. msg = " + msg);
						Manager.LoadLevel(SceneType.COVER);
					}
				},
				() =>
				{
					Debug.LogError("reconnect ReEnterGame timeout");
					Manager.LoadLevel(SceneType.COVER);
				}).SendMessage();
		}

		static void ReLoadPlayerData(ulong player_guid, int last_where, Action success)
		{
			// Player data is requested without waiting for its reply; success and onReconnect run
			// as soon as the request is queued.
			SendIProtoObject(new msgmodel.CSLoadPlayerData()
				{
					player_guid = player_guid,
					last_where = last_where,
					load_type = 1,
					lang = Const.Language,
				});

			Debug.Log("reconnect enterGame success.");
			if (success != null)
			{
				success();
			}
			if (onReconnect != null)
			{
				onReconnect();
			}

		}
	}
}
