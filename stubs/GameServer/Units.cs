// The game server stand-in (not the game's server): soldiers and kings. Composing one (CSBuy of a king or soldier)
// and upgrading one (CSLevelUpUnit) cost what the game's tables (--data) say: IUnit/IKing chipNum cards and coin
// gold by the row's shopping type, upgradeChip and upgradeCoin[level - 1]; a shortfall is refused with its code.
// Changing the king (CSChangeKing) takes an owned one; a changed line-up (CSChangeBatConfig) is kept in the profile's
// config. The profile's changed rows reach the client as it merges them (DSCPItemArray, DSCUserBase) before the reply.
// CSBuy of a skin is the store's (Store.cs); of an emoji, the generic answer.
using System;
using System.Collections.Generic;
using msgmodel;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace GameServer
{
	public partial class Server
	{
		[Answer]
		void Buy(Session session, CSBuy buy)
		{
			if (buy.type == CSBuy.Type.skin)
			{
				BuySkin(session, buy);
				return;
			}
			if (buy.type != CSBuy.Type.king && buy.type != CSBuy.Type.Soldier)
			{
				Send(session, Messages.Answer(typeof(SCBuy), buy));
				return;
			}
			LoadTables();
			User user = ProfileOf(session.player);
			bool king = buy.type == CSBuy.Type.king;
			IKing iking = ProtoItemManager.getIItem<IKing>(buy.buyId);
			IUnit iunit = ProtoItemManager.getIItem<IUnit>(buy.buyId);
			ResponseCode code;
			lock (_profiles)
			{
				if (king ? iking == null : iunit == null) code = ResponseCode.item_id_err;
				else if (king ? user.kings.Exists(k => k.itemId == buy.buyId) : user.soldiers.Exists(s => s.itemId == buy.buyId)) code = king ? ResponseCode.has_king : ResponseCode.has_soldier;
				else if ((int)buy.moneyType != (king ? iking.type : iunit.type)) code = ResponseCode.buy_money_type_err;
				else code = king
					? Pay(session, user, buy.moneyType, iking.chipItem, iking.chipNum, iking.coin, iking.diamond, iking.medal, ResponseCode.no_king_chip)
					: Pay(session, user, buy.moneyType, iunit.chipItem, iunit.chipNum, iunit.coin, iunit.diamond, iunit.medal, ResponseCode.no_soldier_chip);
				if (code == ResponseCode.success && king)
				{
					var row = new King { uid = NextUid(user.kings), itemId = buy.buyId, level = 1 };
					user.kings.Add(row);
					PushRows(session, row);
				}
				else if (code == ResponseCode.success)
				{
					var row = new Soldier { uid = NextUid(user.soldiers), itemId = buy.buyId, level = 1 };
					user.soldiers.Add(row);
					PushRows(session, row);
				}
			}
			Send(session, new SCBuy { code = code });
		}

		[Answer]
		void LevelUpUnit(Session session, CSLevelUpUnit up)
		{
			LoadTables();
			User user = ProfileOf(session.player);
			bool king = up.uptype == CSLevelUpUnit.UpType.king;
			ResponseCode code;
			lock (_profiles)
			{
				King pking = user.kings.Find(k => k.uid == up.uid);
				Soldier psoldier = user.soldiers.Find(s => s.uid == up.uid);
				IKing iking = pking == null ? null : ProtoItemManager.getIItem<IKing>(pking.itemId);
				IUnit iunit = psoldier == null ? null : ProtoItemManager.getIItem<IUnit>(psoldier.itemId);
				int level = king ? (pking == null ? 0 : pking.level) : (psoldier == null ? 0 : psoldier.level);
				if (king ? iking == null : iunit == null) code = king ? ResponseCode.king_not_enough : ResponseCode.soldier_not_enough;
				else if (level >= (king ? iking.levelMax : iunit.levelMax)) code = king ? ResponseCode.king_level_max : ResponseCode.soldier_level_max;
				else code = king
					? Pay(session, user, ShoppingType.ShoppingAssemble, iking.chipItem, iking.upgradeChip[level - 1], iking.upgradeCoin[level - 1], 0, 0, ResponseCode.no_king_chip)
					: Pay(session, user, ShoppingType.ShoppingAssemble, iunit.chipItem, iunit.upgradeChip[level - 1], iunit.upgradeCoin[level - 1], 0, 0, ResponseCode.no_soldier_chip);
				if (code == ResponseCode.success && king)
				{
					pking.level++;
					PushRows(session, pking);
				}
				else if (code == ResponseCode.success)
				{
					psoldier.level++;
					PushRows(session, psoldier);
				}
			}
			Send(session, new SCLevelUpUnit { code = code });
		}

		[Answer]
		void ChangeKing(Session session, CSChangeKing change)
		{
			User user = ProfileOf(session.player);
			bool owned;
			lock (_profiles)
			{
				owned = user.kings.Exists(k => k.itemId == change.kingId);
				if (owned) user.kingId = change.kingId;
			}
			Send(session, new SCChangeKing { code = owned ? ResponseCode.success : ResponseCode.king_not_enough });
		}

		// A line-up tab (batConfigUid: its index in config) takes the owned king and soldiers named by uid (0: kept)
		// and becomes the battle's (CurBatConfigIndex), as the client changes its own copy.
		[Answer]
		void ChangeBatConfig(Session session, CSChangeBatConfig change)
		{
			User user = ProfileOf(session.player);
			lock (_profiles)
			{
				BatConfig config = user.config[(int)change.batConfigUid];
				King king = user.kings.Find(k => k.uid == change.king_uid);
				if (king != null) config.kingid = king.itemId;
				config.soldier_1_id = SoldierOf(user, change.soldier_1_uid, config.soldier_1_id);
				config.soldier_2_id = SoldierOf(user, change.soldier_2_uid, config.soldier_2_id);
				config.soldier_3_id = SoldierOf(user, change.soldier_3_uid, config.soldier_3_id);
				user.CurBatConfigIndex = (int)change.batConfigUid;
			}
			Send(session, new SCChangeBatConfig { code = ResponseCode.success });
		}

		static int SoldierOf(User user, ulong uid, int itemId)
		{
			Soldier soldier = user.soldiers.Find(s => s.uid == uid);
			return soldier == null ? itemId : soldier.itemId;
		}

		// The price of the shopping type: gold, diamonds, cups, cards, or cards and gold (assembling). Paid when the
		// profile holds it all (the spent cards and money pushed), else the code of what is short.
		ResponseCode Pay(Session session, User user, ShoppingType type, string chipItem, int chips, int coin, int diamond, int cup, ResponseCode noChips)
		{
			bool cards = type == ShoppingType.ShoppingItem || type == ShoppingType.ShoppingAssemble;
			if (type == ShoppingType.ShoppingItem) coin = 0;
			if (type != ShoppingType.ShoppingDiamond) diamond = 0;
			if (type != ShoppingType.ShoppingCup) cup = 0;
			IItem chip = cards ? ProtoItemManager.getIItem<IItem>(chipItem) : null;
			Item item = chip == null ? null : user.items.Find(i => i.itemId == chip.shortId);
			if (cards && (item == null || item.num < chips)) return noChips;
			if (user.gold < coin) return ResponseCode.not_enough_gold;
			if (user.diamond < diamond) return ResponseCode.not_enough_diamond;
			if (user.cup < cup) return ResponseCode.not_enough_cup;
			if (cards)
			{
				item.num -= chips;
				PushRows(session, item);
			}
			user.gold -= coin;
			user.diamond -= diamond;
			user.cup -= cup;
			Send(session, new DSCUserBase { user = new User { gold = user.gold, diamond = user.diamond, cup = user.cup } });
			return ResponseCode.success;
		}

		// Changed rows of one collection of the profile (Item, Soldier, King, Task, DailyTaskData), as DSCPItemArray
		// carries them: the collection's type code, each row's uid and bytes.
		void PushRows<T>(Session session, params T[] rows)
		{
			var push = new DSCPItemArray { op = DSCPItemArray.PItemOP.Update, type = Crc32.GetCRC32(typeof(T).Name) };
			foreach (T row in rows)
			{
				push.opUids.Add((ulong)typeof(T).GetProperty("uid").GetValue(row));
				push.values.Add(Messages.Bytes(row));
			}
			Send(session, push);
		}

		static ulong NextUid<T>(List<T> rows)
		{
			ulong uid = 0;
			foreach (T row in rows) uid = Math.Max(uid, (ulong)typeof(T).GetProperty("uid").GetValue(row));
			return uid + 1;
		}
	}
}
