// The game server stand-in (not the game's server): a battle's result. CSBattleResult gets its SCBattleResult from
// what the client sent: the groups in their order, one PlayerBatInfo a group with the honours of the game's own
// rule (UILSZhandoujieshu.FillHonor) and the sender's hash, and the sender's ladder and stars before and after
// (free battle: a place up to ILadder.addFree wins a star, from reduceFree on loses one; needStar stars go up to
// nextLadder), kept in its profile with the battle's score (its group's scoreCur to the total, the best one kept) and
// pushed as DSCUserBase. A survival battle ends with CSSurvivalModeBatResult: the place is the scene's playerMax less
// the groups out before the sender (the last one left is first), the survival score it adds one for each group it
// outlasted and one for each kill; kept (the best survival score, a first place a win) and pushed as DSCUserBase, the
// ladder and stars unchanged. The tables come from the game's data folder (--data), which a client in the same
// process has already loaded.
using System;
using System.Collections;
using msgmodel;
using obneto.game.ls;
using obneto.game.model;
using obneto.game.tcp.pro;
using UnityEngine;

namespace GameServer
{
	public partial class Server
	{
		[Answer]
		void BattleResult(Session session, CSBattleResult request)
		{
			_options.Log("battle result of " + request.player_guid + ": hash " + request.hash);
			LoadTables();
			var result = (SCBattleResult)Messages.Answer(typeof(SCBattleResult), request);
			foreach (CSBattleResult.Group group in request.groups)
			{
				var info = new SCBattleResult.PlayerBatInfo { uid = group.uid };
				if (group.uid == request.uid)
				{
					info.hash = request.hash;
					info.guid = (long)request.player_guid;
				}
				UILSZhandoujieshu.FillHonor(request.groups, info, group.uid);
				result.sBatInfo.Add(info);
			}
			int place = request.groups.FindIndex(g => g.uid == request.uid) + 1;
			bool created;
			User user = Profile(request.player_guid, GMLanguageType.Chinese, out created);
			lock (_profiles)
			{
				// a new player (no ladder yet) is on the first one, as the client takes it (UserManager)
				ILadder ladder = user.ladderId > 0 ? ProtoItemManager.getIItem<ILadder>(user.ladderId) : ProtoItemManager.GetLadderByLevel(1);
				result.lastStar = user.ladderStar;
				if (ladder != null && place > 0)
				{
					user.ladderId = result.lastLadderShortId = ladder.shortId;
					if (place <= ladder.addFree) user.ladderStar++;
					else if (place >= ladder.reduceFree && user.ladderStar > 0) user.ladderStar--;
					ILadder next = string.IsNullOrEmpty(ladder.nextLadder) ? null : ProtoItemManager.getIItem<ILadder>(ladder.nextLadder);
					if (ladder.needStar > 0 && user.ladderStar >= ladder.needStar && next != null)
					{
						user.ladderId = next.shortId;
						user.ladderStar = 0;
					}
				}
				result.curLadderShortId = user.ladderId;
				result.curStar = user.ladderStar;
				int score = place > 0 ? request.groups[place - 1].scoreCur : 0;
				user.pvpAccPoints += score;
				user.maxPvpPoints = Math.Max(user.maxPvpPoints, score);
				Send(session, new DSCUserBase { user = new User { ladderId = user.ladderId, ladderStar = user.ladderStar, pvpAccPoints = user.pvpAccPoints,
					maxPvpPoints = user.maxPvpPoints } });
			}
			result.rewardType = RewardType.RewardEmpty;
			Send(session, result);
		}

		[Answer]
		void SurvivalResult(Session session, CSSurvivalModeBatResult request)
		{
			LoadTables();
			var result = (SCSurvivalModeBatResult)Messages.Answer(typeof(SCSurvivalModeBatResult), request);
			result.nRankIndex = LSData.DefaultSurvivalScene().playerMax - request.deadIndex;
			result.chickenScoreAdd = request.deadIndex + request.killPlayer;
			bool created;
			User user = Profile(request.playerGuid, GMLanguageType.Chinese, out created);
			lock (_profiles)
			{
				result.chickenScore = user.curChickenScore += result.chickenScoreAdd;
				user.maxChickenScore = Math.Max(user.maxChickenScore, user.curChickenScore);
				if (result.nRankIndex == 1) user.eatChickenTimes++;
				result.lastStar = result.curStar = user.ladderStar;
				result.lastLadderShortId = result.curLadderShortId = user.ladderId;
				Send(session, new DSCUserBase { user = new User { curChickenScore = user.curChickenScore, maxChickenScore = user.maxChickenScore,
					eatChickenTimes = user.eatChickenTimes } });
			}
			result.rewardType = RewardType.RewardEmpty;
			Send(session, result);
		}

		// The game's tables, from the data folder of the command line (a client in this process has them loaded).
		void LoadTables()
		{
			if (ProtoItemManager.LaddersCount() > 0 || _options.DataFolder == null) return;
			Application.SetFolders(System.IO.Path.GetFullPath(_options.DataFolder), System.IO.Path.GetTempPath());
			IEnumerator load = ProtoItemManager.InitLocal();
			while (load.MoveNext())
			{
				var wait = load.Current as CustomYieldInstruction;
				while (wait != null && wait.keepWaiting) System.Threading.Thread.Sleep(1);
			}
		}
	}
}
