/*
 * Action that sends the current player's guid and name with a serial id, a signature and
 * Const.ServerId, using a timeout of 3.
 */
using msgmodel;
using ProtoBuf;
using UnityEngine;

namespace obneto.game
{
	public class RedPacketToMoneyAction : HttpAction
	{
		public RedPacketToMoneyAction(string serialId, string md5Sign ,string name = "RedPacketToMoneyAction") : base(name)
		{
			// A user profile must already be loaded, since its fields are read in the constructor.
			UserProfile userProfile = UserManager.GetUserProfile();
			ulong playeruid = userProfile.player_guid;
			string playername = userProfile.name;

            base.timeout = 3;
			param.Add("playeruid", playeruid);
			param.Add("playername", playername);
			param.Add("serialId", serialId);
			param.Add("md5Sign", md5Sign);
			param.Add("serverId",Const.ServerId);
		}
	}
}
