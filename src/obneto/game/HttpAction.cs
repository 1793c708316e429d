/*
 * Represents one named server action and its parameters. Start checks the name and hands the
 * action to HttpActionQueue, which merges it into a batched request. The queue later passes the
 * action's part of the reply to _handleActionData. That method stores code, message and data, then
 * runs the virtual success or fail hook, the matching callback and the general callback, in that
 * order. A code of 200 counts as success.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game
{
	public class HttpAction
	{
		#region // define
		public string name;
		
		public IDictionary<string, object> param;

		#endregion
	

		#region //receive
		private bool isDone;
		public string message ;
		private IDictionary<string, object> data;
		public int code;
		private IDictionary<string, object> actionData;
		#endregion
		
		public int timeout;
		public Action<HttpAction> callback;
		public Action<HttpAction> successCallback;
		public Action<HttpAction> failCallback;
		
		public HttpRemoting _rem;

		/// <summary>
		/// Leaves name and param null, so a caller or subclass must set them before Start;
		/// HttpActionPro sets both.
		/// </summary>
		public HttpAction()
		{
			isDone = false;
			message = string.Empty;
			data = null;
			code = -1;
			actionData = null;
			timeout = 0;
			callback = null;
			successCallback = null;
			failCallback = null;
		}
		
		public HttpAction(string name)
		{
			this.name = name;
			this.param = new Dictionary<string, object> ();			
			isDone = false;
			message = string.Empty;
			data = null;
			code = -1;
			actionData = null;
			timeout = 0;
			callback = null;
			successCallback = null;
			failCallback = null;
		}
		#region /// Funtions 
		public bool IsSuccess()
		{
			return code == 200;
		}
		public int GetCode()
		{
			return code;
		}
		
		public string GetMessage()
		{
			return message ;
		}
		
		public IDictionary<string, object> GetData()
		{
			return data;
		}
		/// <summary>
		/// Reports the progress of the shared batch request, since the queue gives every action in
		/// one batch the same HttpRemoting. Returns 0 before the action is queued.
		/// </summary>
		public float GetProgress()
		{
			if (_rem!=null)
			{
				return this._rem.GetProgress();
			}
			return 0.0f;
		}
		
		private void _readyStart(IDictionary<string, object> param)
		{
		}
		
		public virtual void Start()
		{
			if(string.IsNullOrEmpty(name))
			{
				Functions.PrintError("action name is empty");
				return;
			}
			this._readyStart(param) ;
			this._doStart() ;
		}
		
		private void _doStart()
		{
			HttpActionQueue.AddAction(this);
		}

		
		/// <summary>
		/// Fills the per-action dictionary the queue builds. HttpActionPro overrides this to send
		/// its request object as params.
		/// </summary>
		virtual public void _appendActionParams(IDictionary<string, object> param)
		{
			param["name"] = this.name;
			param["params"] = this.param;
		}

		/// <summary>
		/// Expects code, message and data keys; the data cast throws if data is anything but null
		/// or a dictionary. On failure, an empty message is replaced by a server-error text
		/// containing the code.
		/// </summary>
		public void _handleActionData(IDictionary<string, object> actionData)
		{
			int code = Convert.ToInt32(actionData["code"]);
			string message = (string)actionData["message"];
			object data = actionData["data"];
			
			this.isDone = true ;
			this.code = code;
			this.message = message;
			this.data = (IDictionary<string, object>)data;
			this.actionData = actionData;
			if( IsSuccess())
			{
				
				_actionSuccess();
				if(successCallback != null)
				{
					successCallback(this);
				}
			}
			else
			{
				if(string.IsNullOrEmpty(this.message))
				{
					this.message =  string.Format("服务器{0}错误", code);
				}
				_actionFail();
				if(failCallback != null)
				{
					failCallback(this);
				}
				
			}
			if(callback != null)
			{
				callback(this);
			}
		}

		public virtual void _actionSuccess()
		{
			UnityEngine.Debug.Log("action success");
		}
		
		public virtual void _actionFail()
		{
			UnityEngine.Debug.LogWarning("action fail");
		}
		#endregion 
		
	}
}
