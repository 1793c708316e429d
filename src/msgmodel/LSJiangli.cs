/*
 * Declares only getter properties, so code holding this interface reads reward and star values
 * without changing them.
 */
namespace msgmodel
{
	/// <summary>战斗结算（SCBattleResult、SCSurvivalModeBatResult）里结算界面读的奖励与段位变化</summary>
	public interface LSJiangli
	{
		RewardType rewardType { get; }
		int rewardShortId { get; }
		int batExtraRewardGoldCount { get; }
		int lastStar { get; }
		int curStar { get; }
		int lastLadderShortId { get; }
		int curLadderShortId { get; }
	}
}
