// The game server stand-in (not the game's server): the rankings, of the players of this run.
using System;
using System.Collections.Generic;
using System.Linq;
using msgmodel;

namespace GameServer
{
	public partial class Server
	{
		// CSReqRank: the players of this run (their profiles), best first by what the ranking names: a ladder by its
		// shortId (it grows with the level), then its stars. The stand-in keeps no per-day score, so the daily ranking
		// ranks by the best score of one battle; the last season by each player's last HistorySeason (players without one
		// are not in it). The friends ranking is the client's own; the team ladder and legion ones are empty.
		[Answer]
		void ReqRank(Session session, CSReqRank request)
		{
			Func<User, long> score;
			switch (request.rank_type)
			{
				case RankType.ET_LadderRank: score = u => u.ladderId * 1000L + u.ladderStar; break;
				case RankType.ET_LastSeasonRank: score = u => u.seasons.Count == 0 ? -1 : u.seasons.Last().ladderId * 1000L + u.seasons.Last().ladderStar; break;
				case RankType.ET_AccBatScoreRank: score = u => u.pvpAccPoints; break;
				case RankType.ET_DailyBatScoreRank: score = u => u.maxPvpPoints; break;
				case RankType.ET_ChickenScoreRank: score = u => u.curChickenScore; break;
				case RankType.ET_EatChickenRank: score = u => u.eatChickenTimes; break;
				default: score = u => -1; break;
			}
			bool last = request.rank_type == RankType.ET_LastSeasonRank, ladder = last || request.rank_type == RankType.ET_LadderRank;
			var reply = new SCReqRank();
			lock (_profiles)
			{
				foreach (User u in _profiles.Values.Where(u => score(u) >= 0).OrderByDescending(score).ThenBy(u => u.player_guid))
				{
					reply.rank_data.Add(new RankData
					{
						player_guid = u.player_guid,
						name = u.name,
						header = u.header,
						country = u.country,
						ladder_id = last ? u.seasons.Last().ladderId : u.ladderId,
						ladder_star = last ? u.seasons.Last().ladderStar : u.ladderStar,
						battle_score = ladder ? 0 : (int)score(u),
					});
				}
			}
			Send(session, reply);
		}
	}
}
