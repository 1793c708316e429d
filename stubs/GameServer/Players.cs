// The game server stand-in (not the game's server): the players online in this run, for pushes to others.
using System.Collections.Generic;
using msgmodel;
using ProtoBuf;

namespace GameServer
{
	public partial class Server
	{
		readonly Dictionary<ulong, Session> _online = new Dictionary<ulong, Session>();

		// The profile of a player of this run, or null.
		User ProfileOf(ulong player)
		{
			User user;
			lock (_profiles) return _profiles.TryGetValue(player, out user) ? user : null;
		}

		// A push to a player's connection, if he is online.
		void Push(ulong player, IProtoObject message)
		{
			Session session;
			lock (_online)
			{
				if (!_online.TryGetValue(player, out session)) return;
			}
			Send(session, message);
		}
	}
}
