// The game server stand-in (not the game's server): the season of the --season file. A profile of an earlier season
// enters this one at login with the ladder its ladder passes on (ILadder.inheritLadder of the game's tables, --data).
using System.Collections.Generic;
using msgmodel;
using obneto.game.model;
using obneto.game.tcp.pro;
using ProtoBuf;

namespace GameServer
{
	// The season (--season FILE): its number, its end (milliseconds) and each ladder's season reward (ladder and
	// ISeasonReward shortIds).
	public class Season
	{
		public int seasonIndex { get; set; }
		public long seasonEndTime { get; set; }
		public List<SeasonReward> rewards { get; set; } = new List<SeasonReward>();
	}

	public partial class Server
	{
		Season _season;

		// At login, before the profile goes out: a profile of an earlier season (User.seasonIndex) enters this one, its
		// ladder into its history (User.seasons, as the season before this one) and the ladder it passes on in its
		// place (DSCPlayerInheritLadder); then the season's end and rewards (DSCSeasonData, DSCSeasonReward). The
		// pushes go after the profile. Nothing without a season file.
		List<IProtoObject> Season(User user)
		{
			var pushes = new List<IProtoObject>();
			if (_options.SeasonFile == null) return pushes;
			Season season = _season = _season ?? Messages.Load<Season>(_options.SeasonFile);
			if (user.seasonIndex < season.seasonIndex)
			{
				LoadTables();
				ILadder ladder = ProtoItemManager.getIItem<ILadder>(user.ladderId);
				ILadder inherit = ladder == null ? null : ProtoItemManager.getIItem<ILadder>(ladder.inheritLadder);
				if (inherit != null)
				{
					user.seasons.Add(new HistorySeason { uid = (ulong)(season.seasonIndex - 1), ladderId = user.ladderId, ladderStar = user.ladderStar });
					pushes.Add(new DSCPlayerInheritLadder { last_season_free_ladderId = user.ladderId, inherit_free_ladderId = inherit.shortId });
					user.ladderId = inherit.shortId;
					user.ladderStar = 0;
				}
				user.seasonIndex = season.seasonIndex;
			}
			pushes.Add(new DSCSeasonData { seasonEndTime = season.seasonEndTime });
			var rewards = new DSCSeasonReward();
			rewards.reward_data.AddRange(season.rewards);
			pushes.Add(rewards);
			return pushes;
		}
	}
}
