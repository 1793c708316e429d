/*
 * Owns one socket and a four-state machine that frames protobuf messages over it. Connect starts
 * an async connect alongside a three-second timeout coroutine; socket callbacks run off the main
 * thread, so results are marshalled back through Invoker, and state checks let only the first of
 * success, failure or timeout count. Once connected, a receive loop on socket threads fills a ring
 * buffer while Update on the main thread flushes queued sends and decodes whole frames into
 * TCP.ReceiveBuffer. Disconnect shuts the socket down and closes it after in-flight send and
 * receive finish.
 */
using ProtoBuf;
using System;
using System.Collections;
using System.IO;
using System.Net.Sockets;
using Lockstep;
using msgmodel;
using UnityEngine;

namespace obneto.game.tcp.pro
{
	public class TcpConnectClient
	{
		public enum State
		{
			Disconnect, 	//与Server处于断开状态
			Disconnecting,	//等待数据发送完毕～ _state.Connected
			Connecting,		//等待连接成功时的回调 or 等待超时
			Connected		//连接成功, Connected中可进行BeginSend() & BeginRead()操作
		}

		const int BufferSize = 64 * 1024; // 64KB
		const int SendTimeout = 2; // 2 Seconds.
		/// <summary>
		/// Every frame starts with a 2-byte length, low byte first, that counts its own two bytes.
		/// </summary>
		const int HeadSize = 2;
		/// <summary>
		/// UnpackHeader treats any length field below this as a broken stream.
		/// </summary>
		const int MinMessageSize = HeadSize + 1 + 10; // 长度头 + 压缩标记 + type/预留

		string _ip;
		int _port;
		TcpClient _client;
		State _state;
		/// <summary>
		/// Length of a frame whose header is consumed but whose body has not fully arrived; 0 when
		/// none is pending.
		/// </summary>
		int _msgLength;
		const float _connectTimeout = 3; // 3 Seconds.
		AsyncCallback _connectCallback;
		AsyncCallback _receiveCallback;
		AsyncCallback _sendCallback;

		Action _connectUnreachable;			//用于通知断开连接
		Action _connectSuccessInMainThreadCallback;	//请求成功，将纯少有线程信息切换到主线程

		//连接结果回调
		Action _connectSuccess;
		Action _connectFail;
		IEnumerator _connectTimeoutIEnum;

		RingBuffer _receiveBuff;
		FastQueue<IProtoObject> _sendList;
		MemoryStream _packStream;
		/// <summary>
		/// Set while an async receive or send is outstanding; WaitDisconnect polls both before
		/// closing.
		/// </summary>
		bool _beginReceive;
		bool _beginSend;
		Action _disconnectCallback;
		IEnumerator _waitDisconnectIEnum;

		public TcpConnectClient()
		{
			_receiveBuff = new RingBuffer(BufferSize);
			_sendList = new FastQueue<IProtoObject>();
			_packStream = new MemoryStream();

			_connectUnreachable = new Action(ConnectUnreachable);
			_connectCallback = new AsyncCallback(EndConnect);
			_connectSuccessInMainThreadCallback = new Action(ConnectSuccessInMainThread);

			_receiveCallback = new AsyncCallback(EndReceive);
			_sendCallback = new AsyncCallback(EndSend);
		}

		#region Sender Methods

		#region Connect Methods

		public bool isConnected
		{
			get
			{
				return _state == State.Connected && _client != null && _client.Connected;
			}
		}

		public void Connect(string ip, int port, Action success, Action fail)
		{
			_ip = ip;
			_port = port;

			Connect(success, fail);
		}

		public void Connect(Action success, Action fail)
		{
			// In any other state the call is logged and ignored, and neither success nor fail is
			// called.
			if (_state != State.Disconnect)
			{
				LogError("Client.Connect() called many times. _state != State.Disconnect");
				return;
			}

			_connectSuccess = success;
			_connectFail = fail;

			_state = State.Connecting;

			string dstAddress;
			AddressFamily family;
			SocketUtils.GetIPv6IfNeed(_ip, out dstAddress, out family);
			Log("connect " + _ip + ":" + _port);

			_client = new TcpClient(family);
			_client.NoDelay = true; 			//设置禁止Nagle算法
			_client.ReceiveBufferSize = BufferSize;
			_client.SendBufferSize = BufferSize;
			_client.SendTimeout = SendTimeout * 1000;
			_client.ReceiveTimeout = SendTimeout * 1000;

			_client.BeginConnect(dstAddress, _port, _connectCallback, null);

			//连接超时
			if (_connectTimeoutIEnum != null)
			{
				// An older timeout coroutine is stopped so it cannot fail this attempt.
				Scheduler.StopCoroutin(_connectTimeoutIEnum);
				_connectTimeoutIEnum = null;
			}
			_connectTimeoutIEnum = ConnectTimeout();
			Scheduler.StartCoroutin(_connectTimeoutIEnum);
		}
		public bool canReconnect
		{
			get
			{
				// True only after the socket is closed and released, by DisconnectClear or by a
				// failed connect.
				if (_state == State.Disconnect && _client == null)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Runs on a socket thread.
		/// </summary>
		void EndConnect(IAsyncResult ar)
		{
			try
			{
				_client.EndConnect(ar);
				ConnectSuccess();
			}
			catch (System.Exception e)
			{
				ConnectFail("connect fail", e);
			}
		}

		IEnumerator ConnectTimeout()
		{
			yield return new WaitForSeconds(_connectTimeout);
			// If EndConnect already failed the attempt, the state check in ConnectFail makes this
			// call do nothing.
			if (!isConnected)
			{
				ConnectFail("connect timeout");
			}
			_connectTimeoutIEnum = null;
		}

		void ConnectSuccess()
		{
			Invoker.RunInMainThread(_connectSuccessInMainThreadCallback);
		}

		void ConnectSuccessInMainThread()
		{
			// A success arriving after the timeout already failed the attempt is ignored.
			if (_state != State.Connecting)
			{
				return;
			}
			_state = State.Connected;
			if (_connectSuccess != null)
			{
				// Callbacks are cleared after use so each attempt reports only once, and receiving
				// starts afterward.
				_connectSuccess();
			}

			_connectFail = null;
			_connectSuccess = null;

			BeginReceive();

			// Removed again in DisconnectClear, so an unreachable notice only tears down a live
			// link.
			SocketUtils.onConnectUnreachable += _connectUnreachable;
		}

		void ConnectUnreachable()
		{
			if (isConnected)
			{
				Disconnect(true);
			}
		}

		void ConnectFail(string msg, System.Exception e = null)
		{
			// Stops the timeout and EndConnect from both reporting failure for one attempt.
			if (_state != State.Connecting)
			{
				return;
			}

			_state = State.Disconnect;

			Log(msg, e);

			if (_client != null)
			{
				_client.Close();
				_client = null;
			}

			// The delegate value is captured here, so clearing the field below does not cancel the
			// queued call.
			Invoker.RunInMainThread(_connectFail);

			_connectFail = null;
			_connectSuccess = null;
		}
		#endregion Connect Method

		#region Disconnect Methods
		public void DisconnectRightNow()
		{
			Disconnect(false, true);
		}
		public void Disconnect(Action callback)
		{
			_disconnectCallback = callback;
			Disconnect(false);
		}
		void ExecuteDisconnectCallback()
		{
			if (_disconnectCallback != null)
			{
				_disconnectCallback();
				_disconnectCallback = null;
			}
		}
		void Disconnect(bool notifyLoss, bool rightNow = false)
		{
			// With no socket, the stored callback runs at once.
			if (_client == null)
			{
				ExecuteDisconnectCallback();
				return;
			}
			// Outside Connected the call is only logged; a stored callback waits for a later
			// DisconnectClear.
			if (_state != State.Connected)
			{
				LogError("Client.Connect() called many times. _state != State.Connected");
				return;
			}
			
			//如果有数据在发送或者接收, 等待结束
			_state = State.Disconnecting;
			
			try
			{
				// Shutdown ends traffic both ways so pending receive and send complete; errors are
				// ignored and closing proceeds.
				_client.Client.Shutdown(SocketShutdown.Both);
			}
			catch (System.Exception)
			{}

			if (!rightNow)
			{
				// This path can be reached from socket threads, so the wait for in-flight I/O
				// starts on the main thread.
				Invoker.RunInMainThread(() => { DisconnectInMainThread(); });
			}
			else
			{
				// Used by DisconnectRightNow: closes without waiting for in-flight I/O.
				DisconnectClear();
			}
		}

		void DisconnectInMainThread()
		{
			if (_waitDisconnectIEnum != null)
			{
				Scheduler.StopCoroutin(_waitDisconnectIEnum);
			}

			_waitDisconnectIEnum = WaitDisconnect();
			Scheduler.StartCoroutin(_waitDisconnectIEnum);
		}

		IEnumerator WaitDisconnect()
		{
			while (_beginReceive || _beginSend)
			{
				yield return null;
			}

			DisconnectClear();
			_waitDisconnectIEnum = null;
		}

		//主线程
		void DisconnectClear()
		{
			if (_client != null)
			{
				_client.Close();
				_client = null;
			}

			_state = State.Disconnect;

			// Drops partly received bytes and queued, unsent messages.
			_receiveBuff.Clear();
			_sendList.FastClear();
			_packStream.SetLength(0);

			SocketUtils.onConnectUnreachable -= _connectUnreachable;

			//通知Server断开，清理内存
			Log("close " + _ip + ":" + _port);

			ExecuteDisconnectCallback();
		}
		#endregion Disconnect Methods
		#endregion Sender Methods

		#region Receive Methods
		void BeginReceive()
		{
			_beginReceive = true;

			int len = 0;
			int index = 0;
			// Returns the backing array plus the free region's start index and length to receive
			// into.
			byte[] bytes = _receiveBuff.GetFreeMem(ref len, ref index);
			try
			{
				_client.Client.BeginReceive(bytes, index, len, SocketFlags.None, _receiveCallback, null);
			}
			catch (System.Exception e)
			{
				_beginReceive = false;
				LogError("BeginReceive()", e);
				Disconnect(true);
			}
		}

		void EndReceive(IAsyncResult ar)
		{
			// The link may have closed while this receive was pending; clearing the flag lets
			// WaitDisconnect finish.
			if (!isConnected)
			{
				_beginReceive = false;
				return;
			}

			int len = 0;
			try
			{
				len = _client.Client.EndReceive(ar);
			}
			catch (System.Exception e)
			{
				Log("EndReceive()", e);
				Disconnect(true);
				_beginReceive = false;
				return;
			}

			//当与其连接的Server端被断开则发出的数据为 0
			if (len <= 0)
			{
				LogError("EndReceive len <= 0");
				Disconnect(true);
				_beginReceive = false;
				return;
			}

			_receiveBuff.WriteMove(len);
			// While the ring buffer is full this socket thread sleeps in 15 ms steps until
			// BeginRead on the main thread frees space.
			while (_receiveBuff.IsFull() && isConnected)
			{
				LogError("_receiveBuff.IsFull()");
				System.Threading.Thread.Sleep(15);
			}
			if (!isConnected)
			{
				_beginReceive = false;
				return;
			}

			//连续收取
			len = 0;
			int index = 0;
			byte[] bytes = _receiveBuff.GetFreeMem(ref len, ref index);
			try
			{
				// Chains the next receive from the callback, so only one receive is outstanding at
				// a time.
				_client.Client.BeginReceive(bytes, index, len, SocketFlags.None, _receiveCallback, null);
			}
			catch (System.Exception e)
			{
				LogError("EndReceive -> BeginReceive()", e);
				Disconnect(true);
				_beginReceive = false;
			}
		}
		#endregion Receive Methods

		#region Send Methods
		public void SendIProtoObject(IProtoObject request)
		{
			// Only queues; BeginSend frames and sends the queue during Update.
			_sendList.Add(request);
		}

		//一定要保证在主线程中调用, 所以Update()中操作
		public void BeginSend()
		{
			// One send at a time; queued messages wait for an Update after EndSend clears the
			// flag.
			if (_beginSend)
			{
				return;
			}

			// ppos marks the first unsent byte; frames are appended at the end and the send starts
			// from ppos. Example: 30 unsent bytes at position 50 of 80 plus a new 40-byte frame
			// gives length 120, and bytes 50 to 119 are sent.
			long ppos = _packStream.Position;
			while (_sendList.Count > 0)
			{
				PackMessage(_sendList.Pop());
			}
			
			if (ppos < _packStream.Length)
			{
				_packStream.Position = ppos;
				DoBeginSend();
			}
		}

		void DoBeginSend()
		{
			byte[] array = _packStream.GetBuffer();
			int offset = (int)_packStream.Position;
			int size = (int)(_packStream.Length - offset);

			_beginSend = true;
			try
			{
				_client.Client.BeginSend(array, offset, size, SocketFlags.None, _sendCallback, null);
			}
			catch (System.Exception e)
			{
				LogError("BeginSend()", e);
				_beginSend = false;
				Disconnect(true);
			}
		}

		void EndSend(IAsyncResult ar)
		{
			int len = 0;
			try
			{
				len = _client.Client.EndSend(ar);
			} 
			catch (System.Exception e)
			{
				LogError("EndSend()", e);
				Disconnect(true);
				_beginSend = false;
				return;
			}

			//当与其连接的Server端被断开则发出的数据为 0
			if (len <= 0)
			{
				LogError("BeginSend len <= 0");
				Disconnect(true);
				_beginSend = false;
				return;
			}

			//数据包发送成功, 数据包中的剩下的数据
			if (_packStream.Position + len >= _packStream.Length)
			{
				_packStream.SetLength(0);
			}
			else
			{
				_packStream.Position += len;
			}
			_beginSend = false;
		}
		#endregion Send Methods
		#region Pack

		/// <summary>
		/// Written as zeros ahead of the body, then overwritten in place once sizes are known.
		/// </summary>
		byte[] _packHeader = new byte[12];

		#region Pack
		void PackMessage(IProtoObject protoObj)
		{
			//序列化整个Message对象, 包括_head
			long head = _packStream.Seek(0, SeekOrigin.End);
			_packStream.Write(_packHeader, 0, _packHeader.Length);
			Serializer.Serialize(_packStream, protoObj);

			// Includes the 12-byte header: a 20-byte protobuf body gives 32, stored as 32, 0 at
			// head and head+1, and 30 at head+6.
			long bodySize = _packStream.Position - head;
			uint msgId = protoObj.p_msgId;
			byte[] bytes = _packStream.GetBuffer();
			bytes[head] = (byte)(bodySize);
			bytes[head + 1] = (byte)((bodySize >> 8) & 0xFF);

			// type
			bytes[head + 2] = (byte)(msgId & 0xFF);
			bytes[head + 3] = (byte)((msgId >> 8) & 0xFF);
			bytes[head + 4] = (byte)((msgId >> 16) & 0xFF);
			bytes[head + 5] = (byte)((msgId >> 24) & 0xFF);

			bytes[head + 6] = (byte)(bodySize - 2);
			bytes[head + 7] = (byte)((bodySize - 2 >> 8) & 0xFF);
			bytes[head + 8] = 0;
			bytes[head + 9] = 0;
			bytes[head + 10] = 0;
			bytes[head + 11] = 0;
			//head, head+1代表整个IProtoObject对象长度
			//				即包头和包体长度, 包含head本身2byte
			//head+2, head+3, head+4, head+5为IProtoObject对象中的type
			//head+6, head+7为Head对象的长度.也就是Message对象的长度。(IProtoObject对象长度 - 2)
			//head+8, head+9, head+10, head+11; 预留
		}
		#endregion

		#region Lzo

		/// <summary>
		/// Shared scratch for every decompressed frame; results longer than it are rejected.
		/// </summary>
		byte[] _lzoBytes = new byte[BufferSize];

		#endregion Lzo

		#endregion Pack

		#region Unpack
		/// <summary>
		/// Consumes at most one frame per call and returns true only when one was read whole. A
		/// header whose body is incomplete is kept in _msgLength, so later calls wait for the body
		/// without rereading it.
		/// </summary>
		public bool BeginRead()
		{
			//消息已读取完毕
			if (_msgLength <= 0)
			{
				//整条消息长度
				int msgLen = UnpackHeader();
				// A too-short length drops the link, since the following bytes cannot be framed.
				if (msgLen < 0)
				{
					LogError("invalid message length");
					Disconnect(true);
					return false;
				}
				if (msgLen > 0)
				{
					if (!UnpackData(msgLen))
					{
						_msgLength = msgLen;
						return false;
					}

					return true;
				}
				// 0 means fewer than two bytes are buffered.
				return false;
			}
			
			if (UnpackData(_msgLength))
			{
				_msgLength = 0;
				return true;
			}
			return false;
		}

		int UnpackHeader()
		{
			byte[] bytes = null;
			int offset = 0;
			//GetSizeDatas 在吐出完整一条 Message 数据时将该 Message 数据从 _receiveBuff 移除
			//若 _receiveBuff 没有完整的 Message 则确认 ！可用 则返回 False
			if (_receiveBuff.GetSizeDatas(ref bytes, HeadSize, ref offset))
			{
				_receiveBuff.ReadMove(HeadSize);
				// Example: bytes 0x28, 0x00 give length 40, so UnpackData waits for 38 more bytes.
				int msgLen = BitConverter.ToUInt16(bytes, offset);
				if (msgLen < MinMessageSize)
				{
					return -1;
				}
				return msgLen;
			}
			return 0;
		}

		bool UnpackData(int msgLength)
		{
			byte[] bytes = null;
			int offset = 0;
			// The length counts its own 2 bytes, which UnpackHeader already consumed.
			int size = msgLength - HeadSize;
			if (!_receiveBuff.GetSizeDatas(ref bytes, size, ref offset))
			{
				return false;
			}

			_receiveBuff.ReadMove(size);
			// A first body byte of 1 marks a compressed body. Next come a 4-byte message id, 6
			// more bytes, then the protobuf payload; length 40 leaves 37 bytes after the flag and
			// 27 of payload.
			bool isLzo = bytes[offset] == 1;
			offset++;
			size--;

			if (isLzo)
			{
				int lzoLen;
				try
				{
					lzoLen = MiniLZO.Decompress(bytes, offset, size, _lzoBytes);
				}
				catch (System.Exception e)
				{
					LogError("MiniLZO.Decompress()", e);
					// Returns true because the frame's bytes are already consumed; it is dropped
					// and reading goes on with the next frame.
					return true;
				}

				// At least 10 bytes are needed for the id and the skipped header bytes.
				if (lzoLen < 10 || lzoLen > _lzoBytes.Length)
				{
					LogError("invalid decompressed length: " + lzoLen);
					return true;
				}
				
				int off2 = 0;
				uint msgId = BitConverter.ToUInt32(_lzoBytes, off2); off2 += 10;
				lzoLen -= 10;
				ReceiveBuffer(msgId, _lzoBytes, off2, lzoLen);
			}
			else
			{
				uint msgId = BitConverter.ToUInt32(bytes, offset); offset += 10;
				size -= 10;
				ReceiveBuffer(msgId, bytes, offset, size);
			}
			return true;
		}

		void ReceiveBuffer(uint msgId, byte[] buffer, int offset, int length)
		{
			TCP.ReceiveBuffer(msgId, buffer, offset, length);
		}
		#endregion Unpack

		public void Update()
		{
			// Nothing is sent or read unless Connected, including while Disconnecting.
			if (!isConnected)
			{
				return;
			}

			BeginSend();

			// Reads up to 11 frames per call, one here and up to ten in the loop, stopping at the
			// first incomplete frame.
			bool success = BeginRead();
			if(success)
			{
				for(int i=0; success && i < 10; success = BeginRead(), i++)
				{
					//防止线程堵塞一次处理几条消息
 				}
			}
		}

		void Log(string msg, System.Exception e = null)
		{
			if (e != null)
			{
				Debug.Log("[socket] " + msg + ", exception: " + e);
			}
			else
			{
				Debug.Log("[socket] " + msg);
			}
		}

		void LogError(string msg, System.Exception e = null)
		{
			if (e != null)
			{
				Debug.LogError("[socket] " + msg + ", exception: " + e);
			}
			else
			{
				Debug.LogError("[socket] " + msg);
			}
		}

		void LogWarning(string msg, System.Exception e = null)
		{
			if (e != null)
			{
				Debug.LogWarning("[socket] " + msg + ", exception: " + e);
			}
			else
			{
				Debug.LogWarning("[socket] " + msg);
			}
		}
	}

}
