// The game server stand-in (not the game's server): follows, fans and likes between the players of this run, the
// players they look at and search, the recommended ones. The follows and likes are what the clients sent; a player's
// entry (Friend) is made from his profile when it is sent, from the other player's side (Follow, Fans, FollowFans).
using System;
using System.Collections.Generic;
using System.Linq;
using msgmodel;

namespace GameServer
{
	public partial class Server
	{
		const int FriendsPage = 20;   // entries of a CSFriendsInfo page (the client asks page after page until one is empty)
		const int Recommended = 6;    // players of a SCPushUser (the recommend grid's places)

		readonly HashSet<Tuple<ulong, ulong>> _follows = new HashSet<Tuple<ulong, ulong>>();           // (follower, followed)
		readonly HashSet<Tuple<ulong, ulong, DateTime>> _likes = new HashSet<Tuple<ulong, ulong, DateTime>>(); // (who, whom, day)

		bool Follows(ulong follower, ulong followed)
		{
			lock (_follows) return _follows.Contains(Tuple.Create(follower, followed));
		}

		bool LikedToday(ulong who, ulong whom)
		{
			lock (_likes) return _likes.Contains(Tuple.Create(who, whom, DateTime.Today));
		}

		// The other player as the viewer's entry, or null when neither follows the other.
		Friend FriendOf(ulong viewer, User other)
		{
			bool follow = Follows(viewer, other.player_guid), fan = Follows(other.player_guid, viewer);
			if (!follow && !fan) return null;
			Friend friend = Entry(other);
			friend.stats = follow && fan ? Friend.FriendStat.FollowFans : follow ? Friend.FriendStat.Follow : Friend.FriendStat.Fans;
			return friend;
		}

		Friend Entry(User user)
		{
			bool online;
			lock (_online) online = _online.ContainsKey(user.player_guid);
			return new Friend
			{
				uid = user.player_guid, name = user.name, header = user.header, sex = user.sex, country = user.country,
				ladderId = user.ladderId, ladderStar = user.ladderStar, maxPvpPoints = user.maxPvpPoints,
				fansNum = user.fansNum, followsNum = user.followsNum, likesNum = user.likesNum,
				onlineState = online ? OnlineStat.online : OnlineStat.offline,
			};
		}

		// The viewer's entry of the other player changed: DSCPItemArray of the Friend collection, an update or a removal.
		void PushFriend(ulong viewer, User other)
		{
			Friend friend = FriendOf(viewer, other);
			var items = new DSCPItemArray { op = friend == null ? DSCPItemArray.PItemOP.Delet : DSCPItemArray.PItemOP.Update, type = UserProfile.Friends_Type };
			items.opUids.Add(other.player_guid);
			if (friend != null) items.values.Add(Messages.Bytes(friend));
			Push(viewer, items);
		}

		// The counts shown on a player's own profile.
		void PushCounts(User user)
		{
			Push(user.player_guid, new DSCUserBase { user = new User { fansNum = user.fansNum, followsNum = user.followsNum, likesNum = user.likesNum } });
		}

		// A player came online or went: DSCFriendOnline to those he follows and those who follow him.
		void FriendOnline(ulong player, OnlineStat online)
		{
			List<ulong> others;
			lock (_follows) others = _follows.Where(f => f.Item1 == player || f.Item2 == player).Select(f => f.Item1 == player ? f.Item2 : f.Item1).Distinct().ToList();
			foreach (ulong other in others) Push(other, new DSCFriendOnline { uid = player, online = online });
		}

		// The connection of a player ended (unless he is on a newer one): he is offline.
		void Offline(Session session)
		{
			lock (_online)
			{
				Session now;
				if (!_online.TryGetValue(session.player, out now) || now != session) return;
				_online.Remove(session.player);
			}
			FriendOnline(session.player, OnlineStat.offline);
		}

		[Answer]
		void FriendsInfo(Session session, CSFriendsInfo request)
		{
			var reply = new SCFriendsInfo();
			List<ulong> players;
			lock (_follows)
			{
				players = request.type == 0
					? _follows.Where(f => f.Item1 == session.player).Select(f => f.Item2).ToList()
					: _follows.Where(f => f.Item2 == session.player).Select(f => f.Item1).ToList();
			}
			players.Sort();
			foreach (ulong player in players.Skip(request.groupI * FriendsPage).Take(FriendsPage))
			{
				User other = ProfileOf(player);
				if (other != null) reply.infos.Add(FriendOf(session.player, other));
			}
			Send(session, reply);
		}

		[Answer]
		void Follow(Session session, CSFollow follow)
		{
			User user = ProfileOf(session.player), other = ProfileOf(follow.follow_guid);
			var reply = new SCFollow { code = ResponseCode.success };
			if (user == null || other == null || user == other) reply.code = ResponseCode.follow_guid_error;
			else
			{
				lock (_follows)
				{
					if (!_follows.Add(Tuple.Create(user.player_guid, other.player_guid))) reply.code = ResponseCode.already_friend;
				}
			}
			if (reply.code == ResponseCode.success)
			{
				lock (_profiles)
				{
					user.followsNum++;
					other.fansNum++;
				}
				Changed(user, other);
			}
			Send(session, reply);
		}

		[Answer]
		void FollowCancel(Session session, CSFollowCancel cancel)
		{
			User user = ProfileOf(session.player), other = ProfileOf(cancel.friendUid);
			bool removed;
			lock (_follows) removed = user != null && other != null && _follows.Remove(Tuple.Create(user.player_guid, other.player_guid));
			if (removed)
			{
				lock (_profiles)
				{
					user.followsNum--;
					other.fansNum--;
				}
				Changed(user, other);
			}
			Send(session, new SCFollowCancel { code = removed ? ResponseCode.success : ResponseCode.not_friend });
		}

		// A follow between the two changed: both see the other's new entry and their own counts.
		void Changed(User user, User other)
		{
			PushFriend(user.player_guid, other);
			PushCounts(user);
			PushFriend(other.player_guid, user);
			PushCounts(other);
		}

		[Answer]
		void Like(Session session, CSLike like)
		{
			User other = ProfileOf(like.targetguid);
			var reply = new SCLike { code = ResponseCode.success };
			if (other == null || like.targetguid == session.player) reply.code = ResponseCode.friend_guid_error;
			else
			{
				lock (_likes)
				{
					if (!_likes.Add(Tuple.Create(session.player, other.player_guid, DateTime.Today))) reply.code = ResponseCode.today_has_like;
				}
			}
			if (reply.code == ResponseCode.success)
			{
				lock (_profiles) other.likesNum++;
				PushCounts(other);
			}
			Send(session, reply);
		}

		[Answer]
		void SearchUser(Session session, CSSearchUser search)
		{
			User other = ProfileOf(search.searchguid);
			var reply = new SCSearchUser { code = other == null ? ResponseCode.friend_guid_error : ResponseCode.success };
			if (other != null)
			{
				lock (_profiles) reply.seatchuser = Messages.Copy(other);
				reply.seatchuser.mails.Clear();
				reply.like = LikedToday(session.player, other.player_guid);
			}
			Send(session, reply);
		}

		// By name: another player of that name before the searcher himself.
		[Answer]
		void SearchUserName(Session session, CSSearchUserName search)
		{
			var reply = new SCSearchUserName();
			User found;
			lock (_profiles)
			{
				found = _profiles.Values.Where(u => u.name == search.name).OrderBy(u => u.player_guid == session.player).FirstOrDefault();
			}
			if (found != null)
			{
				reply.search = FriendOf(session.player, found) ?? Entry(found);
				reply.des = found.description;
				reply.like = LikedToday(session.player, found.player_guid);
			}
			Send(session, reply);
		}

		// Recommended: the other players of this run, those online first.
		[Answer]
		void PushUser(Session session, CSPushUser request)
		{
			var reply = new SCPushUser();
			List<User> others;
			lock (_profiles) others = _profiles.Values.Where(u => u.player_guid != session.player).ToList();
			reply.pushFriends.AddRange(others.Select(u => FriendOf(session.player, u) ?? Entry(u)).OrderBy(f => f.onlineState != OnlineStat.online).Take(Recommended));
			Send(session, reply);
		}
	}
}
