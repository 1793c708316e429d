// The game server stand-in (not the game's server): cashing out red packets. The TCP side issues a serial id and
// its md5 sign for a player's red packets (CSReqPickUpRedBag); the HTTP side's RedPacketToMoneyAction cashes them
// out once, given the serial id and sign issued to that player.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using msgmodel;

namespace GameServer
{
	public partial class Server
	{
		class RedBags
		{
			public ulong player;
			public int count;
			public string sign;
		}

		readonly Dictionary<string, RedBags> _redBags = new Dictionary<string, RedBags>(); // by serial id
		int _redBagSerials;

		// The player's red packets, at least the client parameters' pickup_redbag_limit of them, get a serial id.
		[Answer]
		void ReqPickUpRedBag(Session session, CSReqPickUpRedBag request)
		{
			User user = ProfileOf(request.player_guid);
			if (user == null || user.curRedBagCount < _parameters.pickup_redbag_limit || user.curRedBagCount <= 0)
			{
				Send(session, new SCReqPickUpRedBag { code = ResponseCode.not_enough_red_bag });
				return;
			}
			string serial, sign;
			lock (_redBags)
			{
				serial = request.player_guid + "-" + (++_redBagSerials);
				sign = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(serial + ":" + request.player_guid)));
				_redBags.Add(serial, new RedBags { player = request.player_guid, count = user.curRedBagCount, sign = sign });
			}
			Send(session, new SCReqPickUpRedBag { code = ResponseCode.success, serial_id = serial, md5_sign = sign });
		}

		// RedPacketToMoneyAction{playeruid, serialId, md5Sign, ...}: code 200 and the red packets leave the profile when
		// the serial id was issued to that player with that sign and not cashed out yet (the new count pushed as DSCUserBase);
		// else code 400.
		JsonObject RedPacketToMoney(JsonObject parameters)
		{
			string serial = (string)parameters["serialId"] ?? "";
			RedBags bags;
			lock (_redBags)
			{
				if (!_redBags.TryGetValue(serial, out bags) || bags.sign != (string)parameters["md5Sign"]
					|| bags.player.ToString() != parameters["playeruid"]?.ToString())
					return new JsonObject { ["code"] = 400, ["message"] = "red packets: wrong serial id or sign", ["data"] = new JsonObject() };
				_redBags.Remove(serial);
			}
			User user = ProfileOf(bags.player);
			user.curRedBagCount = Math.Max(0, user.curRedBagCount - bags.count);
			Push(bags.player, new DSCUserBase { user = new User { curRedBagCount = user.curRedBagCount } });
			return new JsonObject { ["code"] = 200, ["message"] = "", ["data"] = parameters };
		}
	}
}
