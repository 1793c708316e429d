/*
 * Turns a server reward push into a client display. Gold, cup, diamond and item rewards are
 * collected into one Manager.Cachedata, which is queued and shown through Manager's cached-message
 * path. When the message carries a positive boxId, the whole message goes to Manager.ShowBoxReward
 * instead. A null reward list does nothing.
 */
using System.Collections.Generic;
using msgmodel;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 客户端收到服务器返回的奖励
    /// </summary>
    public class DSCPushRewardMessage : DSCListener<DSCPushReward>
    {
        public override uint p_msgId
        {
            get
            {
                return 806374544;//DSCPushReward 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCPushReward";
            }
        }

        public override void OnReceive(DSCPushReward pro)
        {
            //是否可以直接显示，并且仅显示一个，大于1个的时候缓存显示
            bool can_directShow = true;
            //是否显示宝箱领取
            bool show_box = false;
            if (pro.pushRewards != null)
            {
                Manager.Cachedata cache = new Manager.Cachedata();
                List<Reward> items = new List<Reward>();
                for (int i = 0; i < pro.pushRewards.Count; i++)
                {
                    Reward reward = pro.pushRewards[i];

                    // boxId is the same for every entry, so a positive value sets show_box on the
                    // first pass and breaks before any reward is collected, and the cache is never
                    // queued.
                    if (pro.boxId > 0)
                    {
                        can_directShow = false;
                        show_box = true;
                    }

                    if (show_box) 
                    {
                        break;
                    }
                    if (can_directShow)
                    {
                        // A later entry of the same type overwrites an earlier one; gold rewards
                        // of 10 and then 20 leave cache.gold at 20. Reward types not listed here
                        // are skipped.
                        switch (reward.type)
                        {
                            case RewardType.RewardGold:
                                cache.gold = reward.num;
                                break;
                            case RewardType.RewardCup:
                                cache.cup = reward.num;
                                break;
                            case RewardType.RewardDiamond:
                                cache.diamond = reward.num;
                                break;
                            case RewardType.RewardItem:
                                items.Add(reward);
                                break;
                        }
                    }
                }
                if (items.Count > 0)
                {
                    cache.items = items;
                }
                if (can_directShow)
                {
                    Manager.InsertCachedData(cache);
                    Manager.ShowNewmessageCached();
                }
                if (show_box)
                {
                    Manager.ShowBoxReward(pro);
                }
            }
        }
    }
}
