/*
 * Builds a map from ladder id to reward id from the message's reward entries and passes it to
 * UISeasonReawards.SetSeasonreward.
 */
using System.Collections.Generic;
using msgmodel;

namespace obneto.game.tcp.pro
{
    public class DSCSeasonRewardMessage : DSCListener<DSCSeasonReward>
    {
        public override uint p_msgId
        {
            get
            {
                return 3039455423;//DSCSeasonReward 
            }
        }

        public override string p_typeName
        {
            get
            {
                return "DSCSeasonReward";
            }
        }

        public override void OnReceive(DSCSeasonReward pro)
        {
            Dictionary<int, int> seasonreward = new Dictionary<int, int>();            
            for (int i = 0; i < pro.reward_data.Count; i++)
            {
                SeasonReward data = pro.reward_data[i];
                // The indexer is used instead of Add, so a repeated ladder id keeps its last
                // reward id and does not throw.
                seasonreward[data.ladder_id] = data.reward_id;
            }
            UISeasonReawards.SetSeasonreward(seasonreward);
        }
    }
}
