/*
 * Builds the troops screen from two table lists, the kings and LSData.allBingUnits, into two
 * grids. Each grid's rows are cloned from a hidden template and cached by table id. UpdateCenter
 * redraws the rows from the user's profile. UpdateRedPAndCenter also sets the bottom button's red
 * point and is handed to the preview windows. Whether an entry is ready to make comes from
 * CanProduce, which both paths share.
 */
using System.Collections.Generic;
using UnityEngine;
using msgmodel;
using obneto.game.ls;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace obneto.game
{
    /// <summary>
    /// 部队界面(底部"部队")：国王与兵种(按表的顺序)；显示等级、卡片进度，能合成或升级的有红点。
    /// 点一个打开它的预览(在预览里合成、升级)；有的国王可以换上阵(CSChangeKing)。
    /// </summary>
    public class UISoldierInfo : MainView
    {
        private UIGrid kingGrid;
        private UIGrid soldierGrid;
        /// <summary>
        /// One dictionary serves both grids, keyed by table id, so a king and a unit with the same
        /// id would share one row; ids must be unique across both tables.
        /// </summary>
        private Dictionary<string, Transform> items = new Dictionary<string, Transform>();

        public override void MVFinishInit()
        {
            base.MVFinishInit();
            kingGrid = Find("center/anim_center/guowang/scrollview/grid").GetComponent<UIGrid>();
            soldierGrid = Find("center/anim_center/bingzhong/scrollview/grid").GetComponent<UIGrid>();
            // The templates stay hidden; only their clones are shown.
            kingGrid.transform.Find("item").gameObject.SetActive(false);
            soldierGrid.transform.Find("item").gameObject.SetActive(false);
            // 兵种部分(主界面引导的"兵种")：点它从头看兵种
            UIEventListener.Get(Find("center/anim_center/bingzhong").gameObject, true).onClick = go => soldierGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }

        public override void DoMVShow()
        {
            base.DoMVShow();
            UpdateCenter();
        }

        /// <summary>
        /// 卡片、金币、国王或兵种变了：底部按钮的红点和界面
        /// </summary>
        public void UpdateRedPAndCenter()
        {
            user = UserManager.GetUserProfile();
            bool canProduce = false;
            foreach (IKing iking in ProtoItemManager.getGroup<List<IKing>>("IKings"))
            {
                King king = user.GetPKingbyItemid(iking.shortId);
                // A missing king counts as level 0. `|=` on bool does not short-circuit, so every
                // entry is still checked after a hit.
                canProduce |= CanProduce(king != null ? king.level : 0, iking.levelMax, iking.chipItem, iking.chipNum, iking.coin, iking.upgradeChip, iking.upgradeCoin);
            }
            foreach (IUnit iunit in LSData.allBingUnits)
            {
                Soldier soldier = user.GetPSoldierbyItemid(iunit.shortId);
                canProduce |= CanProduce(soldier != null ? soldier.level : 0, iunit.levelMax, iunit.chipItem, iunit.chipNum, iunit.coin, iunit.upgradeChip, iunit.upgradeCoin);
            }
            // GetUIMain can return null here, so the red point is set only when it doesn't.
            if (UIMain.GetUIMain() != null)
            {
                UIMain.GetUIMain().SetRedSoldierinfo(canProduce);
            }
            // A hidden screen skips the redraw; DoMVShow redraws it on the next show.
            if (gameObject.activeSelf)
            {
                UpdateCenter();
            }
        }

        void UpdateCenter()
        {
            user = UserManager.GetUserProfile();
            List<IKing> ikings = ProtoItemManager.getGroup<List<IKing>>("IKings");
            for (int i = 0; i < ikings.Count; i++)
            {
                IKing iking = ikings[i];
                King king = user.GetPKingbyItemid(iking.shortId);
                Transform item = UpdateItem(kingGrid, iking.id, iking.name, iking.icon, MainAtlas.Type.King, king != null ? king.level : 0,
                    iking.levelMax, iking.chipItem, iking.chipNum, iking.coin, iking.upgradeChip, iking.upgradeCoin);
                // Being in use needs both ownership and a kingId match, so a kingId naming an
                // unowned king marks nothing.
                bool inUse = king != null && user.kingId == iking.shortId;
                item.Find("shiyongzhong").gameObject.SetActive(inUse);
                GameObject useButton = item.Find("an_shiyong").gameObject;
                // The use button shows only for owned kings that are not already in use.
                useButton.SetActive(king != null && !inUse);
                // The king's shortId is kept on the button and read back in ButtonChangekingClick.
                UIDataCachedInt.Get(useButton).intvalue = iking.shortId;
                UIEventListener.Get(useButton, true).onClick = ButtonChangekingClick;
                UIEventListener.Get(item.gameObject, true).onClick = ButtonKingClick;
            }
            kingGrid.Reposition();

            List<IUnit> iunits = LSData.allBingUnits;
            for (int i = 0; i < iunits.Count; i++)
            {
                IUnit iunit = iunits[i];
                Soldier soldier = user.GetPSoldierbyItemid(iunit.shortId);
                Transform item = UpdateItem(soldierGrid, iunit.id, iunit.name, iunit.icon, MainAtlas.Type.Soldier, soldier != null ? soldier.level : 0,
                    iunit.levelMax, iunit.chipItem, iunit.chipNum, iunit.coin, iunit.upgradeChip, iunit.upgradeCoin);
                UIEventListener.Get(item.gameObject, true).onClick = ButtonSoldierClick;
            }
            soldierGrid.Reposition();
        }

        Transform UpdateItem(UIGrid grid, string id, string name, string icon, MainAtlas.Type atlas, int level,
            int levelMax, string chipItem, int chipNum, int coin, List<int> upgradeChip, List<int> upgradeCoin)
        {
            Transform item;
            if (!items.TryGetValue(id, out item))
            {
                // Rows are cloned once per id and reused on later redraws; each clone keeps the id
                // in its name and in UIDataCachedStr for the click handlers.
                item = Pools.InstantiateUI(grid.transform.Find("item"), grid.transform);
                item.name = id;
                IUMainGuideLocker.AddLocker(item.gameObject, id);
                UIDataCachedStr.Get(item.gameObject).cacheS = id;
                items.Add(id, item);
            }
            item.gameObject.SetActive(true);

            UISprite iconSprite = item.Find("icon").GetComponent<UISprite>();
            iconSprite.atlas = MainAtlas.GetAtlas(atlas);
            iconSprite.spriteName = icon;
            item.Find("name").GetComponent<UILabel>().text = LanguageUtil.GetText(name);
            // Level 0 means not owned: no level text is shown, and the not-obtained mark appears.
            item.Find("level").GetComponent<UILabel>().text = level > 0 ? string.Format("{0} {1}", LanguageUtil.GetText("等级"), level) : string.Empty;
            item.Find("weihuode").gameObject.SetActive(level == 0);

            // Cards needed: level 0 with chipNum 10 needs 10; level 2 of 5 needs upgradeChip[1];
            // at max level it is 0 and the label shows the max-level text instead. upgradeChip and
            // upgradeCoin must hold at least levelMax - 1 entries.
            int need = level == 0 ? chipNum : (level < levelMax ? upgradeChip[level - 1] : 0);
            item.Find("jindu").GetComponent<UILabel>().text = level < levelMax ? string.Format("{0}/{1}", GetChipNum(chipItem), need) : LanguageUtil.GetText("最高等级");
            item.Find("tishi").gameObject.SetActive(CanProduce(level, levelMax, chipItem, chipNum, coin, upgradeChip, upgradeCoin));
            return item;
        }

        int GetChipNum(string chipItem)
        {
            // An empty chip item id, or a chip the user does not have, counts as 0 cards.
            Item chip = string.IsNullOrEmpty(chipItem) ? null : user.GetPItembyItemid(chipItem);
            return chip != null ? chip.num : 0;
        }

        /// <summary>
        /// 没有的：卡片与金币够合成；有的：没满级且卡片与金币够升级
        /// </summary>
        bool CanProduce(int level, int levelMax, string chipItem, int chipNum, int coin, List<int> upgradeChip, List<int> upgradeCoin)
        {
            // A table entry with chipNum 0 is never reported as ready to make.
            if (level == 0)
            {
                return chipNum > 0 && GetChipNum(chipItem) >= chipNum && user.gold >= coin;
            }
            // Example: level 3 of levelMax 3 gives false before any list lookup; level 1 of 3
            // checks upgradeChip[0] against cards and upgradeCoin[0] against gold.
            return level < levelMax && GetChipNum(chipItem) >= upgradeChip[level - 1] && user.gold >= upgradeCoin[level - 1];
        }

        void ButtonKingClick(GameObject go)
        {
            // The preview receives the row's table id and UpdateRedPAndCenter as its callback.
            UIKingPerview.Create(UIDataCachedStr.Get(go).cacheS, UpdateRedPAndCenter).Show();
        }

        void ButtonSoldierClick(GameObject go)
        {
            UISoldierPerview.Create(UIDataCachedStr.Get(go).cacheS, UpdateRedPAndCenter).Show();
        }

        void ButtonChangekingClick(GameObject go)
        {
            int kingId = UIDataCachedInt.Get(go).intvalue;
            GTCPMessage.CreatMsg(new CSChangeKing() { player_guid = user.player_guid, kingId = kingId }, new SCChangeKing(), true, (scMsg) =>
            {
                SCChangeKing sc = (SCChangeKing)scMsg.GetSCProtoB();
                string mes = string.Empty;
                // On success the new king is stored locally and the rows are redrawn, which moves
                // the in-use mark; on failure only the message is shown.
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, sc.code, out mes))
                {
                    user.kingId = kingId;
                    UpdateCenter();
                }
                else
                {
                    Manager.ShowNewmessage(mes);
                }
            }).SendMessage();
        }
    }
}
