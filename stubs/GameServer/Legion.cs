// The game server stand-in (not the game's server): the legions the players of this run made, and their members.
// Its rules are the ones the client has names for: the creation cost (createLegionCost) and the member limit
// (legionMemMaxNum) of DSCGClientParameter, a name used once, the join type and the ladder condition (a ladder level:
// ILadder.level of the player's ladder, from the tables of --data or of a client in the same process).
using System.Collections.Generic;
using System.Linq;
using msgmodel;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace GameServer
{
	public partial class Server
	{
		// The legions by guid: their data and their members' guids, the chief first.
		readonly Dictionary<ulong, KeyValuePair<LegionBaseData, List<ulong>>> _legions = new Dictionary<ulong, KeyValuePair<LegionBaseData, List<ulong>>>();

		[Answer]
		void CreateLegion(Session session, CSCreateLegion request)
		{
			User user = ProfileOf(session.player);
			ResponseCode code;
			lock (_legions)
			{
				if (user.teamUid != 0) code = ResponseCode.has_in_legion;
				else if (_legions.Values.Any(l => l.Value.Count > 0 && l.Key.legionName == request.legion_name)) code = ResponseCode.legion_name_repeat;
				else if (user.diamond < _parameters.createLegionCost) code = ResponseCode.not_enough_diamond;
				else
				{
					code = ResponseCode.success;
					var data = new LegionBaseData
					{
						legionGuid = (ulong)_legions.Count + 1,
						legionName = request.legion_name,
						legionBadge = request.legion_badge,
						legionNotice = request.legion_notice,
						joinType = request.join_type,
						legionCondtion = request.ladder_condition,
					};
					_legions.Add(data.legionGuid, new KeyValuePair<LegionBaseData, List<ulong>>(data, new List<ulong>()));
					user.diamond -= _parameters.createLegionCost;
					Push(session.player, new DSCUserBase { user = new User { diamond = user.diamond } });
					Enter(user, data.legionGuid);
				}
			}
			Send(session, new SCCreateLegion { code = code });
		}

		[Answer]
		void ReqLegionList(Session session, CSReqLegionList request)
		{
			var reply = new SCReqLegionList();
			lock (_legions)
			{
				foreach (var legion in _legions.Values)
				{
					if (legion.Value.Count > 0 && legion.Value.Count < _parameters.legionMemMaxNum) reply.legionList.Add(legion.Key);
				}
				Send(session, reply);
			}
		}

		[Answer]
		void SearchLegion(Session session, CSSearchLegion request)
		{
			var reply = new SCSearchLegion { code = ResponseCode.legion_not_exist };
			lock (_legions)
			{
				KeyValuePair<LegionBaseData, List<ulong>> legion;
				if (_legions.TryGetValue(request.legionGuid, out legion) && legion.Value.Count > 0)
				{
					reply.code = ResponseCode.success;
					reply.legionData = legion.Key;
					reply.memInfos.AddRange(Members(legion.Value));
				}
				Send(session, reply);
			}
		}

		[Answer]
		void ReqJoinLegion(Session session, CSReqJoinLegion request)
		{
			User user = ProfileOf(session.player);
			ResponseCode code;
			lock (_legions)
			{
				KeyValuePair<LegionBaseData, List<ulong>> legion;
				if (user.teamUid != 0) code = ResponseCode.has_in_legion;
				else if (!_legions.TryGetValue(request.legionGuid, out legion) || legion.Value.Count == 0) code = ResponseCode.legion_not_exist;
				else if (legion.Value.Count >= _parameters.legionMemMaxNum) code = ResponseCode.up_legion_max_limit;
				else if (legion.Key.joinType == LegionJoinType.LJT_Reuse) code = ResponseCode.legion_refuse_join;
				else if (LadderLevel(user) < legion.Key.legionCondtion) code = ResponseCode.ladder_ineligible;
				else if (legion.Key.joinType == LegionJoinType.LJT_Review) code = ResponseCode.wait_legion_review;
				else
				{
					code = ResponseCode.success;
					Enter(user, request.legionGuid);
				}
			}
			Send(session, new SCReqJoinLegion { code = code });
		}

		[Answer]
		void MemLeaveLegion(Session session, CSMemLeaveLegion request)
		{
			User user = ProfileOf(session.player);
			lock (_legions)
			{
				KeyValuePair<LegionBaseData, List<ulong>> legion;
				if (!_legions.TryGetValue(user.teamUid, out legion))
				{
					Send(session, new SCMemLeaveLegion { code = ResponseCode.legion_not_exist });
					return;
				}
				legion.Value.Remove(user.player_guid);
				legion.Key.legionMemNum = legion.Value.Count;
				user.teamUid = 0;
				user.legion_name = user.legion_badge = string.Empty;
				Push(user.player_guid, new DSCUserBase { user = new User { teamUid = 0, legion_name = string.Empty, legion_badge = string.Empty } });
				PushMembers(legion);
			}
			Send(session, new SCMemLeaveLegion { code = ResponseCode.success });
		}

		[Answer]
		void LegionMemInfo(Session session, CSLegionMemInfo request)
		{
			var reply = new SCLegionMemInfo();
			lock (_legions)
			{
				KeyValuePair<LegionBaseData, List<ulong>> legion;
				if (_legions.TryGetValue(ProfileOf(session.player).teamUid, out legion))
				{
					reply.baseData = legion.Key;
					reply.memInfos.AddRange(Members(legion.Value));
				}
				Send(session, reply);
			}
		}

		// The chief and his deputy edit the badge, notice, join type and ladder condition (the name stays).
		[Answer]
		void EditLegionBase(Session session, CSEditLegionBase request)
		{
			User user = ProfileOf(session.player);
			ResponseCode code;
			lock (_legions)
			{
				KeyValuePair<LegionBaseData, List<ulong>> legion;
				if (!_legions.TryGetValue(user.teamUid, out legion)) code = ResponseCode.legion_not_exist;
				else if (Position(legion.Value, user.player_guid) >= LegionPosition.LegionPos_Elder) code = ResponseCode.mem_no_power;
				else
				{
					code = ResponseCode.success;
					legion.Key.legionBadge = request.baseData.legionBadge;
					legion.Key.legionNotice = request.baseData.legionNotice;
					legion.Key.joinType = request.baseData.joinType;
					legion.Key.legionCondtion = request.baseData.legionCondtion;
					PushMembers(legion);
				}
			}
			Send(session, new SCEditLegionBase { code = code });
		}

		// A player joins a legion (the first one is its chief); he and its members get the new data.
		void Enter(User user, ulong legionGuid)
		{
			var legion = _legions[legionGuid];
			legion.Value.Add(user.player_guid);
			legion.Key.legionMemNum = legion.Value.Count;
			user.teamUid = legionGuid;
			user.legion_name = legion.Key.legionName;
			user.legion_badge = legion.Key.legionBadge;
			Push(user.player_guid, new DSCUserBase { user = new User { teamUid = legionGuid, legion_name = user.legion_name, legion_badge = user.legion_badge } });
			PushMembers(legion);
		}

		void PushMembers(KeyValuePair<LegionBaseData, List<ulong>> legion)
		{
			var push = new DSCLegionMemInfo { baseData = legion.Key };
			push.memInfos.AddRange(Members(legion.Value));
			foreach (ulong member in legion.Value) Push(member, push);
		}

		// The first member is the chief, the others plain members (no screen of this version promotes anyone).
		static LegionPosition Position(List<ulong> members, ulong player)
		{
			return members.IndexOf(player) == 0 ? LegionPosition.LegionPos_Chief : LegionPosition.LegionPos_Mem;
		}

		IEnumerable<LegionMemInfo> Members(List<ulong> members)
		{
			foreach (ulong guid in members)
			{
				User u = ProfileOf(guid);
				yield return new LegionMemInfo
				{
					playerGuid = guid,
					playerName = u.name,
					ladderId = u.ladderId,
					ladderStar = u.ladderStar,
					headId = u.header,
					weekDonation = u.weekDonation,
					pos = Position(members, guid),
					country = u.country,
					player_lv = u.player_lv,
				};
			}
		}

		// The level of the player's ladder (a new player with none is on the first), from the game's ladder table.
		int LadderLevel(User user)
		{
			LoadTables();
			ILadder ladder = ProtoItemManager.getIItem<ILadder>(user.ladderId);
			return ladder != null ? ladder.level : 1;
		}
	}
}
