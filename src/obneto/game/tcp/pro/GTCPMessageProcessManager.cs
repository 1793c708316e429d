/*
 * Registry from message id to a handler and a message type. processMessage looks up the handler by
 * the message's msgId and calls it, logging and dropping messages with no entry or a null handler.
 * createMessage builds a new instance of the registered type when that type derives from
 * GTCPMessage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;

namespace obneto.game.tcp.pro
{
	public class GTCPMessageProcessManager : IMsgProcessRegister, IMessageFactory
	{
		private class ProcessInfo
		{
			public Type messageType;
			public OnMsgProcess process;
			
			public ProcessInfo( Type t, OnMsgProcess p )
			{
				this.messageType = t;
				this.process = p;
			}
		}
		
		private Dictionary<uint, ProcessInfo> _msgProcessInfo = new Dictionary<uint, ProcessInfo>();
		
		public GTCPMessageProcessManager()
		{
			
		}

		public void processMessage( GTCPMessage msg )
		{
			if (msg == null)
			{
				return;
			}
			
			// The lookup uses msgId, which is the message's request id, not its response id.
			if (_msgProcessInfo.ContainsKey(msg.msgId) == false)
			{
				Debug.LogWarning("Message process not found. " + msg.msgId);
				return;
			}
			
			ProcessInfo info = _msgProcessInfo[msg.msgId];
			if (info == null)
			{
				Debug.LogError("Message process info is invalid. " + msg.msgId);
				return;
			}
			
			if (info.process == null)
			{
				Debug.LogError("Message process is invalid. " + msg.msgId);
				return;
			}
			
			info.process(msg);
		}
		
		#region IMsgProcessRegister implementation
		public void regMsgProcess( uint msgId, Type type, OnMsgProcess process )
		{
			// Registering an id again replaces the earlier handler and type, so the last
			// registration wins.
			if (_msgProcessInfo.ContainsKey(msgId))
			{
				this._msgProcessInfo[msgId] = new ProcessInfo(type, process);
			}
			else
			{
				this._msgProcessInfo.Add(msgId, new ProcessInfo(type, process));
			}
		}
		
		public void unregMsgProcess( uint msgId )
		{
			// Removing an id that was never registered does nothing.
			this._msgProcessInfo.Remove(msgId);
		}
		#endregion
		
		#region IMessageFactory implementation
		public GTCPMessage createMessage( uint msgId )
		{
			if (_msgProcessInfo.ContainsKey(msgId) == false)
			{
				Debug.LogWarning("Message process not found. " + msgId);
				return null;
			}
			
			ProcessInfo info = _msgProcessInfo[msgId];			
			if (info == null)
			{
				Debug.LogError("Message process is invalid. " + msgId);
				return null;
			}
            
			if (info.messageType == null)
			{
				Debug.LogError("Message type is invalid. " + msgId);
				return null;
			}
			
			// IsSubclassOf excludes GTCPMessage itself, so the registered type must be a derived
			// class.
			if (info.messageType.IsSubclassOf(typeof(GTCPMessage)) == false)
			{
				Debug.LogError("Message type is invalid. " + msgId + ", " + info.messageType);
				return null;
			}
			
			// Activator uses the type's public parameterless constructor and throws
			// MissingMethodException if there is none.
			GTCPMessage msg = Activator.CreateInstance(info.messageType) as GTCPMessage;
			return msg;
		}
		#endregion
	}
}
