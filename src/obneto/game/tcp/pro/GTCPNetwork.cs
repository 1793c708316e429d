/*
 * Facade over one ITCPConnection and a GTCPMessageProcessManager. It forwards connect, disconnect
 * and sends to the connection, and processMessage drains received messages and dispatches each to
 * its registered handler on the calling thread. Handler registration goes straight to the manager,
 * so it works whether or not a connection is set. Every connection operation does nothing beyond a
 * log line, or returns false, while no connection is set.
 */
using System;
using UnityEngine;

namespace obneto.game.tcp.pro
{
    public class GTCPNetwork : IMsgProcessRegister
    {
        public Action<bool> connectCallback;
        private ITCPConnection _connection = null;
        protected ITCPConnection connection
        {
            get { return _connection; }
        }

        private GTCPMessageProcessManager _messageProcessManager = new GTCPMessageProcessManager();

        public IMsgProcessRegister messageProcessManager
        {
            get { return _messageProcessManager; }
        }

        public IMessageFactory messageFactoryInterface
        {
            get { return _messageProcessManager; }
        }

        public void setConnection(ITCPConnection connection)
        {
            _connection = connection;
        }

        public void startup()
        {
            if (_connection == null)
            {
                return;
            }
            // connect runs only when connectCallback is set; without a callback, startup does not
            // connect.
            if (connectCallback != null)
            {
                connectCallback(connect());
            }
        }

        public void stop()
        {
            disconnect();
        }

        public bool connect() 
        {
            if (_connection == null)
            {
                return false;
            }
            bool b = _connection.connect();
            return b;
        }

        public bool connect( string ip, int port )
        {
            if (_connection == null)
            {
                return false;
            }
            return _connection.connect(ip, port);
        }

        public void disconnect()
        {
            if (_connection == null)
            {
                return;
            }
            _connection.disconnect();
        }

        public void sendMessage( GTCPMessage msg )
        {
            if (_connection == null)
            {
                Debug.Log("connection is null");
                return;
            }
            _connection.sendMessage(msg);
        }

        public void processMessage()
        {
            if (_connection == null)
            {
                return;
            }
            int length = 0;
            // Drains every queued received message at once; only the first length entries of the
            // array are valid.
            GTCPMessage[] msgs = _connection.getAllReceivedMessages(out length);
            if (msgs == null)
            {
                return;
            }
            for (int i = 0; i < length; i++)
            {
                // Messages are handled in arrival order; the manager logs and skips any with no
                // registered handler.
                _messageProcessManager.processMessage(msgs[i]);
            }
        }

        #region message process register

        public void regMsgProcess(uint msgId, Type type, OnMsgProcess process)
        {
            _messageProcessManager.regMsgProcess(msgId, type, process);
        }

        public void unregMsgProcess(uint msgId)
        {
            _messageProcessManager.unregMsgProcess(msgId);
        }

        #endregion
    }
}
