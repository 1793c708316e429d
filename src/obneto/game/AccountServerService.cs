/*
 * Builds a user registration request for the account gateway. SetUsername stores the credentials,
 * _readyStart adds them to the request with the password hashed by FileUtils.MD5, and
 * _serviceSuccess saves the unhashed pair through UsernameUtil.
 */
using UnityEngine;
using System.Collections.Generic;
using obneto.game;

namespace obneto.game
{
	public class AccountServerService : HttpService
	{
		public string _username;

		public string _password;
		public AccountServerService()
		{
			this.SetGatewayAccount();
			this.command = "user/user/register";
			this.timeout = 10;
		}
		
		public virtual void SetUsername(string username, string password)
		{
			this._username = username;
			this._password = password;
		}
		
		public override void _readyStart(Dictionary<string, object> requestParams, Dictionary<string, object> requestData)
		{
			// With an empty password, no account entry is sent and _serviceSuccess saves nothing,
			// so SetUsername must run before the request starts.
			if(!string.IsNullOrEmpty(this._password))
			{
				string md5 = FileUtils.MD5(this._password);
				string channelIdStr = App.channelId;
				
				Dictionary<string, object> accountDic = new Dictionary<string, object>() ;
				accountDic.Add("username" , this._username);
				accountDic.Add("password" , md5);
				accountDic.Add("channelId" , channelIdStr);
				requestData.Add("account" , accountDic);
			}			
		}
		
		public override void _serviceSuccess()
		{
			if(!string.IsNullOrEmpty(this._password))
			{
				UsernameUtil.SetUsername(this._username, this._password);
			}
		}
	}
}
