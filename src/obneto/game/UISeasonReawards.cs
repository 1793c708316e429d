/*
 * Popup that lists every ladder tier together with the season reward attached to it. The tier list
 * comes from the proto item group, and a ListManager fills rows through InitItem. Each row looks
 * up its reward id in the static _season_rewards map, which other code fills with SetSeasonreward
 * and empties with ClearSeasonreward. A row shows at most three reward slots, filled in a fixed
 * order by UpdateRewardGO.
 */
using System.Collections.Generic;
using UnityEngine;
using msgmodel;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace obneto.game
{
    public class UISeasonReawards : UICtrl
    {
        /// <summary>
        /// 用于ladder表中是奖杯奖励
        /// </summary>
        public const int Type_Free = 0;

        /// <summary>
        /// key：段位id，value：本段位的赛季奖励id
        /// </summary>
        private static Dictionary<int, int> _season_rewards;
        private int ladderType = 0;
        /// <summary>
        /// Tier rows in proto group order. InitItem indexes this list with the row index that
        /// ListManager passes in.
        /// </summary>
        private List<ILadder> list;

        public static UISeasonReawards Create(int type = 0)
        {
            var rs = Create<UISeasonReawards>(MainUI.ui_season_rewards);
            rs.touchSideRemoveSelf = true;
            rs.ladderType = type;
            rs.doAndroidKeyEscape = () => { rs.ButtonCloseClick(null); };

            return rs;
        }

        public override void ViewDidLoad()
        {
            UIEventListener.Get(Find("anim/center/an_quxiao").gameObject, true).onClick = ButtonCloseClick;

            list = ProtoItemManager.getGroup<List<ILadder>>("ILadders");
            GameObject panel = Find("anim/center/scrollview/listmanager").gameObject;
            ListManager t = panel.AddComponent<ListManager>();
            Transform scrollview = Find("anim/center/scrollview");
            GameObject prefab = panel.transform.Find("item").gameObject;
            // The row step in each direction is the prefab size plus 2. list.Count tells the
            // manager how many rows to serve.
            int itemSize = prefab.GetComponent<UIWidget>().height + 2;
            int itemSzie2 = prefab.GetComponent<UIWidget>().width + 2;
            t.InitComps(scrollview.Find("scrollview").GetComponent<UIPanel>(), scrollview.Find("scrollview/grid").GetComponent<UIGrid>(), prefab, itemSize, itemSzie2, list.Count, InitItem);
        }
        private void InitItem(GameObject go, int ladderIndex)
        {
            ILadder ladder = list[ladderIndex];
            Transform trans = go.transform;
            LadderInfoLogic.InitLadderLabel(trans.Find("duanwei").gameObject, ladder, 5, 0, null, null);
            // If the map is unset or has no entry for this tier's shortId, reward is null. The row
            // then shows only the tier label, and its reward slots are not touched.
            ISeasonReward reward = _season_rewards != null && _season_rewards.TryGetValue(ladder.shortId, out int rewardId) ? ProtoItemManager.getIItem<ISeasonReward>(rewardId) : null;
            if (reward != null)
            {
                // All three slots are hidden first, so any slot left unused after filling stays
                // hidden.
                for (int i = 0; i < 3; i++)
                {
                    Transform rewardTrans = trans.Find(string.Format("reward{0}", i));
                    rewardTrans.gameObject.SetActive(false);
                }
                // index is the next free slot. Gold, diamond and medal together can take at most
                // three slots, so they need no bound check. Item and box rewards are added only
                // while a slot remains. Example: coin 100, diamond 0, medal 5 and an item set give
                // gold in reward0, medal in reward1 and the item in reward2, and any box reward is
                // dropped.
                int index = 0;
                if (reward.coinReward > 0)
                {
                    Reward rewardD = new Reward();
                    rewardD.type = RewardType.RewardGold;
                    rewardD.num = reward.coinReward;
                    UpdateRewardGO(trans, index, rewardD);
                    index++;
                }

                if (reward.diamondReward > 0)
                {
                    Reward rewardD = new Reward();
                    rewardD.type = RewardType.RewardDiamond;
                    rewardD.num = reward.diamondReward;
                    UpdateRewardGO(trans, index, rewardD);
                    index++;
                }

                if (reward.medalReward > 0)
                {
                    Reward rewardD = new Reward();
                    rewardD.type = RewardType.RewardCup;
                    rewardD.num = reward.medalReward;
                    UpdateRewardGO(trans, index, rewardD);
                    index++;
                }

                if (index < 3 && !string.IsNullOrEmpty(reward.itemReward))
                {
                    Reward rewardD = new Reward();
                    rewardD.type = RewardType.RewardItem;
                    // The item and box fields hold ids, which are resolved to the shortId that the
                    // Reward carries.
                    rewardD.id = ProtoItemManager.getIItem<IItem>(reward.itemReward).shortId;
                    rewardD.num = reward.itemNum;
                    UpdateRewardGO(trans, index, rewardD);
                    index++;
                }

                if (index < 3 && !string.IsNullOrEmpty(reward.boxListReward))
                {
                    Reward rewardD = new Reward();
                    rewardD.type = RewardType.RewardBox;
                    rewardD.id = ProtoItemManager.getIItem<IBoxList>(reward.boxListReward).shortId;
                    rewardD.num = reward.boxListNum;
                    UpdateRewardGO(trans, index, rewardD);
                    index++;
                }
            }
        }
        /// <summary>
        /// Fills slot reward{index}. A box reward clears the box child and builds its icon there,
        /// with the slot sprite disabled. Other rewards set the slot sprite to their icon name, and
        /// items also show their colour card frame. The count label reads x followed by the number,
        /// for example x5.
        /// </summary>
        private void UpdateRewardGO(Transform trans, int index, Reward rewardD)
        {
            Transform tempTrans = trans.Find(string.Format("reward{0}", index));
            tempTrans.gameObject.SetActive(true);
            Transform temBox = tempTrans.Find("box");
            Transform tempItemDI = tempTrans.Find("item_di");
            temBox.gameObject.SetActive(rewardD.type == RewardType.RewardBox);
            tempItemDI.gameObject.SetActive(rewardD.type == RewardType.RewardItem);
            tempTrans.GetComponent<UISprite>().enabled = rewardD.type != RewardType.RewardBox;
            if (rewardD.type == RewardType.RewardBox)
            {
                // Old children are removed so that filling the same slot again does not stack box
                // icons.
                NGUITools.DestroyChildren(temBox);
                TopResoures.GetIconStr(rewardD, null, temBox);
            }
            else
            {
                if (rewardD.type == RewardType.RewardItem)
                {
                    rewardD.GetShowColorCard(tempItemDI).gameObject.SetActive(true);
                }

                tempTrans.GetComponent<UISprite>().spriteName = TopResoures.GetIconStr(rewardD, tempTrans.GetComponent<UISprite>(), null);
            }
            tempTrans.Find("nums").GetComponent<UILabel>().text = string.Format("x{0}", rewardD.num);
        }
        public void ButtonCloseClick(GameObject go)
        {
            Hide();
        }
        #region static
        /// <summary>
        /// 保存本赛季的段位和对应的赛季奖励
        /// </summary>
        /// <param name="dic">key为段位shortId，value为赛季奖励id</param>
        public static void SetSeasonreward(Dictionary<int, int> dic)
        {
            // The map reference is shared by every instance, so rows built after this call read
            // the new map.
            _season_rewards = dic;
        }

        /// <summary>
        /// 获得本赛季的段位和对应的赛季奖励
        /// </summary>
        /// <returns>key为段位shortId，value为赛季奖励id</returns>
        public static Dictionary<int, int> GetSeasonreward()
        {
            return _season_rewards;
        }

        public static void ClearSeasonreward()
        {
            // After this call, InitItem skips reward filling until SetSeasonreward is called
            // again.
            _season_rewards = null;
        }
        #endregion
    }
}
