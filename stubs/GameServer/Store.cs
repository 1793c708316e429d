// The game server stand-in (not the game's server): the store and the chests. Prices, contents and
// unlock times are the game's own tables, through the game's ProtoItemManager loaded from the data folder of the
// command line (--data, as for battle results); the gold offers are the parameters file's (--parameters). Changes
// reach the client as the game expects them: DSCUserBase (gold, diamonds, times) and DSCPItemArray (cards, skins,
// chests), before the reply.
using System;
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
		const int FreeBoxSeconds = 4 * 3600; // the store's gold box is free again this long after a free one
		const int AdSeconds = 3600;          // an ad rewards again this long after the last

		static readonly Random _random = new Random();
		static ulong _uids = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds() << 16; // uids of what the store gives

		// A box of the player's ladder's store (ILadder.shopBox), for its price, or free when it is the gold box and its time has come.
		[Answer]
		void OpenBoxlist(Session session, CSOpenBoxlist open)
		{
			LoadTables();
			User user = ProfileOf(session.player);
			IBoxList box = ProtoItemManager.getIItem<IBoxList>(open.boxlistId);
			ILadder ladder = user.ladderId > 0 ? ProtoItemManager.getIItem<ILadder>(user.ladderId) : ProtoItemManager.GetLadderByLevel(1);
			if (box != null && (ladder == null || !ladder.shopBox.Contains(box.id))) box = null; // the store sells its ladder's boxes
			var reply = new SCOpenBoxlist { code = ResponseCode.item_id_err };
			lock (user)
			{
				int now = Now();
				bool free = box != null && box.type == 0 && user.freeStoreBoxTime <= now;
				if (box != null) reply.code = free ? ResponseCode.success : Pay(user, box.type == 0 ? ShoppingType.ShoppingGold : ShoppingType.ShoppingDiamond, box.type == 0 ? box.coin : box.diamond);
				if (reply.code == ResponseCode.success)
				{
					if (free) user.freeStoreBoxTime = now + FreeBoxSeconds;
					reply.boxRewardList.AddRange(BoxContents(box.shortId));
					Give(session, user, reply.boxRewardList, new User { freeStoreBoxTime = user.freeStoreBoxTime });
				}
			}
			Send(session, reply);
		}

		[Answer]
		void UnLockBox(Session session, CSUnLockBox unlock)
		{
			LoadTables();
			User user = ProfileOf(session.player);
			var reply = new SCUnLockBox { code = ResponseCode.item_id_err };
			lock (user)
			{
				int now = Now();
				BoxOpen slot = user.openboxs.Find(b => b.uid == unlock.box_guid);
				IBox box = slot == null ? null : ProtoItemManager.getIItem<IBox>(slot.itemId);
				if (user.openboxs.Any(b => b.boxState == 2 && b.openTime > now)) reply.code = ResponseCode.req_time_not_arrive;
				else if (box != null && slot.boxState == 1)
				{
					slot.boxState = 2;
					slot.openTime = now + box.openTime;
					PushRows(session, slot);
					reply.code = ResponseCode.success;
				}
			}
			Send(session, reply);
		}

		// A chest that is ready opens free; one that is not costs a diamond for each 10 minutes left (as the client shows).
		[Answer]
		void OpenBox(Session session, CSOpenBox open)
		{
			LoadTables();
			User user = ProfileOf(session.player);
			var reply = new SCOpenBox { code = ResponseCode.item_id_err };
			lock (user)
			{
				BoxOpen slot = user.openboxs.Find(b => b.uid == open.box_guid);
				IBox box = slot == null ? null : ProtoItemManager.getIItem<IBox>(slot.itemId);
				if (box != null && slot.boxState != 0)
				{
					int left = slot.boxState == 2 ? slot.openTime - Now() : box.openTime;
					reply.code = Pay(user, ShoppingType.ShoppingDiamond, left > 0 ? (left + 599) / 600 : 0);
				}
				if (reply.code == ResponseCode.success)
				{
					reply.boxRewardList.Add(new Reward { type = RewardType.RewardGold, num = _random.Next(box.openCoinMin, box.openCoinMax + 1) });
					if (box.openDiamondMax > 0) reply.boxRewardList.Add(new Reward { type = RewardType.RewardDiamond, num = _random.Next(box.openDiamondMin, box.openDiamondMax + 1) });
					Cards(reply.boxRewardList, EnumColor.White, box.itemTotal, box.itemCount);
					Cards(reply.boxRewardList, EnumColor.Bule, box.blueItemTotal, box.blueItemCount);
					Cards(reply.boxRewardList, EnumColor.Purple, box.purpleItemTotal, box.purpleItemCount);
					Cards(reply.boxRewardList, EnumColor.Orange, box.orangeItemTotal, box.orangeItemCount);
					slot.itemId = slot.boxState = slot.openTime = 0;
					PushRows(session, slot);
					Give(session, user, reply.boxRewardList, new User());
				}
			}
			Send(session, reply);
		}

		// Skins (CSBuy of a skin, see Units.cs): bought with what their row asks (gold, diamonds or their cards), once.
		void BuySkin(Session session, CSBuy buy)
		{
			LoadTables();
			User user = ProfileOf(session.player);
			IUnitSkin skin = buy.type == CSBuy.Type.skin ? ProtoItemManager.getIItem<IUnitSkin>(buy.buyId) : null;
			var reply = new SCBuy { code = buy.type == CSBuy.Type.skin ? ResponseCode.item_id_err : ResponseCode.buy_type_err };
			lock (user)
			{
				if (skin == null) { }
				else if (user.unitSkins.Any(s => s.itemId == skin.shortId)) reply.code = ResponseCode.item_can_not_addup;
				else if ((int)buy.moneyType != skin.type) reply.code = ResponseCode.buy_money_type_err;
				else if (buy.moneyType == ShoppingType.ShoppingItem)
				{
					IItem card = ProtoItemManager.getIItem<IItem>(skin.chipItem);
					Item have = card == null ? null : user.items.Find(i => i.itemId == card.shortId);
					reply.code = have == null ? ResponseCode.no_skin_chip : have.num < skin.chipNum ? ResponseCode.not_enough_skin_chip : ResponseCode.success;
					if (reply.code == ResponseCode.success)
					{
						have.num -= skin.chipNum;
						PushRows(session, have);
					}
				}
				else reply.code = Pay(user, buy.moneyType, buy.moneyType == ShoppingType.ShoppingGold ? skin.coin : skin.diamond);
				if (reply.code == ResponseCode.success)
				{
					var owned = new UnitSkin { uid = ++_uids, itemId = skin.shortId };
					user.unitSkins.Add(owned);
					PushRows(session, owned);
					Give(session, user, new List<Reward>(), new User());
				}
			}
			Send(session, reply);
		}

		[Answer]
		void ChangeSkin(Session session, CSChangeSkin change)
		{
			User user = ProfileOf(session.player);
			var reply = new SCChangeSkin { code = ResponseCode.no_skin };
			lock (user)
			{
				UnitSkin skin = user.unitSkins.Find(s => s.uid == change.skinUid);
				if (skin != null)
				{
					user.skinId = skin.itemId;
					Send(session, new DSCUserBase { user = new User { skinId = skin.itemId } });
					reply.code = ResponseCode.success;
				}
			}
			Send(session, reply);
		}

		// Gold for diamonds: the offer goldIndex of the parameters' goldStoreGolds/goldStoreDiamonds.
		[Answer]
		void BuyGolds(Session session, CSBuyGolds buy)
		{
			User user = ProfileOf(session.player);
			var reply = new SCBuyGolds { code = ResponseCode.item_id_err };
			lock (user)
			{
				int i = buy.goldIndex;
				if (i >= 0 && i < _parameters.goldStoreGolds.Count && i < _parameters.goldStoreDiamonds.Count)
				{
					reply.code = Pay(user, ShoppingType.ShoppingDiamond, _parameters.goldStoreDiamonds[i]);
				}
				if (reply.code == ResponseCode.success)
				{
					user.gold += _parameters.goldStoreGolds[i];
					Give(session, user, new List<Reward>(), new User());
				}
			}
			Send(session, reply);
		}

		// The ad's reward is the diamonds of the ad row of ICharges (chargeType 0).
		[Answer]
		void KanGuangGao(Session session, CSKanGuangGao ad)
		{
			LoadTables();
			User user = ProfileOf(session.player);
			ICharge charge = ProtoItemManager.getGroup<List<ICharge>>("ICharges").Find(c => c.chargeType == 0);
			var reply = new SCKanGuangGao { code = ResponseCode.req_time_not_arrive };
			lock (user)
			{
				if (charge != null && user.freebillingtime <= Now())
				{
					user.freebillingtime = Now() + AdSeconds;
					user.freebillingnums++;
					user.diamond += charge.diamond;
					Send(session, new DSCUserBase { user = new User { diamond = user.diamond, freebillingtime = user.freebillingtime, freebillingnums = user.freebillingnums } });
					reply.code = ResponseCode.success;
				}
			}
			Send(session, reply);
		}

		// A payment the payment service confirmed (the stand-in has none: a test says so): the diamonds of the charge
		// and its gift, and DSCPlayerCharge. False when the player or the charge is unknown.
		public bool Charge(ulong player, string chargeId)
		{
			LoadTables();
			User user = ProfileOf(player);
			ICharge charge = ProtoItemManager.getIItem<ICharge>(chargeId);
			if (user == null || charge == null) return false;
			lock (user)
			{
				user.diamond += charge.diamond + charge.gift;
				user.hasCharged = true;
				Push(player, new DSCUserBase { user = new User { diamond = user.diamond, hasCharged = true } });
				Push(player, new DSCPlayerCharge { productId = charge.shortId, productCount = 1 });
			}
			return true;
		}

		// Takes the price if the player has it.
		static ResponseCode Pay(User user, ShoppingType money, int price)
		{
			if (money == ShoppingType.ShoppingGold)
			{
				if (user.gold < price) return ResponseCode.not_enough_gold;
				user.gold -= price;
			}
			else if (money == ShoppingType.ShoppingDiamond)
			{
				if (user.diamond < price) return ResponseCode.not_enough_diamond;
				user.diamond -= price;
			}
			else return ResponseCode.buy_money_type_err;
			return ResponseCode.success;
		}

		// total cards of that colour, over that many kinds drawn among the cards of units, kings and skins.
		static void Cards(List<Reward> rewards, EnumColor color, int total, int kinds)
		{
			List<int> cards = ProtoItemManager.getGroup<List<IItem>>("IItems").Where(i => i.color == (int)color && IsCard(i.id)).Select(i => i.shortId).OrderBy(i => _random.Next()).ToList();
			kinds = Math.Min(Math.Min(kinds, cards.Count), total);
			for (int k = 0; k < kinds; k++)
			{
				rewards.Add(new Reward { type = RewardType.RewardItem, id = cards[k], num = total / kinds + (k < total % kinds ? 1 : 0) });
			}
		}

		static bool IsCard(string item)
		{
			return ProtoItemManager.getGroup<List<IUnit>>("IUnits").Any(u => u.chipItem == item) || ProtoItemManager.getGroup<List<IKing>>("IKings").Any(k => k.chipItem == item)
				|| ProtoItemManager.getGroup<List<IUnitSkin>>("IUnitSkins").Any(s => s.chipItem == item);
		}

		// The rewards into the profile and to the client: the cards, then gold, diamonds, cups and the changed fields of changes.
		void Give(Session session, User user, List<Reward> rewards, User changes)
		{
			foreach (Reward reward in rewards)
			{
				if (reward.type == RewardType.RewardGold) user.gold += reward.num;
				else if (reward.type == RewardType.RewardDiamond) user.diamond += reward.num;
				else if (reward.type == RewardType.RewardCup) changes.cup = user.cup += reward.num;
				else if (reward.type == RewardType.RewardItem)
				{
					Item item = user.items.Find(i => i.itemId == reward.id);
					if (item == null) user.items.Add(item = new Item { uid = ++_uids, itemId = reward.id });
					item.num += reward.num;
					PushRows(session, item);
				}
			}
			changes.gold = user.gold;
			changes.diamond = user.diamond;
			Send(session, new DSCUserBase { user = changes });
		}

		static int Now()
		{
			return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
	}
}
