/*
 * Performs one JSON post to gateway/command and turns the reply into the code, message, data and
 * mapping fields. Start checks gateway and command, and adds the random id, the app info and a
 * version to requestObj. It then serializes requestObj with AsObject.ToJsonString and hands it to
 * an Http object. The Http callback routes to _remotingSuccess or _remotingFail, and both paths
 * end in one call to callback. Code 200 means success, while local failures set code 0 with a
 * descriptive message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

namespace obneto.game
{
	public class HttpRemoting
	{
		#region // define
		/// <summary>
		/// Only RESPONSE_TYPE_JSON parses the body; any other value keeps the raw text.
		/// </summary>
		public static int RESPONSE_TYPE_JSON = 0;
		
		public static int RESPONSE_TYPE_TEXT = 1;
		
		public static int RESPONSE_TYPE_FILE = 2;
		
		public string id;//随机产生
		public string command; //url
		public string gateway; //服务器地址
		public IDictionary<string, object> requestObj;
		public int responseType;
		public int timeout;
		#endregion
		
		#region //receive
		private Http _http;
		
		public int code;
		public string message;
		public object data;
		public string text;
		public object mapping;
		#endregion

		public Action<HttpRemoting> callback;

		public HttpRemoting()
		{
			// HttpActionQueue keys its batches by this id, and Start sends it inside requestObj.
			id = FunctionsExt.UUid();
			command = string.Empty;
			gateway = string.Empty;
			requestObj = null;
			responseType = RESPONSE_TYPE_JSON;
			timeout = 0 ;
			
			_http = null;
			
			code = 0;
			message = string.Empty;
			data = null;
			mapping = null;
			callback = null;
		}
		
		internal bool IsSuccess()
		{
			return code == 200;
		}
		
		internal int GetCode()
		{
			return code;
		}
		
		internal object GetData()
		{
			return data;
		}
		
		internal string GetMessage()
		{
			return message;
		}

		internal float GetProgress()
		{
			if (this._http != null) {
				return _http.GetProgress();
			}
			return 0.0f;
		}
		
		internal void Start()
		{
			// An empty gateway or command logs an error and returns without invoking callback.
			if(string.IsNullOrEmpty(gateway))
			{
				Functions.PrintError("HttpRemoting no gateway");
				return;
			}
			if(string.IsNullOrEmpty(command))
			{
				Functions.PrintError("HttpRemoting no command");
				return;
			}
			if(requestObj == null)
			{
				requestObj = new Dictionary<string, object>();
			}
			
			string uri = String.Format("{0}/{1}", this.gateway, this.command);
			
			requestObj["id"] = this.id;
			requestObj["info"] = HttpConfig.GetAppInfo();
			requestObj["version"] = "0.1";
			
			// A missing or null data key is sent as an empty string.
			if(!requestObj.ContainsKey("data") || requestObj["data"] == null)
			{
				requestObj["data"] = string.Empty;
			}
			
			_doPost(uri, this.requestObj);
		}
		
		
		private void _doPost(string url, IDictionary<string, object> requestObj)
		{
			_http = new Http(url) ;
			// A timeout of 0 keeps Http's own 5-second default.
			if(this.timeout > 0)
			{
				this._http.timeout = this.timeout ;
			}
			_http.callback = _remotingFinished;
			
			string requestText = _getRequestText(requestObj);
			_http.request = requestText;
			_logPost( url, requestText );
			
			_http.Start();
		}

		private string _getRequestText(IDictionary<string, object> requestObj)
		{
			string requestText = AsObject.ToJsonString(requestObj);
			return requestText;
		}
		
		private void _logPost(string url, string requestText )
		{
			
		}
		
		private void _logSuccess(string text)
		{
			
		}
		
		private void _logFail(string text)
		{
			
		}
		
		private void _remotingFinished(Http http)
		{
			if(http.isSuccess)
			{
				_remotingSuccess(http);
			}
			else
			{
				_remotingFail(http);
			}
		}
		
		private void _remotingSuccess(Http http)
		{
			// An empty body, a non-JSON body and a JSON object without code all report error code
			// 0 through _notifyError. Otherwise code is parsed as an integer, and message, data
			// and mapping are copied from the reply.
			int errorSize = 0;
			string text = http.www.text;
			_logSuccess(text);
			if (string.IsNullOrEmpty(text))
			{
				_notifyError(errorSize, "服务器错误\n" + "(response size = 0)");
				return;
			}
			if(responseType == RESPONSE_TYPE_JSON)
			{
				AsObject asObject = new AsObject();
				if(asObject.parseJsonStr( text ))
				{
					object code = asObject.GetProperty("code");
					object message = asObject.GetProperty("message");

					if( code != null)
					{
						this.code = int.Parse(code.ToString());
						if(message != null)
						{
							this.message = message.ToString();
						}
						this.data = asObject.GetProperty("data");
						this.mapping = asObject.GetProperty("mapping");
						
						
						_notifySuccess();
					}
					else {
						_notifyError(errorSize, "服务器错误\n" + "(code is null)");
					}
				}
				else {
					_notifyError(errorSize, "服务器错误\n" + "(response is not json str)");
				}
			}
			else {
				// Text and file responses count as success whenever the transport succeeded.
				this.code = 200;
				this.text = text;
				_notifySuccess();
			}
		}
		
		private void _notifySuccess()
		{
			_notifyCallback();
		}
		
		/// <summary>
		/// Transport failures and timeouts arrive here. They get code 0, with the Http error
		/// wrapped in a connection-failure message.
		/// </summary>
		private void _remotingFail(Http http)
		{
			_logFail(http.error);
			_notifyError(0, String.Format("服务器连接失败\n({0})", http.error));
		}

		private void _notifyError( int v, string mes)
		{
			this.code = v;
			this.message = mes;
			_notifyCallback();
		}
		
		private void _notifyCallback()
		{
			if(callback != null)
			{
				callback(this);
			}
		}
		
	}
}
