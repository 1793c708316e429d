// The game server stand-in (not the game's server): rewards. GiveRewards puts rewards in a player's profile and shows
// them to him the game's way, by DSCPushReward; a box among them is opened (BoxContents) and shown in a push of its own.
using System.Collections.Generic;
using System.Linq;
using msgmodel;
using obneto.game;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace GameServer
{
	public partial class Server
	{
		// rewards: gold, diamonds, cups, cards, boxes. They reach the profile (Give: the profile's changes go out
		// first), then the rewards to show.
		void GiveRewards(Session session, List<Reward> rewards)
		{
			User user = ProfileOf(session.player);
			if (user == null || rewards.Count == 0) return;
			var pushes = new List<DSCPushReward> { new DSCPushReward() };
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
			lock (user)
			{
				Give(session, user, pushes.SelectMany(push => push.pushRewards).ToList(), new User());
			}
			foreach (DSCPushReward push in pushes)
			{
				if (push.pushRewards.Count > 0) Send(session, push);
			}
		}

		// What a box of the box list (IBoxList, the client's own table, from the data folder: see LoadTables) holds:
		// its gold (coinNum) and its cards of each colour (chipNum of them in all).
		List<Reward> BoxContents(int boxId)
		{
			LoadTables();
			var contents = new List<Reward>();
			IBoxList box = ProtoItemManager.getIItem<IBoxList>(boxId);
			if (box == null) return contents;
			contents.Add(new Reward { type = RewardType.RewardGold, num = box.coinNum });
			Cards(contents, EnumColor.Bule, box.blueChipNum, 1);
			Cards(contents, EnumColor.Purple, box.purpleChipNum, 1);
			Cards(contents, EnumColor.Orange, box.orangeChipNum, 1);
			Cards(contents, EnumColor.White, box.chipNum - box.blueChipNum - box.purpleChipNum - box.orangeChipNum, 1);
			return contents;
		}
	}
}
