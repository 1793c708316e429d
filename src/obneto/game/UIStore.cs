/*
 * Runs the store screen, which has four tabs: boxes, skins, diamonds and gold. Each tab has its
 * own scroll view. MVFinishInit finds those views and builds a tab control whose callback calls
 * SetShowType and then Updatecenter. Updatecenter shows only the selected view and has
 * UpdateScrollview fill it from config tables and the user profile in the base class's user field.
 * The box, diamond and gold grids are built once per instance behind flags, while skin rows are
 * refreshed on each draw through a cache keyed by shortId. UpdateBySecond drives the free-box
 * countdown and the ad cooldown. Nested preview panels send buy or use requests and, on success,
 * run a callback the store supplies so it can redraw.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using obneto.game.tcp.pro;
using obneto.game.model;
using obneto.game.ls;
using msgmodel;

namespace obneto.game
{
    /// <summary>
    /// 商店
    /// </summary>
    public class UIStore : MainView
    {

        /// <summary>
        /// Tab indices; they match the order InitButtons adds the tab buttons, so the index UITag
        /// reports can be passed straight to SetShowType.
        /// </summary>
        public const int Type_Box = 0;
        public const int Type_Skin = 1;
        public const int Type_Diamond = 2;
        public const int Type_Gold = 3;
        /// <summary>
        /// Preview states read by UIStoreUnitskinPerview: Stat_Buy shows the buy button, Stat_Use
        /// the use button, and Stat_See the in-use marker.
        /// </summary>
        private const int Stat_Buy = 0;///0 购买 1.使用  2.使用中
        private const int Stat_Use = 1;
        private const int Stat_See = 2;
        /// <summary>
        /// Sprite put on the emoji buy button when the user owns too few pieces, together with
        /// removing its click handler.
        /// </summary>
        public const string BUTTON_NO_SMALL = "anniu_xiao3";
        /// <summary>
        /// Set only in SetRedpoint, so it reflects the free-box timer at that moment and is not
        /// updated as time passes.
        /// </summary>
        public bool isShowfreeboxRP;
        /// <summary>
        /// Tab currently selected; Updatecenter draws the scroll view for this value.
        /// </summary>
        private int _showType = Type_Box;
        /// <summary>
        /// Tab last drawn by Updatecenter; -1 means nothing is drawn, so the next Updatecenter call
        /// always redraws.
        /// </summary>
        private int _lastType = -1;
        /// <summary>
        /// Rows cloned from a template, keyed by config shortId; filled by both the skin and the
        /// diamond tabs through GetCachedScrollviewTran and searched in reverse by
        /// GetUnitskinPerviewPanel.
        /// </summary>
        private Dictionary<int, Transform> _cachedScrollviewItems;
        private GameObject scrollviewBox;
        private GameObject scrollviewSkin;
        private GameObject scrollviewDiamond;
        private GameObject scrollviewGold;
        /// <summary>
        /// Taken from the first free diamond row; stays null until the diamond tab is built, and
        /// until then UpdateAdButtons does nothing.
        /// </summary>
        private GameObject adShow;
        private GameObject adCD;
        /// <summary>
        /// Set on the first UpdateDaimond call so the diamond grid is filled only once per
        /// instance.
        /// </summary>
        private bool initedDiamond;

        public UIStore() { }

        public override void MVFinishInit()
        {
            // The scroll views must be found before InitButtons and SetRedpoint, because
            // SetRedpoint searches under scrollviewBox and Updatecenter toggles every view.
            base.MVFinishInit();
            //------------------------------

            this.isShowUserinfo = false;
            this.isShowBackbutton = true;
            this.isGrid = false;
            _title = "商 城";


            // Rows cloned into the skin and diamond grids are registered here by shortId so later
            // redraws reuse them.
            _cachedScrollviewItems = new Dictionary<int, Transform>();
            scrollviewBox = this.Find("center/anim_center/scrollviewbaoxiang").gameObject;
            scrollviewSkin = this.Find("center/anim_center/scrollviewpifu").gameObject;
            scrollviewDiamond = this.Find("center/anim_center/scrollviewlanzuan").gameObject;
            scrollviewGold = this.Find("center/anim_center/scrollviewjinbi").gameObject;

            InitButtons();
            // SetShowType clears _lastType, so the Updatecenter below always draws the box tab;
            // SetRedpoint has to run first because Updatecenter uses tagBoxRP.
            SetShowType(Type_Box);
            SetRedpoint();
            Updatecenter();
        }

        private UITag uiLefttag;
        /// <summary>
        /// Shows the red dots on the box tab and on the first box row when the free box is
        /// available. freeStoreBoxTime is compared with server seconds; for example, with
        /// freeStoreBoxTime 1000 and server time 1200, dt is -200 and both dots show.
        /// </summary>
        private void SetRedpoint()
        {
            int dt = user.freeStoreBoxTime - TimeUtil.GetCurrentServerTimeSecond();
            isShowfreeboxRP = dt <= 0;
            tagBoxRP = this.Find("center/anim_center/lefttag/tag_baoxiang/tishi");
            // Assumes the gold-priced free box is the first grid child, item0.
            freeBoxRP = scrollviewBox.transform.Find("scrollview/grid/item0/tishi");
            tagBoxRP.gameObject.SetActive(isShowfreeboxRP);
            freeBoxRP.gameObject.SetActive(isShowfreeboxRP);
        }

        public override void DoMVShow()
        {
            // On each reopen, restores the tab highlight to the tab shown last and calls
            // Updatecenter; that call returns early if the same tab is still drawn.
            base.DoMVShow();
            this.uiLefttag.SetSelectIndex(_showType);
            Updatecenter();
            UIMainGuide.OnEvent(1);
            // Initialises the ad reward helper every time the store is shown, before any ad button
            // can be pressed.
            AvidlyReward.Init();
        }

        private void InitButtons()
        {
            // The order of the buttons fixes the indices UITag reports: 0 boxes, 1 skins, 2
            // diamonds, 3 gold, matching the Type_ constants.
            List<GameObject> btns = new List<GameObject>();
            btns.Add(this.Find("center/anim_center/lefttag/tag_baoxiang").gameObject);
            btns.Add(this.Find("center/anim_center/lefttag/tag_pifu").gameObject);
            btns.Add(this.Find("center/anim_center/lefttag/tag_chongzhi").gameObject);
            btns.Add(this.Find("center/anim_center/lefttag/tag_jinbi").gameObject);

            this.uiLefttag = UITag.CreatTag(btns,
            new Color32(0xff, 0xff, 0xff, 0xff), new Color32(0xff, 0xff, 0xff, 0xff), //---普通---描边
            new Color32(0xff, 0xff, 0xff, 0xff), new Color32(0xff, 0xff, 0xff, 0xff) //--高亮----描边
            , null, null, 0, (selectIndex) =>
            {
                // SetShowType clears _lastType, so selecting a tab, even the one already open,
                // redraws its scroll view.
                SetShowType(selectIndex);
                Updatecenter();
            });
        }

        public void SetShowType(int type)
        {
            // Setting -1 makes the next Updatecenter redraw even if type equals the tab already
            // drawn.
            this._lastType = -1;
            _showType = type;
        }

        /// <summary>
        /// Switches the visible scroll view to _showType. isRefresh false keeps the current scroll
        /// position; the skin preview callback uses this.
        /// </summary>
        private void Updatecenter(bool isRefresh = true)
        {
            // Done before the early return, so every call while on the box tab hides the tab dot,
            // even when nothing is redrawn.
            if (this._showType == Type_Box)
            {
                tagBoxRP.gameObject.SetActive(false);
            }
            // Skips the redraw when the tab has not changed since the last draw, as in DoMVShow
            // after returning to the same tab.
            if (this._showType == _lastType)
            {
                return;
            }
            scrollviewBox.SetActive(_showType == Type_Box);
            scrollviewSkin.SetActive(_showType == Type_Skin);
            scrollviewDiamond.SetActive(_showType == Type_Diamond);
            scrollviewGold.SetActive(_showType == Type_Gold);

            UpdateScrollview(this._showType, isRefresh);
            _lastType = _showType;
        }

        public override void ViewDidLoad()
        {
            // Clears the drawn-tab marker and the row cache, and loads the user profile that all
            // later rendering and time checks read through user.
            this._lastType = -1;
            _cachedScrollviewItems = new Dictionary<int, Transform>();
            user = UserManager.GetUserProfile();
            GameObject shopskin = this.Find("rightBottom/rightBottom_anim/shoppifu").gameObject;
            GameObject shopemoji = this.Find("rightBottom/rightBottom_anim/shopbiaoqing").gameObject;
            GameObject shopdaimond = this.Find("rightBottom/rightBottom_anim/shoplanzuan").gameObject;
        }

        #region 刷新滚动页item
        /// <summary>
        /// Fills the scroll view of the given type. An unknown type leaves scrollview null, and the
        /// method then does nothing.
        /// </summary>
        private void UpdateScrollview(int type, bool isRefresh = true)
        {

            Transform scrollview = null;
            if (type == Type_Skin)
            {
                scrollview = scrollviewSkin.transform;
            }
            else if (type == Type_Diamond)
            {
                scrollview = scrollviewDiamond.transform;
            }
            else if (type == Type_Box)
            {
                scrollview = scrollviewBox.transform;
            }
            else if (type == Type_Gold)
            {
                scrollview = scrollviewGold.transform;
            }


            if (scrollview != null)
            {
                scrollview.gameObject.SetActive(true);
                // Skin and diamond rows are cloned from the hidden template "item"; the box and
                // gold grids use fixed children named item0, item1 and so on, so item may be null
                // for them.
                UIGrid grid = scrollview.transform.Find("scrollview/grid").GetComponent<UIGrid>();
                Transform item = scrollview.transform.Find("scrollview/grid/item");
                if (type == Type_Skin)
                {
                    UpdateUnitskin(item, grid);
                }
                else if (type == Type_Diamond)
                {
                    UpdateDaimond(item, grid);
                }
                else if (type == Type_Box)
                {
                    UpdateBox(grid);
                }
                else if (type == Type_Gold)
                {
                    UpdateBuygold(grid);
                }

                // The template stays hidden so only its clones appear in the grid; the clones are
                // activated separately.
                if (item != null)
                    item.gameObject.SetActive(false);
                if (isRefresh)
                {
                    // Reposition lays out clones activated during this fill, and ResetPosition
                    // scrolls back to the start; both are skipped when isRefresh is false.
                    grid.Reposition();
                    scrollview.transform.Find("scrollview").GetComponent<UIScrollView>().ResetPosition();
                }
            }
        }

        private bool initedGold = false;
        /// <summary>
        /// Fills the gold rows once from two parallel config lists: row i offers goldStoreGolds[i]
        /// gold for goldStoreDiamonds[i] diamonds. Each index needs a matching grid child "item{i}"
        /// and a cost entry at the same index.
        /// </summary>
        private void UpdateBuygold(UIGrid grid)
        {
            if (initedGold) { return; }
            initedGold = true;

            List<int> goldForGotStore = GlobalDefinition.ClientParmeter.goldStoreGolds;
            List<int> costGemsForGoldStore = GlobalDefinition.ClientParmeter.goldStoreDiamonds;
            for (int i = 0; i < goldForGotStore.Count; i++)
            {
                Transform item = grid.transform.Find("item" + i);
                item.Find("ziyuan/jinbi_txt").GetComponent<UILabel>().text = "x" + goldForGotStore[i];
                item.Find("goumai/num").GetComponent<UILabel>().text = costGemsForGoldStore[i] + "";

                GameObject buyIcon = item.Find("goumai").gameObject;
                // Both the buy button and the whole row store the index i, so a click on either
                // opens UIGoldBuyConfirm for the same offer.
                UIDataCachedInt.Get(buyIcon).intvalue = i;
                UIEventListener.Get(buyIcon).onClick = ButtonBuygoldClick;

                UIDataCachedInt.Get(item.gameObject).intvalue = i;
                UIEventListener.Get(item.gameObject).onClick = ButtonBuygoldClick;
            }
        }

        /// <summary>
        /// Set on the first UpdateBox call so the box rows are configured only once per instance.
        /// </summary>
        private bool initedBox;
        //更新宝箱界面
        private void UpdateBox(UIGrid grid)
        {
            if (initedBox)
            {
                return;
            }
            initedBox = true;

            // The box list comes from the user's ladder config; shopBox[i] feeds grid child
            // item{i}.
            ILadder ladderConfig = ProtoItemManager.getIItem<ILadder>(user.ladderId);

            // The number of grid children decides how many shopBox entries are read, so shopBox
            // must have at least that many.
            for (int i = 0; i < grid.transform.childCount; i++)
            {
                IBoxList boxConfig = null;
                boxConfig = ProtoItemManager.getIItem<IBoxList>(ladderConfig.shopBox[i]);
                Transform item = grid.transform.Find("item" + i);
                item.Find("name").GetComponent<UILabel>().text = LanguageUtil.GetText(boxConfig.name);
                //类型 0 金币 1 钻石
                if (boxConfig.type == 0)
                {
                    this.freeBoxButtxt = item.Find("goumai/num").GetComponent<UILabel>();
                    this.freeBoxButicon = item.Find("goumai/icon");
                    this.freeBoxButicon.GetComponent<UISprite>().spriteName = TopResoures.GetIconStr(msgmodel.RewardType.RewardGold);
                    goldBoxPrice = boxConfig.coin + "";
                    freeBoxButtxt.text = goldBoxPrice;

                    this.freeBoxTimer = item.Find("time").GetComponent<UILabel>();
                    // Runs immediately so the timer and price are correct before the next
                    // per-second tick.
                    UpdateBySecond();
                }
                else if (boxConfig.type == 1)
                {
                    item.Find("goumai/icon").GetComponent<UISprite>().spriteName = TopResoures.GetIconStr(msgmodel.RewardType.RewardDiamond);
                    item.Find("goumai/num").GetComponent<UILabel>().text = boxConfig.diamond + "";
                }
                item.Find("ziyuan/ka_txt").GetComponent<UILabel>().text = string.Format("x{0}", boxConfig.chipNum);
                item.Find("ziyuan/jinbi_txt").GetComponent<UILabel>().text = string.Format("x{0}", boxConfig.coinNum);

                // The box id stored on the row is how ButtonBoxshowClick finds the config on
                // click.
                UIDataCachedStr.Get(item.gameObject).cacheS = boxConfig.id;
                UIEventListener.Get(item.gameObject).onClick = ButtonBoxshowClick;
            }
        }

        /// <summary>
        /// 文字 价格 钱
        /// </summary>
        private Transform freeBoxButicon;
        /// <summary>
        /// These stay null until UpdateBox finds a gold box; UpdateBySecond checks freeBoxTimer for
        /// null before using them.
        /// </summary>
        private UILabel freeBoxButtxt;
        private UILabel freeBoxTimer;
        /// <summary>
        /// Gold price text, put back on the button while the countdown is running.
        /// </summary>
        private string goldBoxPrice;
        private Transform tagBoxRP;
        private Transform freeBoxRP;

        /// <summary>
        /// Each second, updates the free-box label and the ad cooldown. While dt &gt; 0 it shows
        /// the remaining time and the gold price; otherwise it shows the free text and hides the
        /// gold icon.
        /// </summary>
        public override void UpdateBySecond()
        {
            if (this.freeBoxTimer != null)
            {
                int nowT = TimeUtil.GetCurrentServerTimeSecond();
                int dt = this.user.freeStoreBoxTime - nowT;
                if (dt > 0)
                {
                    // Example: dt 3725 gives h 1, m 62 % 60 = 2, s 5; each part goes through
                    // NumberUtil.GetDoubleIntNumS. Hours are not wrapped, so 90000 seconds gives
                    // 25 hours.
                    int h = dt / 3600;
                    int m = (dt / 60) % 60;
                    int s = dt % 60;
                    freeBoxTimer.text = LanguageUtil.GetFormatText("{0} 后免费", string.Format("{0}:{1}:{2}", NumberUtil.GetDoubleIntNumS(h), NumberUtil.GetDoubleIntNumS(m), NumberUtil.GetDoubleIntNumS(s)));
                    this.freeBoxButicon.gameObject.SetActive(true);
                    freeBoxButtxt.text = goldBoxPrice;
                }
                else
                {
                    freeBoxTimer.text = LanguageUtil.GetText("可免费开启");
                    this.freeBoxButicon.gameObject.SetActive(false);
                    freeBoxButtxt.text = LanguageUtil.GetText("免费") + "   ";
                }
            }
            // Runs whether or not the box tab exists; UpdateAdButtons returns early until the
            // diamond tab has cached its ad buttons.
            UpdateAdButtons();
        }

        //宝箱展示
        private void ButtonBoxshowClick(GameObject go)
        {
            // The row's cached box id is used to look up the box config.
            string shortid = go.GetComponent<UIDataCachedStr>().cacheS;
            IBoxList boxItem = ProtoItemManager.getIItem<IBoxList>(shortid);
            // Opening the gold-priced box hides its row dot; the tab dot is already handled in
            // Updatecenter.
            if (boxItem.type == 0)
            {
                freeBoxRP.gameObject.SetActive(false);
            }
            UIBuyStorebox.Create(boxItem).Show();
        }

        //皮肤预览
        private void ButtonPifuYulanClick(GameObject go)
        {
            // Maps the clicked row back to its skin shortId through the row cache and opens the
            // preview.
            GetUnitskinPerviewPanel(go).Show();
        }

        //皮肤Item
        private void UpdateUnitskin(Transform item, UIGrid grid)
        {
            // For each skin config, finds the user's owned copy. pitemuid is -1 when the skin is
            // not owned, otherwise the owned itemId. UpdateScrollItem compares that value with
            // user.skinId to pick the in-use, owned or buy marker.
            List<IUnitSkin> unitskins = ProtoItemManager.getGroup<List<IUnitSkin>>("IUnitSkins");
            for (int i = 0; i < unitskins.Count; i++)
            {
                IShop shop = unitskins[i];
                UnitSkin pskin = GetPUnitSkinByShortId(shop.GetShortId());
                int pitemuid = pskin == null ? -1 : pskin.itemId;
                UpdateScrollItem(unitskins[i], user.skinId, item, grid, pitemuid, ButtonPifuYulanClick, Type_Skin);
            }
        }

        //表情预览
        private void ButtonBiaoqingYulanClick(GameObject go)
        {
            // The emoji id is read from an "itemid" label on the clicked object, or else on its
            // parent.
            Transform emoji = go.transform.Find("itemid");
            if (emoji == null)
            {
                emoji = go.transform.parent.Find("itemid");
            }
            string emojiid = emoji.GetComponent<UILabel>().text;

            IEmoji emojiItem = ProtoItemManager.getIItem<IEmoji>(emojiid);
            // Opens the preview in state 0 (buy) with uid 0, and with UpdateOppanel as the success
            // callback so the current tab redraws after a purchase.
            UIStoreEmojiPerview.Create(UpdateOppanel, emojiItem, 0, 0).Show();
        }

        private void ButtonBuygoldClick(GameObject go)
        {
            // The index stored by UpdateBuygold selects the gold offer in the confirm dialog.
            int goldThan = UIDataCachedInt.Get(go).intvalue;
            UIGoldBuyConfirm.Create(goldThan).Show();
        }

        //钻石Item
        private void UpdateDaimond(Transform item, UIGrid grid)
        {
            if (initedDiamond)
            {
                return;
            }
            initedDiamond = true;

            List<ICharge> charges = ProtoItemManager.getGroup<List<ICharge>>("ICharges");
            charges.Sort(this.SortByPay);
            for (int i = 0; i < charges.Count; i++)
            {
                ICharge charge = charges[i];
                if (!AvidlyReward.enabled && charge.chargeType != 1) continue;
                if (charge.chargeType == 2) continue;

                // Reuses or clones a row keyed by the charge shortId.
                Transform shopitem = GetCachedScrollviewTran(charge.shortId, item, grid);
                shopitem.gameObject.SetActive(true);

                GameObject go = null;
                // A row shows either its "free" or its "pay" section depending on chargeType.
                shopitem.Find("free").gameObject.SetActive(charge.chargeType == 0);
                shopitem.Find("pay").gameObject.SetActive(charge.chargeType == 1);
                string jiage = LanguageUtil.GetText(charge.button);

                if (charge.chargeType == 0)
                {
                    shopitem.Find("free/jiangli_guanggao/shu").GetComponent<UILabel>().text = "x " + charge.diamond;
                    // The first free row supplies adShow and adCD, which are then reused on every
                    // tick.
                    UpdateAdButtons(shopitem);
                    UIEventListener.Get(adShow).onClick = ButtonAdClick;
                }
                else
                {
                    shopitem.Find("pay/icon").GetComponent<UISprite>().spriteName = charge.icon;
                    shopitem.Find("pay/jiangli/shu").GetComponent<UILabel>().text = "x " + charge.diamond;
                    shopitem.Find("pay/jiangli/song").GetComponent<UILabel>().text = string.Format("{0} {1}", LanguageUtil.GetText("送"), charge.gift);
                    go = shopitem.Find("pay/jiage").gameObject;

                    // Uses the price string from the SDK manager when it has one for this product;
                    // otherwise keeps the config button text.
                    if (!string.IsNullOrEmpty(G6SDKManage.GetCurrencyS(charge.productIdentifier)))
                    {
                        jiage = G6SDKManage.GetCurrencyS(charge.productIdentifier);
                    }
                    shopitem.Find("pay/jiage/shu").GetComponent<UILabel>().text = jiage;
                }
                // go is set only for paid rows, so only their price button gets a purchase handler
                // and a cached charge id.
                if (go != null)
                {
                    UIDataCachedStr.Get(go).cacheS = charge.id;
                    UIEventListener.Get(go).onClick = ButtonBuyDiamondClick;
                }
            }
        }

        /// <summary>
        /// Switches the ad button between ready and cooldown. It is ready when freebillingtime has
        /// passed or is 0. Example: freebillingtime 5000 and now 4900 means not ready, so the
        /// cooldown shows the 100 seconds left.
        /// </summary>
        private void UpdateAdButtons(Transform trans = null)
        {
            // Only the first call that passes a row caches the buttons; later calls pass nothing
            // and reuse them.
            if (adShow == null && trans != null)
            {
                adShow = trans.Find("free/an_guanggao").gameObject;
                adCD = trans.Find("free/an_guanggao_cd").gameObject;
            }
            if (adShow == null)
                return;
            int nowt = TimeUtil.GetCurrentServerTimeSecond();
            var state = nowt > user.freebillingtime || user.freebillingtime == 0;
            adShow.SetActive(state);
            adCD.SetActive(!state);

            if (!state)
            {
                adCD.transform.Find("time").GetComponent<UILabel>().text = TimeUtil.GetHMSTimeStr(user.freebillingtime - nowt);
            }
        }

        private void ButtonAdClick(GameObject go)
        {
            // Records the click event, then shows the ad; the reward request is sent only from the
            // ad's completion callback.
            TDGA.SendEvent("广告", "点击");
            AvidlyReward.Show(() => GetAdRewards());
        }

        /// <summary>
        /// Asks the server to grant the ad reward. A success code records a reward event; a failure
        /// code shows the server message.
        /// </summary>
        private void GetAdRewards()
        {
            Debug.Log("guanggao send");
            msgmodel.CSKanGuangGao message = new msgmodel.CSKanGuangGao()
            {
                player_guid = user.player_guid,
                openType = msgmodel.CSKanGuangGao.Type.AvidlyReward,
            };

            GTCPMessage
            .CreatMsg(
                message,
                new msgmodel.SCKanGuangGao(),
                true,
                (scMsg) =>
                {
                    string res = string.Empty;
                    msgmodel.SCKanGuangGao _scMsg = (msgmodel.SCKanGuangGao)scMsg.GetSCProtoB();
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, _scMsg.code, out res))
                    {
                        TDGA.SendEvent("广告", "奖励");
                        Debug.Log("guanggao success");
                    }
                    else
                    {
                        Debug.Log("guanggao failed " + res);
                        Manager.ShowMessage(res);
                    }
                }
                , () =>
                {
                    Manager.HideWaiting();
                    Debug.Log("guanggao timeout");
                    GetAdRewards();
                }
            )
            .SendMessage();
        }

        private void ButtonBuyDiamondClick(GameObject go)
        {
            // The charge id was cached on the price button by UpdateDaimond; the config is handed
            // to the SDK manager's payment call.
            string chargeId = UIDataCachedStr.Get(go).cacheS;
            ICharge charge = ProtoItemManager.getIItem<ICharge>(chargeId);
            G6SDKManage.PayLJ(charge);
        }

        /// <summary>
        /// Orders charges by payment, cheaper first.
        /// </summary>
        private int SortByPay(ICharge x, ICharge y)
        {
            if (x.payment < y.payment) return -1;
            return 1;
        }

        //刷新里面的滚动页
        private Transform UpdateScrollItem(IShop iShop, int userpro, Transform transource, UIGrid grid, int itemShortId, UIEventListener.VoidDelegate ButtonYulanClick, int type)
        {
            Transform shopitem = GetCachedScrollviewTran(iShop.GetShortId(), transource, grid);
            shopitem.gameObject.SetActive(true);
            if (type == Type_Skin)
            {
                shopitem.Find("icon").GetComponent<UISprite>().spriteName = iShop.GetIcon();
            }
            shopitem.Find("name").GetComponent<UILabel>().text = iShop.GetName();

            IKing pinzhi = iShop as IKing;
            if (pinzhi != null)
            {
                shopitem.Find("chenghao").GetComponent<UILabel>().text = LanguageUtil.GetText(pinzhi.nickName);
                ISkill skill = ProtoItemManager.getIItem<ISkill>(pinzhi.skill);
                shopitem.Find("jn/icon").GetComponent<UISprite>().spriteName = skill.icon;
                shopitem.Find("jn/name").GetComponent<UILabel>().text = LanguageUtil.GetText(skill.name) + "：";
                shopitem.Find("jn/des").GetComponent<UILabel>().text = LanguageUtil.GetText(skill.description);
            }


            shopitem.Find("shiyongzhong").gameObject.SetActive(userpro == itemShortId);
            // An itemShortId of 0 shows neither the owned marker nor the price.
            shopitem.Find("yigoumai").gameObject.SetActive(itemShortId > 0 && userpro != itemShortId);
            shopitem.Find("goumai").gameObject.SetActive(itemShortId < 0);
            if (itemShortId < 0)
            {
                string icon;
                // GetShopgoodsNumIcon returns the price and sets the currency icon; item-priced
                // rows show owned pieces against the price, for example "3/10".
                int jiage = iShop.GetShopgoodsNumIcon(out icon);
                shopitem.Find("goumai/icon").GetComponent<UISprite>().spriteName = icon;
                if (iShop.GetRewardtype() == (int)RewardType.RewardItem)
                {
                    int num = UserManager.GetUserItemNum(iShop.GetChipid());
                    shopitem.Find("goumai/num").GetComponent<UILabel>().text = string.Format("{0}/{1}", num, jiage);
                }
                else
                {
                    shopitem.Find("goumai/num").GetComponent<UILabel>().text = jiage + "";
                }
            }

            UIEventListener.Get(shopitem.gameObject).onClick = ButtonYulanClick;
            return shopitem;
        }

        /// <summary>
        /// Linear search of the user's skins by itemId; returns the first match, or null if none.
        /// </summary>
        public UnitSkin GetPUnitSkinByShortId(int shortId)
        {
            for (int i = 0; i < user.unitSkins.Count; i++)
            {
                UnitSkin pUnitSkin = user.unitSkins[i];
                if (pUnitSkin.itemId == shortId)
                {
                    return pUnitSkin;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search over the user's kings.
        /// </summary>
        public King GetPKingByShortId(int shortid)
        {
            for (int i = 0; i < user.kings.Count; i++)
            {
                King pKing = user.kings[i];
                if (pKing.itemId == shortid)
                {
                    return pKing;
                }
            }
            return null;
        }

        /// <summary>
        /// Same search over the user's phizs.
        /// </summary>
        public Phiz GetPPhizByShortId(int shortId)
        {
            for (int i = 0; i < user.phizs.Count; i++)
            {
                Phiz pPhiz = user.phizs[i];
                if (pPhiz.itemId == shortId)
                {
                    return pPhiz;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the row already cloned for key, or clones the template under the grid and caches
        /// it, so redraws update rows instead of adding duplicates.
        /// </summary>
        private Transform GetCachedScrollviewTran(int key, Transform item, UIGrid grid)
        {
            if (_cachedScrollviewItems.ContainsKey(key))
            {
                return _cachedScrollviewItems[key];
            }
            else
            {
                Transform tran = Pools.InstantiateUI(item, grid.transform);
                _cachedScrollviewItems.Add(key, tran);
                return tran;
            }
        }

        /// <summary>
        /// Finds the cached key whose row is the clicked transform and creates a skin preview for
        /// that shortId; returns null if no row matches. The keys are copied to an array before the
        /// dictionary is read.
        /// </summary>
        private UIStoreUnitskinPerview GetUnitskinPerviewPanel(GameObject go)
        {
            int[] itemshortids = new int[_cachedScrollviewItems.Count];
            _cachedScrollviewItems.Keys.CopyTo(itemshortids, 0);
            for (int i = 0; i < itemshortids.Length; i++)
            {
                if (_cachedScrollviewItems[itemshortids[i]].Equals(go.transform))
                {
                    var rs = UIStoreUnitskinPerview.Create(itemshortids[i]);
                    // After a successful buy or use, redraws the skin tab without resetting the
                    // scroll, so the changed row stays in view.
                    rs.SetCallback(() =>
                    {
                        SetShowType(Type_Skin);
                        Updatecenter(false);
                    });
                    return rs;
                }
            }
            return null;
        }

        private void UpdateOppanel()
        {
            // Forces a redraw of the last drawn tab with refresh; if no tab has been drawn (-1),
            // UpdateScrollview does nothing.
            int tmpType = _lastType;
            _lastType = -1;
            UpdateScrollview(tmpType, true);
        }

        #endregion

        #region 皮肤界面

        /// <summary>
        /// Base for the preview panels. Holds the success callback, the config item id, the owned
        /// instance uid used for use requests, and the Stat_ state.
        /// </summary>
        public class UIPerview : UICtrl
        {
            public System.Action _successCallback;
            public int itemid;
            public ulong pitemUid;
            public int stat; //0购买 1使用  2使用中
            /// <summary>
            /// Converted through LSData.ConvertColor and set as colorInUI on every model the skin
            /// preview creates.
            /// </summary>
            public const int Actorcolor = 0xFF4628;

            public void SetCallback(System.Action callback)
            {
                _successCallback = callback;
            }

            public void ButtonCloseClick(GameObject go)
            {
                this.Hide();
            }
        }

        public class UIStoreUnitskinPerview : UIPerview
        {

            private bool showClosebut;

            /// <summary>
            /// Chooses the state: Stat_See if this skin is equipped, Stat_Use with the owned uid if
            /// the user has it, otherwise Stat_Buy. isshowClosebut hides both buy and use and shows
            /// a close button instead.
            /// </summary>
            public static UIStoreUnitskinPerview Create(int shortid, bool isshowClosebut = false)
            {
                UIStoreUnitskinPerview rs = UICtrl.Create<UIStoreUnitskinPerview>(MainUI.ui_store_pifuyulan);
                rs.touchSideRemoveSelf = true;

                rs.itemid = shortid;
                rs.stat = 0;
                rs.showClosebut = isshowClosebut;
                UserProfile userpro = UserManager.GetUserProfile();
                if (userpro.skinId == shortid)
                {
                    rs.stat = UIStore.Stat_See;
                }
                else
                {
                    for (int i = 0; i < userpro.unitSkins.Count; i++)
                    {
                        if (userpro.unitSkins[i].itemId == rs.itemid)
                        {
                            rs.pitemUid = userpro.unitSkins[i].uid;
                            rs.stat = UIStore.Stat_Use;
                            break;
                        }
                    }
                }

                // The Android back key closes the panel just like the close button.
                rs.doAndroidKeyEscape = () => rs.ButtonCloseClick(null);

                return rs;
            }

            /// <summary>
            /// Shows the skin's name and description, then adds one model for each non-captain
            /// soldier the user owns, each loaded with this skin's prefab into its own preview
            /// slot. It then sets buttons by state and, in the buy state, the price.
            /// </summary>
            public override void ViewDidLoad()
            {
                IUnitSkin unitSkin = ProtoItemManager.getIItem<IUnitSkin>(itemid);
                Transform ban = this.Find("anim/ban");

                ban.Find("name").GetComponent<UILabel>().text = LanguageUtil.GetText(unitSkin.name);
                ban.Find("des").GetComponent<UILabel>().text = LanguageUtil.GetText(unitSkin.description);


                List<IUnit> allSoldier = obneto.game.ls.LSData.allBingUnits;
                UserProfile userProfile = UserManager.GetUserProfile();
                for (int i = 0; i < allSoldier.Count; i++)
                {
                    IUnit unit = allSoldier[i];
                    // Captains and soldiers the user does not own are skipped, so a user with no
                    // soldiers sees no models.
                    if (unit.isCaptain || userProfile.GetPSoldierbyItemid(unit.shortId) == null) { continue; }

                    AssetName assetPath = unit.GetPrefabPath(unitSkin);
                    GameObject assetGObj = Pools.Load(assetPath) as GameObject;


                    Transform parentTans = GetModelGo();
                    // Each slot is scaled to 120 so the model shows at UI scale inside the grid.
                    parentTans.localScale = new Vector3(120, 120, 120);

                    Transform actorTrans = Pools.InstantiateUI(assetGObj.transform, parentTans);
                    NGUITools.SetChildLayer(actorTrans, 5);
                    actorTrans.localPosition = new Vector3(0, 0, 0);

                    actorTrans.gameObject.GetComponent<HeroFields>().colorInUI = obneto.game.ls.LSData.ConvertColor(Actorcolor);
                }

                GameObject buyButton = ban.Find("anniu_goumai").gameObject;
                GameObject useButton = ban.Find("anniu_shiyong").gameObject;
                GameObject ib = ban.Find("an_guanbi").gameObject;
                buyButton.SetActive(stat == Stat_Buy && !showClosebut);
                useButton.SetActive(stat == Stat_Use && !showClosebut);
                ib.SetActive(showClosebut);

                
                // Lock names combine the action word with the skin id, so each button's lock is
                // distinct per skin.
                buyButton.AddComponent<IUMainGuideLocker>().lockName = string.Format("购买_{0}", unitSkin.id);
                useButton.AddComponent<IUMainGuideLocker>().lockName = string.Format("使用_{0}", unitSkin.id);

                ban.Find("anniu_shiyongzhong").gameObject.SetActive(stat == UIStore.Stat_See);
                // The price is filled in only in the buy state; for item-priced skins it shows
                // owned chips against the price, counted by the chip item's shortId.
                if (stat == Stat_Buy)
                {
                    string icon;
                    int jiage = unitSkin.GetShopgoodsNumIcon(out icon);
                    ban.Find("anniu_goumai/icon").GetComponent<UISprite>().spriteName = icon;
                    if (unitSkin.type == (int)RewardType.RewardItem)
                    {
                        IItem chipItem = ProtoItemManager.getIItem<IItem>(unitSkin.chipItem);
                        int num = UserManager.GetUserItemNum(chipItem.shortId);
                        ban.Find("anniu_goumai/text").GetComponent<UILabel>().text = string.Format("{0}/{1}", num, jiage);
                    }
                    else
                    {
                        ban.Find("anniu_goumai/text").GetComponent<UILabel>().text = jiage + "";
                    }
                }


                // Handlers are attached even to hidden buttons; visibility alone decides which one
                // can be pressed.
                UIEventListener.Get(buyButton).onClick = ButtonBuyClick;
                UIEventListener.Get(useButton).onClick = ButtonUseClick;


                UIEventListener.Get(ib).onClick = ButtonCloseClick;
                UIEventListener.Get(ban.Find("an_quxiao").gameObject).onClick = ButtonCloseClick;
            }

            /// <summary>
            /// Clones the hidden "yulan" template into the grid for each model, re-lays out the
            /// grid and keeps the template itself hidden.
            /// </summary>
            private Transform GetModelGo()
            {
                UIGrid grid = Find("anim/ban/scrollview/scrollview/grid").GetComponent<UIGrid>();
                Transform mgroup = grid.transform.Find("yulan");
                Transform chile = Pools.InstantiateUI(mgroup, grid.transform);
                chile.gameObject.SetActive(true);
                grid.Reposition();
                mgroup.gameObject.SetActive(false);
                return chile;
            }

            /// <summary>
            /// Sends the change-skin request with the owned uid. On success, runs the store
            /// callback and then hides; on failure, shows the server message and the panel stays
            /// open.
            /// </summary>
            void ButtonUseClick(GameObject go)
            {
                UserProfile pUser = UserManager.GetUserProfile();
                GTCPMessage.CreatMsg(new msgmodel.CSChangeSkin()
                {
                    player_guid = pUser.player_guid,
                    skinUid = pitemUid,
                }
                , new msgmodel.SCChangeSkin()
                , true
                , (scMsg) =>
                {
                    msgmodel.SCChangeSkin changeSkin = (msgmodel.SCChangeSkin)scMsg.GetSCProtoB();
                    string res = string.Empty;
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, changeSkin.code, out res))
                    {
                        if (_successCallback != null)
                            _successCallback();
                        this.Hide();
                    }
                    else
                    {
                        Manager.ShowNewmessage(res);
                    }
                })
                .SendMessage();
            }

            /// <summary>
            /// Checks only the diamond balance locally. If diamonds are short, the user gets a
            /// prompt that opens the diamond tab and closes this panel, and no request is sent.
            /// Other currencies go straight to the server, whose response code decides.
            /// </summary>
            void ButtonBuyClick(GameObject go)
            {
                UserProfile pUser = UserManager.GetUserProfile();
                IUnitSkin iSkin = ProtoItemManager.getIItem<IUnitSkin>(itemid);

                if (iSkin.type == (int)ShoppingType.ShoppingDiamond && pUser.diamond < iSkin.diamond)
                {
                    Manager.ShowDiamondJump(() => { UIMain.GetUIMain().OpenStore(UIStore.Type_Diamond); this.Hide(); }, () => { });
                    return;
                }
                GTCPMessage.CreatMsg(new msgmodel.CSBuy()
                {
                    player_guid = pUser.player_guid,
                    type = msgmodel.CSBuy.Type.skin,
                    buyId = itemid,
                    moneyType = (ShoppingType)iSkin.type,
                    num = 1,
                }
                , new msgmodel.SCBuy()
                , true
                , (scMsg) =>
                {
                    msgmodel.SCBuy eBuy = (msgmodel.SCBuy)scMsg.GetSCProtoB();
                    string res = string.Empty;
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, eBuy.code, out res))
                    {
                        if (_successCallback != null)
                            _successCallback();
                        this.Hide();
                    }
                    else
                    {
                        Manager.ShowNewmessage(res);
                    }
                })
                .SendMessage();
            }
        }



        public class UIStoreEmojiPerview : UICtrl
        {
            /// <summary>
            /// state follows the same scheme as the skin preview: 0 buy, 1 use, 2 in use. uid is
            /// the owned phiz instance sent by the use request.
            /// </summary>
            public static UIStoreEmojiPerview Create(System.Action callback, IEmoji emoji, ulong uid, int state)
            {
                UIStoreEmojiPerview rs = UICtrl.Create<UIStoreEmojiPerview>("ui/store/ui_shangcheng_biaoqing_yulan");
                rs.emojiState = state;
                rs.emoji = emoji;
                rs._successCallback = callback;
                rs.pEmojiuid = uid;
                rs.touchSideRemoveSelf = true;

                rs.doAndroidKeyEscape = () => rs.ButtonCloseClick(null);
                return rs;
            }

            public override void ViewDidLoad()
            {
                UserProfile pUser = UserManager.GetUserProfile();
                // Scales the four emoji icon slots to 100.
                int count = 4;
                for (int i = 0; i < count; i++)
                {
                    GameObject img = Find(string.Format("conter/conter_anim/pannel/ic/ic_{0}", i)).gameObject;
                    img.transform.localScale = new Vector3(100, 100, 100);
                    string prefabPath = obneto.game.ls.LSData.GetEmojiPrefabPath(emoji);
                    int k = i;
                }


                UIEventListener.Get(Find("leftBottom/leftBottom_anim/anniu_fanhui").gameObject).onClick = ButtonCloseClick;
                int price = 0;
                string icon = string.Empty;

                switch (emojiState)
                {
                    case 0:
                        // In the buy state, fills the price and icon; for item-priced emojis the
                        // label shows owned pieces against the price.
                        price = GetShopgoodsNumIcon(emoji, out icon);
                        GameObject buGo = Find("conter/conter_anim/pannel/anniu_goumai").gameObject;
                        buGo.SetActive(true);
                        UIEventListener.Get(buGo).onClick = ButtonBuyEmoji;

                        string priceS = string.Empty;
                        if (emoji.type == (int)ShoppingType.ShoppingItem)
                        {
                            int num = UserManager.GetUserItemNum(emoji.shortId);
                            priceS = string.Format("{0}/{1}", num, price);
                            if (num < price) //如果碎片不足，购买按钮置灰
                            {
                                buGo.GetComponent<UISprite>().spriteName = BUTTON_NO_SMALL;
                                UIEventListener.Get(buGo).onClick = null;
                            }
                        }
                        else
                        {
                            priceS = price + "";
                        }
                        Find("conter/conter_anim/pannel/anniu_goumai/text").GetComponent<UILabel>().text = priceS;
                        Find("conter/conter_anim/pannel/anniu_goumai/icon").GetComponent<UISprite>().spriteName = icon;
                        break;
                    case 1:
                        // State 1 shows only the use button; state 2 shows only the in-use notice;
                        // other values show neither.
                        GameObject goo = Find("conter/conter_anim/pannel/anniu_shiyong").gameObject;
                        goo.SetActive(true);
                        UIEventListener.Get(goo).onClick = ButtonUseEmoji;

                        break;
                    case 2:
                        goo = Find("conter/conter_anim/pannel/tishi_shiyongzhong").gameObject;
                        goo.SetActive(true);
                        break;
                    default:
                        break;
                }

            }


            IEmoji emoji;
            System.Action _successCallback;
            ulong pEmojiuid;
            int emojiState;
            /// <summary>
            /// Sends the change-phiz request with the owned uid; success runs the callback and
            /// hides, failure shows the server message.
            /// </summary>
            void ButtonUseEmoji(GameObject go)
            {
                UserProfile pUser = UserManager.GetUserProfile();
                GTCPMessage.CreatMsg(new msgmodel.CSChangePhiz()
                {
                    player_guid = pUser.player_guid,
                    phizUid = pEmojiuid,
                }
                , new msgmodel.SCChangePhiz()
                , true
                , (scMsg) =>
                {
                    msgmodel.SCChangePhiz eMsg = (msgmodel.SCChangePhiz)scMsg.GetSCProtoB();
                    string res = string.Empty;
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, eMsg.code, out res))
                    {
                        if (_successCallback != null)
                            _successCallback();
                        this.Hide();
                    }
                    else
                    {
                        Manager.ShowNewmessage(res);
                    }
                })
                .SendMessage();

            }
            /// <summary>
            /// Buys one emoji using the currency type from its config; the server response decides
            /// success, after which the callback runs and the panel hides.
            /// </summary>
            void ButtonBuyEmoji(GameObject go)
            {
                UserProfile pUser = UserManager.GetUserProfile();
                GTCPMessage.CreatMsg(new msgmodel.CSBuy()
                {
                    player_guid = pUser.player_guid,
                    type = msgmodel.CSBuy.Type.emoji,
                    buyId = emoji.shortId,
                    moneyType = (ShoppingType)emoji.type,
                    num = 1,
                }
                , new msgmodel.SCBuy()
                , true
                , (scMsg) =>
                {
                    msgmodel.SCBuy eMsg = (msgmodel.SCBuy)scMsg.GetSCProtoB();
                    string res = string.Empty;
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, eMsg.code, out res))
                    {
                        if (_successCallback != null)
                            _successCallback();
                        this.Hide();
                    }
                    else
                    {
                        Manager.ShowNewmessage(res);
                    }
                })
                .SendMessage();
            }

            public void ButtonCloseClick(GameObject go)
            {
                this.Hide();
            }
        }

        /// <summary>
        /// Static wrapper so the nested emoji preview can read an item's price and icon.
        /// </summary>
        private static int GetShopgoodsNumIcon(IShop iItem, out string icon)
        {
            return iItem.GetShopgoodsNumIcon(out icon);
        }
        #endregion

        /// <summary>
        /// After the hide animation, unloads assets that are no longer referenced.
        /// </summary>
        public override void AnimHideFinish()
        {
            Async.UnloadUnusedAssets();
        }
    }
}
