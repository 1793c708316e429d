// The game server stand-in (not the game's server): the players online in this run, for pushes to others; what a
// player changes of its own profile (its name, its guide step) is kept for the run; and, for a test, a hand on a
// player's connection: drop it, or send the player back to the cover (DSCReturnLogin).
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

		[Answer]
		void ChangeName(Session session, CSChangeName change)
		{
			lock (_profiles)
			{
				User user;
				if (_profiles.TryGetValue(change.player_guid, out user))
				{
					user.name = change.name;
					user.changeName++;
				}
			}
			Send(session, Messages.Answer(typeof(SCChangeName), change));
		}

		[Answer]
		void UpdateGuidevar(Session session, CSUpdateGuidevar update)
		{
			lock (_profiles)
			{
				User user;
				if (_profiles.TryGetValue(update.player_guid, out user)) user.guideVar = update.guideVar;
			}
		}

		// Closes the player's connection (0: every player's), as a network loss would.
		public void Drop(ulong player)
		{
			foreach (Session session in InGame(player)) session.stream.Close();
		}

		// Sends the player (0: every player) back to the cover.
		public void ReturnLogin(ulong player)
		{
			foreach (Session session in InGame(player)) Send(session, new DSCReturnLogin());
		}

		List<Session> InGame(ulong player)
		{
			lock (_players)
			{
				var sessions = new List<Session>();
				foreach (KeyValuePair<ulong, Session> p in _players)
				{
					if (player == 0 || p.Key == player) sessions.Add(p.Value);
				}
				return sessions;
			}
		}
	}
}
