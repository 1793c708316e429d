/*
 * Maintains a client TCP connection that wraps outgoing protobuf requests in a 12-byte header and
 * splits incoming bytes back into messages. connect picks the address family, waits up to one
 * second for the socket, then starts a chain of asynchronous reads: each ReadComplete parses what
 * arrived and issues the next BeginRead. Per-frame update calls lazily start a background sender
 * thread that drains the base class's send queue while _connected holds. The read callback, the
 * sender thread and disconnect all lock on _stream around reads, writes and disposal, and any read
 * or write failure ends in disconnect.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using System.Text.RegularExpressions;
using obneto.game.tcp.pro;

namespace obneto.game.tcp.pro
{
    public class GTCPConnectionClient : GTCPConnection, IGUpdateListener
    {
        public string ip = String.Empty;
        public int port;

        /// <summary>
        /// Size of each of the three buffers. One read takes at most this many bytes, and a sent
        /// frame (payload plus 12 header bytes) must fit in _sendBuffer.
        /// </summary>
        public const int bufferSize = 65536;
        byte[] _receiveBuffer = new byte[bufferSize];
        byte[] _sendBuffer = new byte[bufferSize];

        /// <summary>
        /// Holds a frame split across two reads: the header and body bytes gathered so far, with
        /// _receiveTokenSize counting them. Zero means no frame is pending.
        /// </summary>
        byte[] _receiveTokenBuffer = new byte[bufferSize];
        int _receiveTokenSize;

        TcpClient _client;
        NetworkStream _stream;

        Thread _sendMessagesThread;

        /// <summary>
        /// True from a successful connect until onDisconnect. It keeps the sender loop running, and
        /// update uses it to notice a socket that dropped.
        /// </summary>
        private bool _connected;

        /// <summary>
        /// Records whether the connect wait was signalled within one second. It is only exposed and
        /// logged; success is decided by _client.Connected.
        /// </summary>
        private bool _connecting;

        private CONNECTION_STATE _state;

        public GTCPConnectionClient(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
        }

        public bool connecting
        {
            get { return _connecting; }
        }

        public CONNECTION_STATE state
        {
            get { return _state; }
        }

        public void reset()
        {
            // The state is left alone during a live or pending connection, so only a finished or
            // failed connection returns to NOTHING.
            if (_connected || _connecting)
                return;
            _state = CONNECTION_STATE.NOTHING;
        }

        // 供游戏修改
        public static string GetIPv6(string mHost, string mPort)
        {
            // The result has the form host&&tag. getIPType switches family only for the tag ipv6,
            // so this ipv4 tag keeps IPv4 and the given host.
            return mHost + "&&ipv4";
        }

        /// <summary>
        /// Defaults to IPv4 and the given address. It splits GetIPv6's result on "&amp;&amp;", so
        /// "host&amp;&amp;ipv6" yields host with InterNetworkV6, and any other tag or a missing tag
        /// keeps the defaults.
        /// </summary>
        private void getIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
        {
            mIPType = AddressFamily.InterNetwork;
            newServerIp = serverIp;
            try
            {
                string hostInfos = GetIPv6(serverIp, serverPorts);
                if (!string.IsNullOrEmpty(hostInfos))
                {
                    string[] strArr = Regex.Split(hostInfos, "&&");
                    if (strArr != null && strArr.Length >= 2)
                    {
                        string type = strArr[1];
                        if (type == "ipv6")
                        {
                            newServerIp = strArr[0];
                            mIPType = AddressFamily.InterNetworkV6;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure here is logged and leaves the defaults, so connect still tries IPv4.
                Debugger.LogError("GetIPv6 error:" + e);
            }
        }

        public override bool connect()
        {
            Debug.Log("Connecting... " + ip + " : " + port);
            _state = CONNECTION_STATE.CONNECTING;
            // Cleared before each attempt so a stale value from an earlier try is not reported.
            _connecting = false;
            try
            {
                string serverIp = ip;
                string newServerIp = string.Empty;
                AddressFamily mIPType = AddressFamily.InterNetwork;
                getIPType(serverIp, port.ToString(), out newServerIp, out mIPType);
                if (!string.IsNullOrEmpty(newServerIp))
                {
                    serverIp = newServerIp;
                }
                // The TcpClient is built for the chosen family, so an IPv6 address needs the
                // InterNetworkV6 result from getIPType.
                _client = new TcpClient(mIPType);
                _client.NoDelay = true;
                // Non blocking
                IAsyncResult result = _client.BeginConnect(serverIp, port, null, null);

                // Blocks the caller for at most one second. If the connect is still pending then,
                // _client.Connected is false below and the attempt counts as failed.
                _connecting = result.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(1));
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
                _state = CONNECTION_STATE.CONNECTFAIL;
                _connected = false;
                return false;
            }

            if (_client.Connected)
            {
                _state = CONNECTION_STATE.CONNECTED;
                // The stream is fetched only after a confirmed connection. Every later
                // lock(_stream) depends on it, so disconnect before any successful connect has no
                // stream to lock.
                _stream = _client.GetStream();
                AsyncCallback readCallback = new AsyncCallback(ReadComplete);
                lock (_stream)
                {
                    // Starts the read chain; ReadComplete issues each following BeginRead itself.
                    _stream.BeginRead(_receiveBuffer, 0, bufferSize, readCallback, null);
                }
                _connected = true;
                onConnect();
                return true;
            }
            else
            {
                _state = CONNECTION_STATE.CONNECTFAIL;
                _connected = false;
                return false;
            }
        }

        public override bool connect(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
            return connect();
        }

        public override void disconnect()
        {
            // Closing happens only if something is still open. The state becomes DISCONNECTED
            // either way, so repeated calls are harmless for the state.
            if (_connected || _client.Connected)
            {
                onDisconnect();
                _client.Close();
            }
            _state = CONNECTION_STATE.DISCONNECTED;
        }

        /// <summary>
        /// Runs the disconnect bookkeeping and disposes the stream without closing _client, then
        /// returns the state to NOTHING so reset-style logic treats it as fresh.
        /// </summary>
        public void Logindisconnect()
        {
            onDisconnect();
            _state = CONNECTION_STATE.NOTHING;
        }

        protected override void onConnect()
        {
            base.onConnect();
            Debug.Log("Connected " + ip + " : " + port + " " + _client.Connected);
        }

        protected override void onDisconnect()
        {
            base.onDisconnect();
            // Clearing _connected here ends the sender thread's loop after its current pass.
            _connected = false;
            _connecting = false;

            // The stream is disposed under its lock so an in-flight write or read setup on another
            // thread does not overlap disposal.
            lock (_stream)
            {
                _stream.Dispose();
                _stream.Close();
            }
            Debug.Log("Disconnected " + ip + " : " + port);
        }

        public bool isConnected()
        {
            return _connected;
        }

        #region IGUpdateListener implementation
        public void update(float deltaTime)
        {
            // _connected still true while the socket reports disconnected means the drop was not
            // seen by the read or write path, so it is closed here on the main loop.
            if (_connected && _client.Connected == false)
            {
                // Abnormal disconnect.
                disconnect();
                return;
            }

            if (_connected == false)
            {
                return;
            }

            messageProcess();
        }
        #endregion

        public void messageProcess()
        {
            // Only one sender thread exists at a time. sendMessages clears the field when it
            // exits, so the next update after a reconnect starts a new one.
            if (_sendMessagesThread == null)
            {
                _sendMessagesThread = new Thread(sendMessages);
                _sendMessagesThread.Start();
            }
        }

        /// <summary>
        /// Runs on the background thread. It polls the base class's queue every millisecond and
        /// writes each message as one frame until _connected turns false or a write throws.
        /// </summary>
        private void sendMessages()
        {
            int sendHead = 12;

            try
            {
                while (_connected)
                {
                    int length = 0;
                    // length is the number of entries in msgs to send; the loop below uses it
                    // rather than the array length.
                    GTCPMessage[] msgs = getAllSendMessages(out length);

                    if (msgs != null)
                    {
                        MemoryStream stream = new MemoryStream();

                        for (int i = 0; i < length; i++)
                        {
                            GTCPMessage msg = msgs[i];
                            ProtoBuf.Serializer.Serialize(stream, msg.request);
                            byte[] buffer = stream.ToArray();

                            // This local shadows the class constant. For a 20-byte payload it is
                            // 32, written as bytes 32,0 at offsets 0–1 and 30,0 at offsets 6–7.
                            int bufferSize = buffer.Length + sendHead;

                            // Header layout is little-endian: total length (2 bytes), message id
                            // (4), total length minus 2 (2), then four zero bytes. Totals must
                            // stay below 65536 to fit the two length bytes.
                            _sendBuffer[0] = (byte)(bufferSize);
                            _sendBuffer[1] = (byte)((bufferSize >> 8) & 0xff);

                            _sendBuffer[2] = (byte)(msg.msgId & 0xff);
                            _sendBuffer[3] = (byte)((msg.msgId >> 8) & 0xff);
                            _sendBuffer[4] = (byte)((msg.msgId >> 16) & 0xff);
                            _sendBuffer[5] = (byte)((msg.msgId >> 24) & 0xff);

                            _sendBuffer[6] = (byte)(bufferSize - 2);
                            _sendBuffer[7] = (byte)((bufferSize - 2 >> 8) & 0xff);

                            _sendBuffer[8] = 0;
                            _sendBuffer[9] = 0;

                            _sendBuffer[10] = 0;
                            _sendBuffer[11] = 0;

                            Array.Copy(buffer, 0, _sendBuffer, sendHead, buffer.Length);

                            lock (_stream)
                            {
                                // The whole frame is written in one call under the stream lock, so
                                // frames from this thread are not interleaved with stream
                                // disposal.
                                _stream.Write(_sendBuffer, 0, bufferSize);
                            }
                            // Empties the reused MemoryStream; without it, ToArray on the next
                            // message would also return the earlier payloads.
                            stream.SetLength(0);
                        }
                    }
                    Thread.Sleep(1);
                }
            }
            catch (Exception ex)
            {
                // A write failure tears down the connection; the read side then fails and stops
                // its chain too.
                disconnect();
                Debug.Log("write connect break:" + connecting + " ,ex:" + ex.ToString());
                
                Debug.LogWarning(ex);
                if (ex is IOException || ex is SocketException)
                {
                    Debug.Log("reconnect……write");
                }
            }


            // Cleared after the loop so messageProcess can start a fresh thread for a later
            // connection.
            _sendMessagesThread = null;
        }


        private void OnWrite(IAsyncResult r)
        {
            lock (_stream)
            {
                try
                {
                    NetworkStream stream = (NetworkStream)r.AsyncState;

                    stream.EndWrite(r);
                }
                catch (Exception ex)
                {
                    Debug.Log("OnWrite Exception=== " + ex.ToString());
                    throw ex;
                }

            }

        }
        
        private void OnSend(IAsyncResult r)
        {
            lock (_stream)
            {
                try
                {
                    int len = _client.Client.EndSend(r);

                    if (len <= 0)
                    {
                        throw new SocketException();
                    }
                }
                catch (Exception ex)
                {
                    Debug.Log("e===" + ex.ToString());
                    throw ex;
                }

            }

        }

        private static int ReconnectTimer = 0;
        /// <summary>
        /// Completion callback for each BeginRead. It finishes a frame held over from the last
        /// read, dispatches every complete frame in this chunk, saves a trailing partial frame, and
        /// then issues the next read.
        /// </summary>
        private void ReadComplete(IAsyncResult ar)
        {
            int bytesRead = 0;


            // readStat is 0 while a chunk is being parsed and set to 1 only once parsing
            // succeeded.
            readStat = 0;
            try
            {
                lock (_stream)
                { 

                    bytesRead = _stream.EndRead(ar);
                    // A zero-byte read means the peer closed the connection; throwing sends it to
                    // the catch path, which disconnects.
                    if (bytesRead <= 0)
                    {
                        Debug.Log("bytesRead:" + bytesRead);
                        throw new IOException("connection closed");
                    }
                }
                int bufferIndex = 0;
                int headSize = 12;
              

                // First finish a partial header. Example: 5 header bytes held and 100 bytes read
                // gives headNeed 7, so the token holds 12 bytes and parsing of this chunk resumes
                // at index 7.
                if (_receiveTokenSize > 0 && _receiveTokenSize < headSize)
                {
                    int headNeed = Math.Min(headSize - _receiveTokenSize, bytesRead);
                    Array.Copy(_receiveBuffer, 0, _receiveTokenBuffer, _receiveTokenSize, headNeed);
                    _receiveTokenSize += headNeed;
                    bufferIndex = headNeed;
                }

                if (_receiveTokenSize >= headSize)
                {
                    // BitConverter uses the machine's byte order. This matches the little-endian
                    // order used when sending on little-endian hosts.
                    ushort aLength = BitConverter.ToUInt16(_receiveTokenBuffer, 0);
                    uint msgId = BitConverter.ToUInt32(_receiveTokenBuffer, 2);
                    ushort sequenceId = BitConverter.ToUInt16(_receiveTokenBuffer, 6);
                    int retCode = BitConverter.ToInt32(_receiveTokenBuffer, 8);

                    // A length below the header size could never advance the parser, so it is
                    // rejected and the connection is closed.
                    if (aLength < headSize)
                    {
                        throw new InvalidDataException("invalid message length:" + aLength);
                    }

                    // Body still incomplete: everything left in this chunk is appended to the
                    // token, and the loop below is skipped because bufferIndex reaches bytesRead.
                    if (bytesRead - bufferIndex < aLength - _receiveTokenSize)
                    {
                        Array.Copy(_receiveBuffer, bufferIndex, _receiveTokenBuffer, _receiveTokenSize, bytesRead - bufferIndex);
                        _receiveTokenSize += bytesRead - bufferIndex;
                        bufferIndex = bytesRead;
                    }
                    else
                    {
                        // Continuing the example with length 40: bodyNeed is 28, the body goes to
                        // readMessage from offset 12, and parsing resumes at index 35 with the
                        // token emptied.
                        int bodyNeed = aLength - _receiveTokenSize;
                        Array.Copy(_receiveBuffer, bufferIndex, _receiveTokenBuffer, _receiveTokenSize, bodyNeed);
                        bufferIndex += bodyNeed;
                        readMessage(msgId, _receiveTokenBuffer, headSize, aLength - headSize);
                        _receiveTokenSize = 0;
                    }
                }

                // Parses whole frames directly from _receiveBuffer; each pass advances by the
                // frame's total length.
                while (bufferIndex < bytesRead)
                {
                    // Fewer than 12 bytes remain, so the header fragment is saved; the next call
                    // completes it in the first step.
                    if (bytesRead - bufferIndex < headSize)
                    {
                        _receiveTokenSize = bytesRead - bufferIndex;
                        Array.Copy(_receiveBuffer, bufferIndex, _receiveTokenBuffer, 0, _receiveTokenSize);
                        break;
                    }
                    ushort aLength = BitConverter.ToUInt16(_receiveBuffer, bufferIndex + 0);
                    uint msgId = BitConverter.ToUInt32(_receiveBuffer, bufferIndex + 2);
                    ushort sequenceId = BitConverter.ToUInt16(_receiveBuffer, bufferIndex + 6);
                    int retCode = BitConverter.ToInt32(_receiveBuffer, bufferIndex + 8);

                    if (aLength < headSize)
                    {
                        throw new InvalidDataException("invalid message length:" + aLength);
                    }

                    // The frame runs past this chunk, so its header and partial body are saved and
                    // the second step finishes it next time.
                    if (bufferIndex + aLength > bytesRead)
                    {
                        _receiveTokenSize = bytesRead - bufferIndex;
                        Array.Copy(_receiveBuffer, bufferIndex, _receiveTokenBuffer, 0, _receiveTokenSize);
                        break;
                    }

                    readMessage(msgId, _receiveBuffer, bufferIndex + headSize, aLength - headSize);
                    bufferIndex += aLength;
                }
                readStat = 1;
                // Zeroed before reuse so the next chunk starts on a clear buffer.
                Array.Clear(_receiveBuffer, 0, _receiveBuffer.Length);
                // The callback delegate is created once and reused for every later read.
                if (ReadCallback == null)
                {
                    ReadCallback = new AsyncCallback(ReadComplete);
                }
                lock (_stream)
                {
                 	_stream.BeginRead(_receiveBuffer, 0, bufferSize, ReadCallback, null);
                }
            }
            catch (Exception ex)
            {
                Debug.Log("read connect break:" + connecting + " ,ex" + ex.ToString());
                disconnect();
                // An IOException, which covers a peer close, stops here after disconnect. Other
                // errors also reach ReadNull. Either way no new read is issued, so the chain ends.
                if ((ex is System.IO.IOException))
                {
                    Debug.Log("reconnect……read");
                    return;
                }
                ReadNull();
            }
        }

        private byte[] checkNull = new byte[1];
        AsyncCallback ReadCallback;
        private void ReadNull()
        {
        }

        /// <summary>
        /// Messages that bufferToMessage returns as null are dropped and never reach
        /// onReceiveMessage.
        /// </summary>
        protected void readMessage(uint ptcl, byte[] buffer, int index, int length)
        {
            GTCPMessage msg = bufferToMessage(ptcl, buffer, index, length);
            if (msg == null)
                return;

            onReceiveMessage(msg);
        }
        //重用
        protected virtual GTCPMessage bufferToMessage(uint msgid, byte[] buffer, int index, int length)
        {
            GTCPMessage msg = null;
            if (msg == null)
                return null;
            using (MemoryStream memStream = new MemoryStream(buffer, index, length))
            {
                try
                {
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    msg = null;
                }
            }
            return msg;
        }
        #region SocketState
        /// <summary>  
        /// 检查Socket的TCP 状态
        /// </summary>
        public bool CheckSocketState()
        {
            // Poll waits up to 1000 microseconds. It reports readable either when data is waiting
            // or when the peer closed, so a readable socket with nothing Available is treated as
            // closed.
            bool State = true;
            bool part1 = _client.Client.Poll(1000, SelectMode.SelectRead);   //判断连接状态是否被关闭（true=被关闭）  
            bool part2 = (_client.Client.Available == 0);                    //判睡Tcp实例中是否有可读的数据（true=没有）  
            bool part3 = !_client.Client.Connected;                          //判断是能够连接（true=未连接） 

            if ((part1 && part2) ||
                 part3
                    )
                State = false;
            else
                State = true;
            Debug.Log("check socket state isConnect=" + State);
            return State;
        }
        #endregion
    }
}
