// The game server stand-in (not the game's server): the 7-day gifts and the ladder gift. A day of the profile's
// day7Gifts that is CanGet is claimed once (CSPickUpDay7Gifts): it turns HasGet (DSCUpdateDay7Gifts) and the reward
// the parameters file names for that day (day7Gifts, IReward rows) is credited; other days are refused. A new
// profile's ladder gift ends limitTime hours later; CSLadderGift (the client's timer ran out) ends one whose time has
// passed. Rewards are credited and shown (DSCPushReward).
using System;
using msgmodel;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace GameServer
{
	public partial class Server
	{
		[Answer]
		void PickUpDay7Gifts(Session session, CSPickUpDay7Gifts pick)
		{
			LoadTables();
			User user = ProfileOf(session.player);
			int day = pick.day_index - 1;
			ResponseCode code = ResponseCode.fail;
			lock (_profiles)
			{
				IReward reward = day >= 0 && day < _parameters.day7Gifts.Count ? ProtoItemManager.getIItem<IReward>(_parameters.day7Gifts[day]) : null;
				if (reward != null && day < user.day7Gifts.Count && user.day7Gifts[day] == Day7GiftState.Day7GiftState_CanGet)
				{
					code = ResponseCode.success;
					user.day7Gifts[day] = Day7GiftState.Day7GiftState_HasGet;
					var update = new DSCUpdateDay7Gifts();
					update.day7Gifts.AddRange(user.day7Gifts);
					Send(session, update);
					Grant(session, user, (RewardType)reward.rewardType, reward.rewardItem, reward.rewardNum);
				}
			}
			Send(session, new SCPickUpDay7Gifts { code = code });
		}

		[Answer]
		void LadderGift(Session session, CSLadderGift gift)
		{
			User user = ProfileOf(session.player);
			lock (_profiles)
			{
				if (user.ladderGift_state == 1 && user.ladderGift_activetime <= DateTimeOffset.UtcNow.ToUnixTimeSeconds()) user.ladderGift_state = 0;
			}
		}

		// A new profile's ladder gift ends limitTime hours (ILadderGift) after the profile is made, unless it says when.
		void StartLadderGift(User user)
		{
			LoadTables();
			ILadderGift gift = user.ladderGift_state == 1 && user.ladderGift_activetime == 0 ? ProtoItemManager.getIItem<ILadderGift>(user.ladderGift_id) : null;
			if (gift != null) user.ladderGift_activetime = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + gift.limitTime * 3600;
		}

		// A reward credited to the profile (gold, diamonds, cups, cards: the IItem id) and shown by the client. A box
		// (an IBoxList id) is the store's to open: it is not credited here.
		void Grant(Session session, User user, RewardType type, string item, int num)
		{
			var shown = new Reward { type = type, num = num };
			if (type == RewardType.RewardGold) user.gold += num;
			else if (type == RewardType.RewardDiamond) user.diamond += num;
			else if (type == RewardType.RewardCup) user.cup += num;
			else if (type == RewardType.RewardItem && ProtoItemManager.getIItem<IItem>(item) != null)
			{
				shown.id = ProtoItemManager.getIItem<IItem>(item).shortId;
				Item row = user.items.Find(i => i.itemId == shown.id);
				if (row == null) user.items.Add(row = new Item { uid = NextUid(user.items), itemId = shown.id });
				row.num += num;
				PushRows(session, row);
			}
			else
			{
				_options.Log("reward not credited: " + type + " " + item);
				return;
			}
			Send(session, new DSCUserBase { user = new User { gold = user.gold, diamond = user.diamond, cup = user.cup } });
			var push = new DSCPushReward();
			push.pushRewards.Add(shown);
			Send(session, push);
		}
	}
}
