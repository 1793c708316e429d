/*
 * Builds the game-server login request. The username comes from role when it is set, otherwise
 * from the client profile uid and the current server's area id. The password is the fixed value
 * from GameRegisterService.GetPassword, the same one registration sends. The mac, device and area
 * id are added to the request, and success does nothing here.
 */
using msgmodel;
using UnityEngine;
using System.Collections.Generic;
using obneto.game.tcp.pro;

namespace obneto.game{
	//游戏服务器登录
    public class GameLoginService : GameServerService
	{
		public Dictionary<string,object> role;
		public string _username;

        public GameLoginService():base()
		{
            this.command = "user/user/login";
			this.role = null;
		}

		public override void _readyStart(Dictionary<string, object> requestParams, Dictionary<string, object> requestData)
		{
            Server server = ServerUtil.GetServer();
            ClientProfile clientProfile = UserManager.GetClientProfile();
			
			string username = null;

			// role must contain the current area id as a string key, or the lookup throws; e.g.
			// area 3 reads role["3"].
			if (role != null)
            {
				username = role[server.areaId.ToString()].ToString();
            }
            else
            {
				// E.g. uid 42 on area 3 gives "42_3", the same format GameRegisterService
				// registers.
				username = string.Format("{0}_{1}", clientProfile.uid,server.areaId.ToString());
            }

			this._username = username;
            string password = GameRegisterService.GetPassword();

			requestData.Add("username", username);
			requestData.Add("password", password);
            requestData.Add ("mac", App.GetMac ());
            requestData.Add ("device", App.getDevice());
			requestData.Add("areaId",server.areaId);
		}

		public override void _serviceSuccess()
		{
		}

        /// <summary>
        /// Returns the whole role map, not one entry, when it has a key for the current area;
        /// otherwise returns null, including when the map itself is null.
        /// </summary>
        public static Dictionary<string, object> FindRoleInClientProfile()
        {
            Server server = ServerUtil.GetServer();

            Dictionary<string, object> roleMap = UserManager.GetClientProfile().roleMap;
            if (roleMap != null)
            {
                if (roleMap.ContainsKey(server.areaId.ToString()))
                {
                    return roleMap;
                }
            }
            return null;
        }
	}
}
