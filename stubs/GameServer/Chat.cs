// The game server stand-in (not the game's server): the chat lines players send in this run. A line goes as DSCSendChat
// to its channel's players: the broadcast (it costs chatAllCost diamonds) and the world to everyone online, a friend or
// team line to the players it names (a friend line naming none: to those the sender follows), each also to its sender.
// The broadcasts are kept for CSLoadChatBroadcast.
using System;
using System.Collections.Generic;
using System.Linq;
using msgmodel;

namespace GameServer
{
	public partial class Server
	{
		readonly List<ChatContent> _broadcasts = new List<ChatContent>();
		ulong _lastChat;

		[Answer]
		void SendChat(Session session, CSSendChat send)
		{
			User user = ProfileOf(session.player);
			var reply = new SCChatError { code = ResponseCode.success };
			if (user == null) reply.code = ResponseCode.chat_cannot_findplayer;
			else if (string.IsNullOrEmpty(send.chat_content)) reply.code = ResponseCode.chat_send_data_error;
			else if (send.channel_id == ChatChannel.chat_broadcast)
			{
				lock (_profiles)
				{
					if (user.diamond < _parameters.chatAllCost) reply.code = ResponseCode.chat_money_not_enough;
					else user.diamond -= _parameters.chatAllCost;
				}
				if (reply.code == ResponseCode.success) Push(user.player_guid, new DSCUserBase { user = new User { diamond = user.diamond } });
			}
			Send(session, reply);
			if (reply.code != ResponseCode.success) return;

			var line = new ChatContent
			{
				chat_guid = System.Threading.Interlocked.Increment(ref _lastChat), channel_id = send.channel_id, from_guid = user.player_guid, name = user.name, header = user.header,
				sex = user.sex, country = user.country, ladder_id = user.ladderId, chat_content = send.chat_content,
				send_time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
			};
			List<ulong> to;
			if (send.channel_id == ChatChannel.chat_broadcast || send.channel_id == ChatChannel.chat_all)
			{
				lock (_online) to = _online.Keys.ToList();
			}
			else if (send.to_guid.Count > 0 || send.channel_id != ChatChannel.chat_friend) to = send.to_guid.Concat(new[] { user.player_guid }).ToList();
			else
			{
				lock (_follows) to = _follows.Where(f => f.Item1 == user.player_guid).Select(f => f.Item2).Concat(new[] { user.player_guid }).ToList();
			}
			if (send.channel_id == ChatChannel.chat_broadcast)
			{
				lock (_broadcasts) _broadcasts.Add(line);
			}
			var push = new DSCSendChat { chat_content = line };
			if (send.channel_id == ChatChannel.chat_team) push.teamid = send.teamid;
			foreach (ulong player in to.Distinct()) Push(player, push);
		}

		[Answer]
		void LoadChatBroadcast(Session session, CSLoadChatBroadcast load)
		{
			var reply = new SCLoadChatBroadcast();
			lock (_broadcasts) reply.chats.AddRange(_broadcasts);
			Send(session, reply);
		}

		[Answer]
		void ChatPlayerInfo(Session session, CSChatPlayerInfo request)
		{
			User user = ProfileOf(request.from_guid);
			var reply = new SCChatPlayerInfo { from_guid = request.from_guid };
			if (user != null)
			{
				reply.name = user.name;
				reply.header = user.header;
				reply.ladder_id = user.ladderId;
				reply.fans = user.fansNum;
				reply.follows = user.followsNum;
				reply.country = user.country;
			}
			Send(session, reply);
		}
	}
}
