/*
 * Base for handler groups: init calls release, binds an IMsgProcessRegister and then calls onInit,
 * where subclasses register handlers per message id through regMsgProcess. Before init, reg and
 * unreg only log an error and do nothing.
 */
using System;
using UnityEngine;

namespace obneto.game.tcp.pro
{
	public class GMsgProcess 
    {
		private IMsgProcessRegister _msgProcessRegister;
		
		public GMsgProcess()
		{
			
		}

        ~GMsgProcess()
        {
            // The finalizer runs on the GC finalizer thread, so release is called there as well.
            Debug.Log("GMsgProcess destroyed.");
            release();
        }

        public static T GetMessage<T>(GTCPMessage message) where T : GTCPMessage
        {
            // Returns null with an error logged when message is null or not a T, so callers must
            // check the result.
            if (message == null || (message is T) == false)
            {
                Debug.LogError("msg is invalid " + message);
                return null;
            }

            return message as T;
        }

		public void init( IMsgProcessRegister msgProcessRegister )
		{
            release();

			_msgProcessRegister = msgProcessRegister;

			onInit();
		}

		protected virtual void onInit()
		{

		}

		public void release()
		{
            if (_msgProcessRegister != null)
            {
                unregAllMessageProcess();
            }
      
		}
		
		protected void regMsgProcess( uint msgId, Type type, OnMsgProcess process )
		{
			if (_msgProcessRegister == null)
			{
				Debug.LogError("not init.");
				return;
			}
			
			_msgProcessRegister.regMsgProcess(msgId, type, process);
		}
		
		protected void unregMsgProcess( uint msgId )
		{
			if (_msgProcessRegister == null)
			{
				Debug.LogError("not init.");
				return;
			}
			
			_msgProcessRegister.unregMsgProcess(msgId);
		}

        private void unregAllMessageProcess()
		{

		}
	}
}
