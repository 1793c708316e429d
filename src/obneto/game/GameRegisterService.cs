/*
 * Builds the game-server registration request. It is an "account" map holding a username made of
 * client uid and area id, the shared password, the profile username, the area id and the channel
 * id. The mac and device are added beside the map.
 */
using msgmodel;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace obneto.game{
	//游戏服务器注册
    public class GameRegisterService : GameServerService
	{
		public GameRegisterService():base()
		{
            this.command = "user/user/register";
		}

        /// <summary>
        /// Hashes a constant, so every call returns the same value for every user; login depends on
        /// this to match what registration sent.
        /// </summary>
        public static string GetPassword()
        {
            return FileUtils.MD5("GAME_PASSWORD_SEED");
        }

		public override void _readyStart(Dictionary<string, object> requestParams, Dictionary<string, object> requestData)
		{
            Server server = ServerUtil.GetServer();
            ClientProfile clientProfile = UserManager.GetClientProfile();

			string username = String.Format("{0}_{1}", clientProfile.uid.ToString(), server.areaId.ToString());
			string password = GameRegisterService.GetPassword();

            Dictionary<string, object> account = new Dictionary<string, object>();
            account.Add("username", username);
            account.Add("password", password);
            account.Add("channelUserUid", clientProfile.username);
            account.Add("areaId", server.areaId);

			account.Add("channelId",App.channelId);
			requestData.Add("account", account);
            requestData.Add("mac", App.GetMac());
            requestData.Add("device", App.getDevice());
		}
	}
}
