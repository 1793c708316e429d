/*
 * Drives a leaderboard screen with four left-hand categories, each with its own top tabs and
 * scroll lists, all chosen by one integer type code. Tab callbacks and season buttons compute a
 * code and call Updatecenter, which toggles the matching panels and calls GetRankList. GetRankList
 * serves a code from cachedRank, builds the friend ladder list from the local profile, or requests
 * it from the server. Each result flows into DoMsgSuccess, which caches it, refreshes the
 * best-player block for daily and battle-royale codes, and builds rows through SetRankPannel and
 * SetItemData. Showing the screen once 60 seconds have passed since the last server reply drops
 * the cache.
 */
using UnityEngine;
using System.Collections.Generic;
using obneto.game.tcp.pro;
using msgmodel;
using obneto.game.model;
namespace obneto.game
{
    public class UIRank : MainView
    {
        /// <summary>
        /// Root objects of the four categories, followed by each category's scroll-list panels; all
        /// are looked up once in MVFinishInit and toggled by Updatecenter.
        /// </summary>
        GameObject duanweiziyouGo;
        GameObject duanweituanzhanGo;
        GameObject jifenGo;
        GameObject dataoshaGo;
        GameObject duanweiziyouhaoyouGo;
        GameObject duanweiziyouzongGo;
        GameObject duanweiziyoushangGo;
        GameObject duanweituanzhanhaoyouGo;
        GameObject duanweituanzhanzongGo;
        GameObject duanweituanzhanshangGo;
        GameObject jifenmeiriGo;
        GameObject jifenzongGo;
        GameObject taoshajifenGo;
        GameObject taoshachijiGo;

        // 刷新时间（默认1分钟）
        private const int RefreshS = 60;

        /// <summary>
        /// Rank lists keyed by type code; an entry means DoMsgSuccess has already built that list,
        /// so a later visit only reactivates its panel.
        /// </summary>
        private Dictionary<int, List<RankData>> cachedRank;
        private Dictionary<int, ulong> cachedRankuserId;

        private UITag uiLefttag;
        private UITag uiToptagDuanweiziyou;
        private UITag uiToptagDuanweituanzhan;
        private UITag uiToptagJifen;
        private UITag uiToptagTaosha;
        /// <summary>
        /// Type code currently shown; Updatecenter ignores a repeat of it, and the top-tab
        /// callbacks take their category from it.
        /// </summary>
        private int _lastType = -1;
        /// <summary>
        /// Codes are the category times this weight plus the top-tab index, e.g. left tab 2 gives
        /// 20 and its tab 1 gives 21.
        /// </summary>
        private const int LeftTagWeights = 10;

        /// <summary>
        /// Player shown in the best-player block; it is kept from the last non-empty daily or
        /// battle-royale list.
        /// </summary>
        RankData _bestDailyPlayer;
        /// <summary>
        /// Server time in milliseconds of the last successful rank reply; it stays 0 until the
        /// first one arrives.
        /// </summary>
        long lastUpdateTime;
        /// <summary>
        /// Matches no type code, so resetting _lastType to it makes the next Updatecenter call run
        /// in full.
        /// </summary>
        const int Type_Def = -1;
        /// <summary>
        /// 段位排行
        /// </summary>
        public const int Duanwei_Ziyou_Zong = 0;
        public const int Duanwei_Ziyou_Haoyou = 1;
        public const int Duanwei_Ziyou_Shang = 2;

        /// <summary>
        /// Team ladder codes use the second left tab's block of ten; IntType2EnumType has no case
        /// for them.
        /// </summary>
        public const int Duanwei_Tuan_Zong = 10;
        public const int Duanwei_Tuan_Haoyou = 11;
        public const int Duanwei_Tuan_Shang = 12;
        /// <summary>
        /// 积分排行
        /// </summary>
        public const int Jifen_Meiri = 21;
        /// <summary>
        /// The total score tab is index 0 and the daily tab is index 1, so 20 and 21 follow the
        /// category-plus-index rule.
        /// </summary>
        public const int Jifen_Zong = 20;
        /// <summary>
        /// 大逃杀排行
        /// </summary>
        public const int Taosha_Jifen = 30;
        public const int Taosha_Chiji = 31;
        /// <summary>
        /// The caches and all panel fields must exist before InitButtons, whose callbacks and
        /// season buttons use them.
        /// </summary>
        public override void MVFinishInit()
        {
            cachedRank = new Dictionary<int, List<RankData>>();
            cachedRankuserId = new Dictionary<int, ulong>();
            duanweiziyouGo = Find("center/anim_center/ziyou").gameObject;
            duanweituanzhanGo = Find("center/anim_center/tuanzhan").gameObject;
            jifenGo = Find("center/anim_center/jifen").gameObject;
            dataoshaGo = Find("center/anim_center/dataosha").gameObject;
            duanweiziyouhaoyouGo = duanweiziyouGo.transform.Find("scrollview_haoyou").gameObject;
            duanweiziyouzongGo = duanweiziyouGo.transform.Find("scrollview_zongpaiming").gameObject;
            duanweiziyoushangGo = duanweiziyouGo.transform.Find("scrollview_shang").gameObject;
            duanweituanzhanhaoyouGo = duanweituanzhanGo.transform.Find("scrollview_haoyou").gameObject;
            duanweituanzhanzongGo = duanweituanzhanGo.transform.Find("scrollview_zongpaiming").gameObject;
            duanweituanzhanshangGo = duanweituanzhanGo.transform.Find("scrollview_shang").gameObject;
            jifenmeiriGo = jifenGo.transform.Find("scrollview_meiri").gameObject;
            jifenzongGo = jifenGo.transform.Find("scrollview_zongpaiming").gameObject;
            taoshajifenGo = dataoshaGo.transform.Find("scrollview_jifen").gameObject;
            taoshachijiGo = dataoshaGo.transform.Find("scrollview_chiji").gameObject;
            InitButtons();
            InitText();
            InitBestDailyplaer();
        }
        /// <summary>
        /// Requests the daily score ranking at setup only to fill the score category's best-player
        /// block; the list itself is not cached, so the daily tab still sends its own request when
        /// opened.
        /// </summary>
        private void InitBestDailyplaer()
        {
            GTCPMessage.CreatMsg(new CSReqRank { player_guid = UserManager.GetUserProfile().player_guid, rank_type = RankType.ET_DailyBatScoreRank }, new SCReqRank(), true
            , (scMsg) =>
            {
                SCReqRank msg = (SCReqRank)scMsg.GetSCProtoB();
                if (msg.rank_data != null)
                {
                    UpdateTopPlayerInfo(Jifen_Meiri,msg.rank_data);
                }
                else
                {
                    Manager.ShowNewmessage(LanguageUtil.GetText("排行榜获取失败"));
                }
            }, null).SendMessage();
        }
        public override void DoMVShow()
        {
            base.DoMVShow();
            // Example: a last reply at 1,000,000 ms and a current time of 1,060,000 ms give
            // 60,000, equal to 1000 * 60, so the cache is dropped; a lastUpdateTime of 0 means
            // nothing has loaded yet.
            if (lastUpdateTime == 0 || (TimeUtil.GetCurrentServerTimeMillis() - lastUpdateTime) >= (1000 * RefreshS))
            {
                ClearCeched();
                // Without this reset, Updatecenter(0) would return early when type 0 was already
                // shown, and the cleared list would not be loaded again.
                _lastType = Type_Def;
            }
            // The screen always opens on the free ladder total ranking.
            Updatecenter(0);
        }
        public override void DoMVHide()
        {
            ResetSelectType();
        }
        /// <summary>
        /// Called on hide so the screen reopens on the first left tab and the first top tab of the
        /// free ladder, team and score categories.
        /// </summary>
        public void ResetSelectType()
        {
            uiLefttag.SetSelectIndex(0);
            uiToptagDuanweiziyou.SetSelectIndex(0);
            uiToptagDuanweituanzhan.SetSelectIndex(0);
            uiToptagJifen.SetSelectIndex(0);
            Updatecenter(0);
        }
        /// <summary>
        /// Drops the cached lists and the best player so every type is fetched again;
        /// lastUpdateTime is left unchanged.
        /// </summary>
        void ClearCeched()
        {
            _bestDailyPlayer = null;
            cachedRankuserId.Clear();
            cachedRank.Clear();
        }
        void InitButtons()
        {
            List<GameObject> btnlist = new List<GameObject>();
            btnlist.Add(Find("center/anim_center/lefttag/ziyou").gameObject);
            btnlist.Add(Find("center/anim_center/lefttag/tuanzhan").gameObject);
            btnlist.Add(Find("center/anim_center/lefttag/jifen").gameObject);
            btnlist.Add(Find("center/anim_center/lefttag/dataosha").gameObject);

            #region 初始化各个左右按钮

            // Left tabs map their index to a category code by multiplying by 10 (0, 10, 20, 30);
            // the top tabs are reset to index 0 first, so each category opens on its first list.
            uiLefttag = UITag.CreatTag(btnlist, new Color32(0xff, 0xff, 0xff, 0xff),
                                    new Color32(0xff, 0xff, 0xff, 0xff), new Color32(0xff, 0xff, 0xff, 0xff),
                                    new Color32(0xff, 0xff, 0xff, 0xff), null, null, 0,
                                    (selectIndex) =>
                                    {
                                        uiToptagDuanweiziyou.SetSelectIndex(0);
                                        uiToptagJifen.SetSelectIndex(0);
                                        uiToptagTaosha.SetSelectIndex(0);
                                        uiToptagDuanweituanzhan.SetSelectIndex(0);
                                        Updatecenter(selectIndex * 10);
                                    });

            #endregion

            btnlist = new List<GameObject>();
            btnlist.Add(Find("center/anim_center/ziyou/toptag/anniu_zongpaiming").gameObject);
            btnlist.Add(Find("center/anim_center/ziyou/toptag/anniu_haoyou").gameObject);
            // Keeps the tens of the shown code and adds the tab index, e.g. shown code 11 and tab
            // 0 give 10 + 0 = 10.
            uiToptagDuanweiziyou = UITag.CreatTag(btnlist, new Color32(0xd2, 0xd2, 0xd2, 0xff), new Color32(0x54, 0x14, 0x1c, 0xff),
                                    new Color32(0xff, 0xff, 0xff, 0x3c), new Color32(0xfe, 0xcf, 0x1c, 0xff), null, null, 0,
                                    (selectIndex) => { Updatecenter((_lastType / LeftTagWeights * LeftTagWeights) + selectIndex); });

            btnlist = new List<GameObject>();
            btnlist.Add(Find("center/anim_center/tuanzhan/toptag/anniu_zongpaiming").gameObject);
            btnlist.Add(Find("center/anim_center/tuanzhan/toptag/anniu_haoyou").gameObject);
            uiToptagDuanweituanzhan = UITag.CreatTag(btnlist, new Color32(0xd2, 0xd2, 0xd2, 0xff), new Color32(0x54, 0x14, 0x1c, 0xff),
                                    new Color32(0xff, 0xff, 0xff, 0x3c), new Color32(0xfe, 0xcf, 0x1c, 0xff), null, null, 0,
                                    (selectIndex) => { Updatecenter((_lastType / LeftTagWeights * LeftTagWeights) + selectIndex); });
            btnlist = new List<GameObject>();
            btnlist.Add(Find("center/anim_center/jifen/toptag/anniu_zongpaiming").gameObject);
            btnlist.Add(Find("center/anim_center/jifen/toptag/anniu_meiri").gameObject);
            // Applies the same divide-and-multiply rule with 20 instead of 10; codes 20 and 21
            // both give 20, so tab 1 gives 21, the daily list.
            uiToptagJifen = UITag.CreatTag(btnlist, new Color32(0xd2, 0xd2, 0xd2, 0xff), new Color32(0x54, 0x14, 0x1c, 0xff),
                                    new Color32(0xff, 0xff, 0xff, 0x3c), new Color32(0xfe, 0xcf, 0x1c, 0xff), null, null, 0,
                                    (selectIndex) => { Updatecenter((_lastType / Jifen_Zong * Jifen_Zong) + selectIndex); });
            btnlist = new List<GameObject>();
            btnlist.Add(Find("center/anim_center/dataosha/toptag/anniu_jifen").gameObject);
            btnlist.Add(Find("center/anim_center/dataosha/toptag/anniu_chiji").gameObject);
            // Applies the same rule with 30: shown code 31 gives 30, so tab 0 gives 30 (score) and
            // tab 1 gives 31 (wins).
            uiToptagTaosha = UITag.CreatTag(btnlist, new Color32(0xd2, 0xd2, 0xd2, 0xff), new Color32(0x54, 0x14, 0x1c, 0xff),
                                    new Color32(0xff, 0xff, 0xff, 0x3c), new Color32(0xfe, 0xcf, 0x1c, 0xff), null, null, 0,
                                    (selectIndex) => { Updatecenter((_lastType / Taosha_Jifen * Taosha_Jifen) + selectIndex); });
            // Season buttons: rewards opens a reward window, previous season shows type 2 or 12,
            // and each previous-season panel's back button returns to the tabs' current selection.
            UIEventListener.Get(duanweiziyouGo.transform.Find("saijixinxi/anniu_saijijiangli").gameObject).onClick = ButtonSeasonrewardsClick;
            UIEventListener.Get(duanweiziyouGo.transform.Find("saijixinxi/anniu_shangsaiji").gameObject).onClick = ButtonLastseasonClick;
            UIEventListener.Get(duanweiziyoushangGo.transform.Find("topLeft/topLeft/anniu_fanhui").gameObject).onClick = ButtonLastseasonCloseClick;

            UIEventListener.Get(duanweituanzhanGo.transform.Find("saijixinxi/anniu_saijijiangli").gameObject).onClick = ButtonGroupSeasonrewardsClick;
            UIEventListener.Get(duanweituanzhanGo.transform.Find("saijixinxi/anniu_shangsaiji").gameObject).onClick = ButtonGroupLastseasonClick;
            UIEventListener.Get(duanweituanzhanshangGo.transform.Find("topLeft/topLeft/anniu_fanhui").gameObject).onClick = ButtonLastseasonCloseClick;
        }
        void ButtonLastseasonCloseClick(GameObject go)
        {
            // Rebuilds the code from the current tabs: left index 1 with team tab 1 gives 1 * 10 +
            // 1 = 11; every other left index uses the free ladder top tab.
            int selectIndex = uiLefttag.selectIndex * LeftTagWeights + (uiLefttag.selectIndex == 1 ? uiToptagDuanweituanzhan : uiToptagDuanweiziyou).selectIndex;
            Updatecenter(selectIndex);
        }
        void ButtonLastseasonClick(GameObject go)
        {
            // When the previous-season panel sits at depth 501, its inner scroll panel is raised
            // to 502 in both depth and sorting order so it draws above it. The object is toggled
            // off and on so the panel is enabled again with the new values.
            if (duanweiziyoushangGo.GetComponent<UIPanel>().depth == 501)
            {
                UIPanel uiPanelLast = duanweiziyoushangGo.GetComponent<UIPanel>();
                UIPanel uiPanelYe = duanweiziyoushangGo.transform.Find("scrollview").GetComponent<UIPanel>();

                uiPanelYe.depth = 502;
                uiPanelYe.sortingOrder = 502;

                uiPanelYe.gameObject.SetActive(false);
                uiPanelYe.gameObject.SetActive(true);
            }
            Updatecenter(Duanwei_Ziyou_Shang);
        }
        /// <summary>
        /// Team version of ButtonLastseasonClick, acting on the team previous-season panel and
        /// showing type 12.
        /// </summary>
        void ButtonGroupLastseasonClick(GameObject go)
        {
            if (duanweituanzhanshangGo.GetComponent<UIPanel>().depth == 501)
            {
                UIPanel uiPanelLast = duanweituanzhanshangGo.GetComponent<UIPanel>();
                UIPanel uiPanelYe = duanweituanzhanshangGo.transform.Find("scrollview").GetComponent<UIPanel>();

                uiPanelYe.depth = 502;
                uiPanelYe.sortingOrder = 502;

                uiPanelYe.gameObject.SetActive(false);
                uiPanelYe.gameObject.SetActive(true);
            }
            Updatecenter(Duanwei_Tuan_Shang);
        }
        void ButtonSeasonrewardsClick(GameObject go)
        {
            UISeasonReawards.Create(0).Show();
        }

        void ButtonGroupSeasonrewardsClick(GameObject go)
        {
        }

        void InitText()
        {
            // Both ladder categories show the same season end text.
            duanweiziyouGo.transform.Find("saijixinxi/time_txt/time").GetComponent<UILabel>().text = Const.SesstionEnd;
            duanweituanzhanGo.transform.Find("saijixinxi/time_txt/time").GetComponent<UILabel>().text = Const.SesstionEnd;
        }
        public void Updatecenter(int type)
        {
            // A repeated code is ignored, so clicking the current tab again sends no request.
            if (_lastType == type)
            {
                return;
            }
            // Ranges choose the category root (below 10, 10 to 19, 20 to 29, 30 and up) and exact
            // codes choose the list panel, e.g. 21 shows the score root and only its daily list.
            duanweiziyouGo.SetActive(type < 10);
            duanweituanzhanGo.SetActive(type >= 10 && type < Jifen_Zong);
            jifenGo.SetActive(type >= Jifen_Zong && type < Taosha_Jifen);
            dataoshaGo.SetActive(type >= Taosha_Jifen);
            duanweiziyouzongGo.SetActive(type == 0);
            duanweiziyouhaoyouGo.SetActive(type == 1);
            duanweiziyoushangGo.SetActive(type == 2);
            duanweituanzhanzongGo.SetActive(type == 10);
            duanweituanzhanhaoyouGo.SetActive(type == 11);
            duanweituanzhanshangGo.SetActive(type == 12);
            jifenmeiriGo.SetActive(type == Jifen_Meiri);
            jifenzongGo.SetActive(type == Jifen_Zong);
            taoshajifenGo.SetActive(type == Taosha_Jifen);
            taoshachijiGo.SetActive(type == Taosha_Chiji);

            // _lastType is set only after the request is issued; the server callback compares
            // against it when the reply arrives.
            GetRankList(type);
            _lastType = type;
        }
        /// <summary>
        /// Type and list of the last list built; SetItemData reads them whenever the list manager
        /// asks for a row, so they must be set before SetRankPannel runs.
        /// </summary>
        int tempType;
        List<RankData> tempList;

        /// <summary>
        /// Reuses or adds a ListManager on the panel's listmanager child and gives it the template
        /// item, a row size padded by 8 in height and 2 in width, the row count from tempList, and
        /// SetItemData to fill rows; the scroll bar is then set back to 0.
        /// </summary>
        void SetRankPannel(Transform scrollview)
        {
            GameObject listmanagergo = scrollview.Find("listmanager").gameObject;
            ListManager lm = listmanagergo.GetComponent<ListManager>();
            if (lm == null)
            {
                lm = listmanagergo.AddComponent<ListManager>();
            }
            GameObject item = listmanagergo.transform.Find("item").gameObject;

            var itemHeight = item.GetComponent<UIWidget>().height + 8;
            var itemWidth = item.GetComponent<UIWidget>().width + 2;
            lm.InitComps(scrollview.Find("scrollview").GetComponent<UIPanel>(), scrollview.Find("scrollview/grid").GetComponent<UIGrid>(), item, itemHeight, itemWidth, tempList.Count,
                SetItemData);
            scrollview.Find("scrollview").GetComponent<UICustomScrollView>().verticalScrollBar.value = 0;
        }

        void SetItemData(GameObject go, int index)
        {
            // Rows draw from the shared tempList and tempType, that is, from whichever list
            // DoMsgSuccess stored last.
            var tempList1 = tempList;
            var type = tempType;
            var index1 = index;
            RankData obj = tempList1[index];
            // Rows whose ladder_id is 0 are left untouched; every other row is activated and
            // filled.
            bool flag = obj.ladder_id == 0;
            if (!flag)
            {
                Transform item = go.transform;
                item.gameObject.SetActive(true);
                item.Find("touxiang").GetComponent<UISprite>().spriteName = obj.header;
                item.Find("name").GetComponent<UILabel>().text = obj.name;
                // The shown rank is the index plus one, so index 0 reads 1.
                item.Find("paiming/shu").GetComponent<UILabel>().text = (index1 + 1) + "";
                item.Find("dingwei").GetComponent<IUCountryIcon>().CountryId = obj.country;
                GameObject number = item.Find("jifen").gameObject;
                GameObject logo = item.Find("duanwei").gameObject;
                // Score and battle-royale codes show battle_score as a number; ladder codes show
                // the ladder badge with its stars instead.
                if (type == Jifen_Meiri || type == Jifen_Zong || type == Taosha_Jifen || type == Taosha_Chiji)
                {
                    number.SetActive(true);
                    logo.SetActive(false);
                    number.GetComponent<UILabel>().text = obj.battle_score + "";
                }
                else
                {
                    logo.SetActive(true);
                    number.SetActive(false);
                    LadderInfoLogic.InitLadderLabel(logo, ProtoItemManager.getIItem<ILadder>(obj.ladder_id), 4, obj.ladder_star);
                }

                // Tapping a row looks up that player and opens their info window with the search
                // result.
                ButtonMsgSub.InitBMSButton(item.gameObject, obj.player_guid, 3, (scPB) =>
                {
                    msgmodel.SCSearchUser seachPx = (msgmodel.SCSearchUser)scPB;
                    UIPlayerInfo player = UIPlayerInfo.Create(seachPx.seatchuser, seachPx.like);
                    player.Show();
                }, null);

                Transform paiming = item.Find("paiming");
                paiming.GetComponent<UISprite>().applyGradient = true;
                // The rank badge is tinted according to its zero-based index.
                LegionUtil.SetRankSpriteColor(paiming.GetComponent<UISprite>(), index1);


            }
        }

        /// <summary>
        /// Moves the list for a type back to its start; unmapped types give null and are skipped.
        /// </summary>
        void ForceUpdateScroll(int type)
        {
            Transform scrollview = GetScrollview(type);
            if (scrollview != null)
            {
                scrollview.Find("scrollview").GetComponent<UIScrollView>().ResetPosition();
            }
        }

        public void GetRankList(int type, bool isForcedupdate = false)
        {
            // A forced call clears every cached list, not only this type's.
            if (isForcedupdate)
            {
                cachedRank.Clear();
            }

            // Cached lists go straight to DoMsgSuccess, which rebuilds rows only when the call is
            // forced.
            if (cachedRank.ContainsKey(type))
            {
                DoMsgSuccess(type, cachedRank[type], isForcedupdate);
                return;
            }
            RankType rank_type = IntType2EnumType(type);
            // The friend ladder list is built locally from the profile and is never requested from
            // the server.
            if (rank_type == RankType.ET_FriendLadderRank)
            {
                DoMsgSuccess(type, GetFriendLadderRanklist());
                return;
            }

            GTCPMessage.CreatMsg(
                new CSReqRank
                {
                    player_guid = UserManager.GetUserProfile().player_guid,
                    rank_type = rank_type
                }, new SCReqRank(), true,
                (scMsg) =>
                {
                    SCReqRank msg = (SCReqRank)scMsg.GetSCProtoB();
                    if (msg.rank_data != null)
                    {
                        // The reply is shown and cached only if its type is still the one
                        // displayed; otherwise it is dropped, though lastUpdateTime still
                        // advances.
                        if (type == _lastType)
                        {
                            DoMsgSuccess(type, msg.rank_data);
                        }
                        lastUpdateTime = TimeUtil.GetCurrentServerTimeMillis();
                    }
                    else
                    {
                        Manager.ShowNewmessage(LanguageUtil.GetText("排行榜获取失败"));
                    }
                }, null).SendMessage();
        }
        /// <summary>
        /// Maps type codes to server rank types; codes without a case, including the team codes 10
        /// to 12, give ET_Rank_Null.
        /// </summary>
        RankType IntType2EnumType(int type)
        {
            switch (type)
            {
                case Duanwei_Ziyou_Zong:
                    return RankType.ET_LadderRank;
                case Duanwei_Ziyou_Haoyou:
                    return RankType.ET_FriendLadderRank;
                case Duanwei_Ziyou_Shang:
                    return RankType.ET_LastSeasonRank;
                case Jifen_Zong:
                    return RankType.ET_AccBatScoreRank;
                case Jifen_Meiri:
                    return RankType.ET_DailyBatScoreRank;
                case Taosha_Jifen:
                    return RankType.ET_ChickenScoreRank;
                case Taosha_Chiji:
                    return RankType.ET_EatChickenRank;
                default:
                    return RankType.ET_Rank_Null;
            }
        }
        List<RankData> GetFriendLadderRanklist()
        {
            // Friend rows carry name, ladder, header, id and stars only; battle_score and country
            // keep their defaults.
            List<ILadder> ladders = ProtoItemManager.getGroup<List<ILadder>>("ILadders");
            List<RankData> ladderRanks = new List<RankData>();
            List<Friend> friendList = UserManager.GetUserProfile().friends;
            for (int i = 0; i < friendList.Count; i++)
            {
                RankData rank = new RankData();
                Friend friend = friendList[i];
                rank.name = friend.name;
                rank.ladder_id = friend.ladderId;
                rank.header = friend.header;
                rank.player_guid = friend.uid;
                rank.ladder_star = friend.ladderStar;
                ladderRanks.Add(rank);
            }
            // Sorts descending by ladder_id, then by ladder_star. With CompareTo results of -1, 0
            // or 1, the doubled ladder term outweighs the star term. E.g. equal ladders with stars
            // 1 and 3 give 0 + -1 = -1, negated to 1, so the 3-star friend comes first.
            ladderRanks.Sort((x, y) => 0 - (x.ladder_id.CompareTo(y.ladder_id) * 2 + x.ladder_star.CompareTo(y.ladder_star)));
            return ladderRanks;
        }
        void DoMsgSuccess(int type, List<RankData> rank_data, bool isForcedupdate = false)
        {
            // isUpdate is true only for a type not yet cached or for a forced call, so revisiting
            // a cached type reactivates its panel without rebuilding rows.
            bool isUpdate = false;
            if (!cachedRank.ContainsKey(type) || isForcedupdate)
            {
                isUpdate = true;
            }
            cachedRank[type] = rank_data;

            // Only the daily score and battle-royale lists feed the best-player block.
            if (type == Jifen_Meiri || type == Taosha_Chiji || type == Taosha_Jifen)
            {
                UpdateTopPlayerInfo(type, rank_data);
            }

            Transform scrollview = GetScrollview(type);
            scrollview.gameObject.SetActive(true);

            // The shared fields are set before SetRankPannel so that its row count and row filler
            // see this list.
            tempType = type;
            tempList = rank_data;
            if (isUpdate)
            {
                SetRankPannel(scrollview);
            }
        }
        /// <summary>
        /// Returns the list panel for a type code, or null for codes that have no panel.
        /// </summary>
        Transform GetScrollview(int type)
        {
            Transform scrollview = null;
            if (type == Jifen_Meiri)
            {
                scrollview = jifenmeiriGo.transform;
            }
            else if (type == Jifen_Zong)
            {
                scrollview = jifenzongGo.transform;
            }
            else if (type == Duanwei_Ziyou_Haoyou)
            {
                scrollview = duanweiziyouhaoyouGo.transform;
            }
            else if (type == Duanwei_Ziyou_Zong)
            {
                scrollview = duanweiziyouzongGo.transform;
            }
            else if (type == Duanwei_Ziyou_Shang)
            {
                scrollview = duanweiziyoushangGo.transform;
            }
            else if (type == Taosha_Jifen)
            {
                scrollview = taoshajifenGo.transform;
            }
            else if (type == Taosha_Chiji)
            {
                scrollview = taoshachijiGo.transform;
            }
            else if (type == Duanwei_Tuan_Haoyou)
            {
                scrollview = duanweituanzhanhaoyouGo.transform;
            }
            else if (type == Duanwei_Tuan_Zong)
            {
                scrollview = duanweituanzhanzongGo.transform;
            }
            else if (type == Duanwei_Tuan_Shang)
            {
                scrollview = duanweituanzhanshangGo.transform;
            }
            return scrollview;
        }
        /// <summary>
        /// 更新今日战神或者鸡王
        /// </summary>
        /// <param name="type">排行类型，大逃杀的会显示标题和分数名称</param>
        /// <param name="rank_data"></param>
        void UpdateTopPlayerInfo(int type, List<RankData> rank_data)
        {
            // An empty or null list keeps the previous best player; if there has never been one,
            // nothing is drawn.
            if (rank_data != null && rank_data.Count > 0)
            {
                _bestDailyPlayer = rank_data[0];
            }
            if (_bestDailyPlayer == null) return;

            // Callers pass only Jifen_Meiri, Taosha_Jifen or Taosha_Chiji, and each of these picks
            // a block; battle-royale codes also relabel the title and the score caption.
            Transform jinrizuijia = null;
            if (type == Taosha_Jifen || type == Taosha_Chiji)
            {
                jinrizuijia = dataoshaGo.transform.Find("jinrizuijia");
                if (type == Taosha_Jifen)
                {
                    jinrizuijia.Find("titletxt").GetComponent<UILabel>().text = LanguageUtil.GetText("大逃杀之王");
                    jinrizuijia.Find("jifentxt").GetComponent<UILabel>().text = LanguageUtil.GetText("鸡分");
                }
                else
                {
                    jinrizuijia.Find("titletxt").GetComponent<UILabel>().text = LanguageUtil.GetText("吃鸡帝");
                    jinrizuijia.Find("jifentxt").GetComponent<UILabel>().text = LanguageUtil.GetText("吃鸡");
                }
            }
            else if (type == Jifen_Meiri)
            {
                jinrizuijia = jifenGo.transform.Find("jinrizuijia");
            }

            // The same battle_score field is shown for every type.
            jinrizuijia.Find("jifen").GetComponent<UILabel>().text = _bestDailyPlayer.battle_score + "";
            jinrizuijia.Find("besttouxiang").GetComponent<UISprite>().spriteName = _bestDailyPlayer.header;
            jinrizuijia.Find("bestname").GetComponent<UILabel>().text = _bestDailyPlayer.name;
            ButtonMsgSub.InitBMSButton(jinrizuijia.Find("besttouxiang").gameObject, _bestDailyPlayer.player_guid, 3, (scPB) =>
            {
                msgmodel.SCSearchUser seachPx = (msgmodel.SCSearchUser)scPB;
                UIPlayerInfo player = UIPlayerInfo.Create(seachPx.seatchuser, seachPx.like);
                player.Show();
            }, null);
        }
    }
}
