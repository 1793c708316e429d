// The game server stand-in (not the game's server): rewards. GiveRewards puts rewards in a player's profile and shows
// them to him the game's way, by DSCPushReward; a box among them is opened (BoxContents) and shown in a push of its own.
using System.Collections.Generic;
using msgmodel;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace GameServer
{
	public partial class Server
	{
		// rewards: gold, diamonds, cups, boxes; boxId: the box they came out of (0: none). The profile's new gold,
		// diamonds and cups go out first (DSCUserBase), then the rewards to show.
		void GiveRewards(ulong player, List<Reward> rewards, int boxId)
		{
			User user = ProfileOf(player);
			if (user == null || rewards.Count == 0) return;
			var pushes = new List<DSCPushReward> { new DSCPushReward { boxId = boxId } };
			foreach (Reward reward in rewards)
			{
				if (reward.type != RewardType.RewardBox)
				{
					pushes[0].pushRewards.Add(reward);
					continue;
				}
				for (int i = 0; i < reward.num; i++)
				{
					var box = new DSCPushReward { boxId = reward.id };
					box.pushRewards.AddRange(BoxContents(reward.id));
					pushes.Add(box);
				}
			}
			var money = new User();
			lock (_profiles)
			{
				foreach (DSCPushReward push in pushes)
				{
					foreach (Reward reward in push.pushRewards)
					{
						if (reward.type == RewardType.RewardGold) user.gold += reward.num;
						else if (reward.type == RewardType.RewardDiamond) user.diamond += reward.num;
						else if (reward.type == RewardType.RewardCup) user.cup += reward.num;
					}
				}
				money.gold = user.gold;
				money.diamond = user.diamond;
				money.cup = user.cup;
			}
			Push(player, new DSCUserBase { user = money });
			foreach (DSCPushReward push in pushes)
			{
				if (push.pushRewards.Count > 0) Push(player, push);
			}
		}

		// What a box of the box list (IBoxList, the client's own table, from the data folder: see LoadTables) holds:
		// its gold (coinNum).
		List<Reward> BoxContents(int boxId)
		{
			LoadTables();
			var contents = new List<Reward>();
			IBoxList box = ProtoItemManager.getIItem<IBoxList>(boxId);
			if (box != null && box.coinNum > 0) contents.Add(new Reward { type = RewardType.RewardGold, num = box.coinNum });
			return contents;
		}
	}
}
