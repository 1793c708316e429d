/*
 * Registers an account and, on success or a 501 failure, saves the credentials and WeChat avatar
 * locally. Set the credentials, platform address and WXResponse before the request starts, since
 * _readyStart and SaveData read them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace obneto.game{
	//注册
	public class AccountRegisterService: AccountServerService
	{
		public WechatResponse WXResponse;
        public string _platformAddress;

		public AccountRegisterService():base()
		{
            this.command = "user/user/register";
			timeout = 10;
            this._platformAddress = string.Empty;
		}

		public override void SetUsername(string username, string password)
		{
			this._username = username;
			this._password = password;
		}

        public void SetPlatformAddress(string pt)
        {
            this._platformAddress = pt;
        }

		public override void _readyStart(Dictionary<string, object> requestParams, Dictionary<string, object> requestData)
		{
            // Null or empty passwords are sent unchanged; any other password is sent as its MD5
            // digest.
            string passwordMD5 = string.IsNullOrEmpty(this._password) ? this._password : FileUtils.MD5(this._password);
			string channelId = App.channelId;

            Dictionary<string, object> account = new Dictionary<string, object>();

            account.Add("username", this._username);
            account.Add("password", passwordMD5);
			account.Add("channelId", channelId);
			account.Add("platformAddress", _platformAddress);
            requestData.Add("account", account);
		}

		public override void _serviceSuccess()
        {
            SaveData();
		}

		public override void _serviceFail()
		{
			base._serviceFail();
			// Code 501 is treated like success and still saves the entered data, after the base
			// failure handling has run.
			if(remoting.code == 501 ){
                SaveData();
            }
		}

        void SaveData(){
            // The plain password is stored, not the hash that was sent, and nothing is stored when
            // it is empty.
            if (!string.IsNullOrEmpty(this._password))
            {
                UsernameUtil.SetUsername(this._username, this._password);
            }

            if (WXResponse != null)
            {
                UsernameUtil.SetHeader(WXResponse.headimgTextureBytes);
            }
        }
	}
}
