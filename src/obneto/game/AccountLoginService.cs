/*
 * Handles login to the account server. _readyStart puts the credentials stored by SetUsername into
 * the request data, so SetUsername must be called before the request is built, or null values are
 * sent. On success the credentials are saved through UsernameUtil. The response data is then
 * parsed into a new ClientProfile, which becomes UserManager's current profile.
 */
using UnityEngine;
using System.Collections.Generic;
using obneto.game.tcp.pro;

namespace obneto.game
{
    //登录
    public class AccountLoginService : AccountServerService
    {
        public AccountLoginService() : base()
        {
            this.command = "user/user/login";
			timeout = 10;
        }

        public override void SetUsername(string username, string password)
        {
            this._username = username;
            this._password = password;
        }

        public override void _readyStart(Dictionary<string, object> requestParams, Dictionary<string, object> requestData)
        {
            requestData.Add("username", this._username);
            requestData.Add("password", this._password);
        }

        public override void _serviceSuccess()
        {
            // Credentials are saved only after the server accepts them.
            UsernameUtil.SetUsername(this._username, this._password);
            object data = GetData();
            ClientProfile clientProfile = new ClientProfile();
            clientProfile.parseAsObject(data);
            UserManager.SetClientProfile(clientProfile);
        }
    }
}
