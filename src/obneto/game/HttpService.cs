/*
 * Base for requests that each send a single command. Subclasses set command, fill requestData in
 * _readyStart and react in _serviceSuccess or _serviceFail. Start builds an HttpRemoting against
 * the game or account gateway and sends requestParams. _serviceFinished runs the hook, sets isDone
 * and then calls callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using obneto.game;

namespace obneto.game
{
	public class HttpService
	{
		public Dictionary<string, object> requestParams ;
		public Dictionary<string, object> requestData ;
		private Boolean postError;
		public string command;
		
		public HttpRemoting remoting;
		public Action<HttpService> callback;
		public Action<bool> uicallback;
		public int timeout;
		
		public bool isDone;
		
		private bool isGatewayGame;
		
		public HttpService()
		{
			requestParams = new Dictionary<string, object>() ;
			requestData = new Dictionary<string, object>() ;
			// requestData is nested under the data key of requestParams, so anything added to
			// requestData is sent inside data.
			requestParams.Add("data" , requestData);
			
			postError = true;
			command = string.Empty;
			
			remoting = null ;
			callback = null ;
			timeout = 0 ;
			
			isDone = false;
			isGatewayGame = true;
		}

		virtual public void _readyStart(Dictionary<string, object> requestParams, Dictionary<string, object> requestData)
		{
			
		}
		
		public bool IsSuccess()
		{
			return remoting != null && remoting.IsSuccess() ;
		}
		
		
		/// <summary>
		/// Each call creates a new HttpRemoting with a new request id, while requestParams and
		/// requestData are reused as they stand.
		/// </summary>
		virtual public void Start()
		{
			this._readyStart(this.requestParams, this.requestData) ;
			
			remoting = new HttpRemoting() ;
			if(this.isGatewayGame)
			{
				remoting.gateway = HttpConfig.GetGatewayGame() ;
			}
			else
			{
				remoting.gateway = HttpConfig.GetGatewayAccount() ;
			}
			remoting.command = this.command ;
			// A timeout of 0 is passed through and leaves Http's default in place.
			remoting.timeout = timeout ;
			remoting.requestObj = requestParams;
			remoting.callback = _serviceFinished;
			remoting.Start();
		}
		
		public void _serviceFinished(HttpRemoting remot)
		{
			remoting = remot;
			if (remoting.IsSuccess())
			{
				_serviceSuccess();
			}
			else
			{
				_serviceFail();
			}
			isDone = true;
			if (this.callback != null)
			{
				callback(this);
			}
		}

		/// <summary>
		/// Returns 0 before a reply; afterwards it returns the remoting's code, which is 200 on
		/// success.
		/// </summary>
		public int GetCode()
		{
			if (remoting != null)
			{
				return remoting.code;
			}
			return 0;
		}
		
		public string GetMessage()
		{
			if (remoting != null)
			{
				return this.remoting.message ;
			}
			return string.Empty;
		}
		
		public void SetGatewayAccount()
		{
			this.isGatewayGame = false;
		}
		
		public void SetGatewayGame()
		{
			this.isGatewayGame = true;
		}

		virtual public void _serviceSuccess()
		{
		}

		virtual public void _serviceFail()
		{
			// postError is private and set only to true in the constructor, so every failure
			// reaches HttpConfig.PostError unless an override replaces this method.
			if (this.postError)
			{
				HttpConfig.PostError("Service", GetCode(), GetMessage());
			}
		}

		public object GetData()
		{
			if (remoting != null) {
				return remoting.data;
			}
			return null;
		}
	}
}
