/*
 * Adds UI helpers to Reward. InitByIreward builds a Reward from a configured IReward, and
 * GetShowColorCard picks the card frame, both reading item data through ProtoItemManager.
 */
using UnityEngine;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace msgmodel
{
	// 奖励在界面上的显示
	public partial class Reward
	{
		/// <summary>
		/// 表里配置的奖励(IReward)：道具和宝箱的 id 是其 shortId
		/// </summary>
		public static Reward InitByIreward(IReward iReward)
		{
			Reward reward = new Reward { type = (RewardType)iReward.rewardType, num = iReward.rewardNum };
			// Only item and box rewards get an id here; for other types id keeps its default.
			if (reward.type == RewardType.RewardItem)
			{
				reward.id = ProtoItemManager.getIItem<IItem>(iReward.rewardItem).shortId;
			}
			else if (reward.type == RewardType.RewardBox)
			{
				reward.id = ProtoItemManager.getIItem<IBoxList>(iReward.rewardItem).shortId;
			}
			return reward;
		}

		/// <summary>
		/// 卡框(bai/lan/zi/cheng)里按道具品质选出的那个，其它的隐藏；不是道具的用白框
		/// </summary>
		public Transform GetShowColorCard(Transform tf)
		{
			IItem item = type == RewardType.RewardItem ? ProtoItemManager.getIItem<IItem>(id) : null;
			if (item != null)
			{
				return item.GetColorCardTF(tf);
			}
			// Transform.Find with a plain name searches direct children only, so tf must hold lan,
			// zi, cheng and bai as children. bai is returned without being set active here.
			tf.Find("lan").gameObject.SetActive(false);
			tf.Find("zi").gameObject.SetActive(false);
			tf.Find("cheng").gameObject.SetActive(false);
			return tf.Find("bai");
		}
	}
}
