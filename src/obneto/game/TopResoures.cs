/*
 * Maps a reward to the sprite name of its icon and, when a sprite is passed, points that sprite at
 * the matching atlas. Currency and cup rewards use fixed names. Item rewards take the icon name
 * from the item table and choose the King or Soldier atlas by item type. Box rewards yield no
 * name, but GetIconStr(Reward…) builds a box icon under parent for them.
 */
using System;
using msgmodel;
using obneto.game.tcp.pro;
using obneto.game;
using obneto.game.tcp;
using obneto.game.model;
using UnityEngine;


namespace obneto.game{
	public class TopResoures
	{
		public TopResoures ()
		{
		}

		public static string GetBoxrewardIcon(Reward reward,UISprite sprite){
			string iconStr = null;
			MainAtlas.Type type = MainAtlas.Type.Common;

			switch (reward.type) {
			case RewardType.RewardGold:
				iconStr = "tx_jb";
				break;
			case RewardType.RewardDiamond:
				iconStr = "tx_zuanshi";
				break;
			case RewardType.RewardCup:
				iconStr = "zy_xunzhang";
				break;
			case RewardType.RewardItem:
				// Item type 0 selects the King atlas and 1 the Soldier atlas; any other type keeps
				// Common.
				IItem item = ProtoItemManager.getIItem<IItem>(reward.id);
				if (item.type == 0) {
					type = MainAtlas.Type.King;
				} else if (item.type == 1) {
					type = MainAtlas.Type.Soldier;
				}
				iconStr = item.icon;
				break;
			case RewardType.RewardBox:
				break;
			default:
				break;
			}
			// Runs for every reward type, so a box or unknown reward still resets the sprite to
			// the Common atlas while the method returns null.
			if(sprite != null){
				sprite.atlas = MainAtlas.GetAtlas (type);
			}
			return iconStr;
		}

		public static string GetIconStr(Reward reward,UISprite sprite,Transform parent=null){
			string iconStr = null;
			MainAtlas.Type type = MainAtlas.Type.Common;

			switch (reward.type) {
			case RewardType.RewardGold:
			case RewardType.RewardDiamond:
			case RewardType.RewardCup:
				// Gold, diamond and cup names come from the RewardType overload. For example,
				// RewardGold gives "zy_jinbi" here, unlike "tx_jb" in GetBoxrewardIcon.
				iconStr = GetIconStr (reward.type);
				break;
			case RewardType.RewardItem:
				IItem item = ProtoItemManager.getIItem<IItem>(reward.id);
				if (item.type == 0) {
					type = MainAtlas.Type.King;
				} else if (item.type == 1) {
					type = MainAtlas.Type.Soldier;
				}
				iconStr = item.icon;
				break;
			case RewardType.RewardBox:
				IBoxList boxList = ProtoItemManager.getIItem<IBoxList>(reward.id);
				// Box rewards return null. The box colour from the box table picks the icon
				// created under parent.
				UIBoxIcon.GetBoxIcon ((BoxColor)boxList.color,parent);
				break;
			default:
				break;
			}
			if(sprite != null){
				sprite.atlas = MainAtlas.GetAtlas (type);
			}
			return iconStr;
		}

		/// <summary>
		/// Returns null for any type other than gold, diamond or cup.
		/// </summary>
		public static string GetIconStr(RewardType type){
			string iconStr = null;
			switch (type) {
			case RewardType.RewardGold:
				iconStr = "zy_jinbi";
				break;
			case RewardType.RewardDiamond:
				iconStr = "zy_zuanshi";
				break;
			case RewardType.RewardCup:
				iconStr = "zy_xunzhang";
				break;
			default:
				break;
			}
			return iconStr;
		}
	}
}
