// The game server stand-in (not the game's server): the teams of this run, plain state: a team is its
// members' list, the leader first, at most three (the team screen's places). CSCreateTeam makes one of its sender;
// CSInviteJoinTeam pushes DSCFriendInviteJoinTeam to the invited player; his CSInviteReply (Yes) adds him. Every
// change reaches the members as DSCTeamMemInfo and each member's state (formTeam, back to online) as DSCUserBase;
// a leave and a kick reach them first as DSCMemLeaveTeam / DSCLeaderKickMember (the kicked one too). Team chat
// goes to the players its line names (Chat.cs): the client names its team's members.
using System.Collections.Generic;
using System.Linq;
using msgmodel;

namespace GameServer
{
	public partial class Server
	{
		const int TeamMax = 3;
		readonly Dictionary<int, List<ulong>> _teams = new Dictionary<int, List<ulong>>();
		int _lastTeam;

		[Answer]
		void CreateTeam(Session session, CSCreateTeam create)
		{
			LeaveTeam(session.player);
			int team;
			lock (_teams)
			{
				team = ++_lastTeam;
				_teams.Add(team, new List<ulong> { session.player });
			}
			SetState(session.player, OnlineStat.formTeam);
			Send(session, new SCCreateTeam { code = ResponseCode.success, teamId = team });
			TeamInfo(team);
		}

		[Answer]
		void InviteJoinTeam(Session session, CSInviteJoinTeam invite)
		{
			int team = TeamOf(session.player);
			if (team > 0) Push(invite.beInvitedGuid, new DSCFriendInviteJoinTeam { leader = TeamPlayerOf(session.player), teamId = team });
		}

		[Answer]
		void InviteReply(Session session, CSInviteReply reply)
		{
			var answer = new SCInviteReply { code = ResponseCode.success };
			if (reply.code == CSInviteReply.Type.Yes)
			{
				if (TeamOf(session.player) > 0) LeaveTeam(session.player);
				lock (_teams)
				{
					List<ulong> members;
					if (!_teams.TryGetValue(reply.teamId, out members)) answer.code = ResponseCode.team_not_exist;
					else if (members.Count >= TeamMax) answer.code = ResponseCode.team_is_full;
					else members.Add(session.player);
				}
			}
			if (answer.code == ResponseCode.success && reply.code == CSInviteReply.Type.Yes)
			{
				SetState(session.player, OnlineStat.formTeam);
				User user = ProfileOf(session.player);
				var joined = new DSCInviteJoinTeam { beInvitedGuid = session.player, beInvitedName = user == null ? null : user.name, code = ResponseCode.success, status = OnlineStat.formTeam };
				foreach (ulong member in Members(reply.teamId).Where(m => m != session.player)) Push(member, joined);
				TeamInfo(reply.teamId);
			}
			Send(session, answer);
		}

		[Answer]
		void MemLeaveTeam(Session session, CSMemLeaveTeam leave)
		{
			LeaveTeam(leave.leaveGuid);
		}

		[Answer]
		void LeaderKickMember(Session session, CSLeaderKickMember kick)
		{
			int team = TeamOf(kick.beKickMemGuid);
			List<ulong> members = Members(team);
			if (team <= 0 || members[0] != session.player || kick.beKickMemGuid == session.player) return;
			var kicked = new DSCLeaderKickMember { code = ResponseCode.success, beKickMemGuid = kick.beKickMemGuid };
			lock (_teams) _teams[team].Remove(kick.beKickMemGuid);
			SetState(kick.beKickMemGuid, OnlineStat.online);
			foreach (ulong member in members) Push(member, kicked);
			TeamInfo(team);
		}

		// The player leaves his team (the next member leads; the last one's leaving ends it).
		void LeaveTeam(ulong player)
		{
			int team = TeamOf(player);
			if (team <= 0) return;
			lock (_teams)
			{
				_teams[team].Remove(player);
				if (_teams[team].Count == 0) _teams.Remove(team);
			}
			SetState(player, OnlineStat.online);
			var left = new DSCMemLeaveTeam { code = ResponseCode.success, leaveGuid = player };
			foreach (ulong member in Members(team)) Push(member, left);
			TeamInfo(team);
		}

		// The team of a player, or -1.
		int TeamOf(ulong player)
		{
			lock (_teams) return _teams.Where(t => t.Value.Contains(player)).Select(t => t.Key).DefaultIfEmpty(-1).First();
		}

		List<ulong> Members(int team)
		{
			List<ulong> members;
			lock (_teams) return _teams.TryGetValue(team, out members) ? members.ToList() : new List<ulong>();
		}

		// The members of a team, leader first, to each of them.
		void TeamInfo(int team)
		{
			var info = new DSCTeamMemInfo { teamId = team };
			List<ulong> members = Members(team);
			info.teamInfo.AddRange(members.Select(TeamPlayerOf));
			foreach (ulong member in members) Push(member, info);
		}

		TeamPlayer TeamPlayerOf(ulong player)
		{
			User user = ProfileOf(player) ?? new User();
			return new TeamPlayer { playerGuid = player, playerName = user.name, ladderId = user.ladderId, headId = user.header, sex = user.sex, country = user.country, player_lv = user.player_lv };
		}

		// A player's state, in his profile and pushed to him.
		void SetState(ulong player, OnlineStat state)
		{
			User user = ProfileOf(player);
			if (user == null) return;
			lock (_profiles) user.playerState = state;
			Push(player, new DSCUserBase { user = new User { playerState = state } });
		}
	}
}
