/*
 * Shows another player's profile, built from a User wrapped in a UserProfile. ViewDidLoad first
 * looks up the three content panels, because every Init and Update helper reaches into them. It
 * then fills all panels once and shows xinxi. A top tag bar switches panels through UpdateCenter.
 * A second tag bar inside zhanji switches between two season lists that are built on first use.
 * The like and follow buttons send requests through ButtonMsgSub; on reply they adjust the local
 * counters before UpdateCallback redraws.
 */
using UnityEngine;
using System.Collections.Generic;
using msgmodel;
using ProtoBuf;
using obneto.game.model;
using obneto.game.tcp.pro;


namespace obneto.game
{
    public class UIPlayerInfo : UICtrl
    {
        /// <summary>
        /// The profile being shown. Every label reads from it, and button replies change its counts
        /// in place rather than reloading it.
        /// </summary>
        public UserProfile user;
        /// <summary>
        /// Holds the last type applied by UpdateCenter. The value -1 matches no type, so the first
        /// tag selection always applies.
        /// </summary>
        private int _lastType = -1;
        private const int Type_Info = 0;
        private const int Type_Task = 1;
        private const int Type_Battleinfo = 2;
        private const int Type_Photo = 3;
        private GameObject xinxi;
        private GameObject zhanji;
        private GameObject chengjiu;
        private UITag uiToptag;
        private UITag battleSessiontag;
        /// <summary>
        /// Set by Create, turned true by a like reply, and read by UpdateCallback to pick the like
        /// sprite.
        /// </summary>
        public bool hasLike = false;
        /// <summary>
        /// Both list transforms stay null until UpdateBattlerecordSessionScroll first runs and
        /// builds them.
        /// </summary>
        private Transform battleAloneRecordSessionScroll;
        private Transform battleTeamRecordSessionScroll;

        public UIPlayerInfo()
        {
        }

        /// <summary>
        /// The Android back key is routed to the same close handler as the back button.
        /// </summary>
        public static UIPlayerInfo Create(User user, bool hasLike)
        {
            UIPlayerInfo ctrl = Create<UIPlayerInfo>(MainUI.ui_haoyouxinxi);
            ctrl.user = new UserProfile(user);
            ctrl.hasLike = hasLike;
            ctrl.doAndroidKeyEscape = () => { ctrl.ButtonCloseClick(null); };
            return ctrl;
        }

        public override void ViewDidLoad()
        {
            xinxi = Find("center/anim_center/xinxi").gameObject;
            zhanji = Find("center/anim_center/zhanji").gameObject;
            chengjiu = Find("center/anim_center/chengjiu").gameObject;
            InitButtons();
            InitInfos();
            // Sets the panels directly without touching _lastType, so a later tag selection of
            // index 0 simply reapplies the same state.
            UpdateActiveStat(Type_Info);
            xinxi.transform.Find("dingwei/icon").GetComponent<IUCountryIcon>().CountryId = user.country;
        }

        private void InitInfos()
        {
            UpdateInfoLable();
            UpdateBattleLable();
            UpdateTaskLable();
        }

        private void InitButtons()
        {
            List<GameObject> toptag = new List<GameObject>();
            toptag.Add(Find("center/anim_center/toptag/anniu_xinxi").gameObject);
            toptag.Add(Find("center/anim_center/toptag/anniu_zhanji").gameObject);
            toptag.Add(Find("center/anim_center/toptag/anniu_chengjiu").gameObject);
            // The selected index is passed on as a panel type, so the tag order must match
            // UpdateActiveStat: index 1 shows zhanji and index 2 shows chengjiu.
            uiToptag = UITag.CreatTag(toptag,
                new Color32(210, 210, 210, 155),
                new Color32(84, 20, 28, 255),
                new Color32(255, 255, 255, 60),
                new Color32(254, 207, 28, 255), null, null, 0, (selectIndex) =>
                {
                    UpdateCenter(selectIndex);
                });
                  
            
            List<GameObject> battleSessiontag = new List<GameObject>();
            battleSessiontag.Add(zhanji.transform.Find("tag_zhanji/anniu_saiji_geren").gameObject);
            battleSessiontag.Add(zhanji.transform.Find("tag_zhanji/anniu_saiji_tuandui").gameObject);
            // Index 0 shows the alone list and index 1 the team list. Any other index hides both.
            this.battleSessiontag = UITag.CreatTag(battleSessiontag,
                new Color32(210, 210, 210, 79),
                new Color32(210, 210, 210, 255),
                new Color32(229, 203, 187, 40),
                new Color32(229, 203, 187, 100), null, null, 0, (selectIndex) =>
                {
                    UpdateBattlerecordSessionScroll(selectIndex);
                });      

            // On a like reply the count and hasLike change locally, and the redraw then switches
            // the like sprite.
            ButtonMsgSub.InitBMSButton(xinxi.transform.Find("anniu_zan").gameObject,
            user.player_guid, 2,
            (scPB) =>
            {                
                SCLike sc = (SCLike)scPB;
                user.likesNum++;
                hasLike = true;
                UpdateCallback(user.user);
            });

            // Which of the two follow buttons shows after a reply is decided by UIFriend.HasFollow
            // on the viewer's profile, not by the fan counter changed here.
            ButtonMsgSub.InitBMSButton(xinxi.transform.Find("anniu_yiguanzhu").gameObject,
            user.player_guid, 1, (scPB) =>
            {
                user.fansNum--;
                UpdateCallback(user.user);
            }
            );

            ButtonMsgSub.InitBMSButton(xinxi.transform.Find("anniu_guanzhu").gameObject,
            user.player_guid, 0, (scPB) =>
            {                
                user.fansNum++;
                UpdateCallback(user.user);
            }
            );

            UIEventListener.Get(Find("topLeft/topLeft/an_fanhui").gameObject).onClick = ButtonCloseClick;
        }

        /// <summary>
        /// Reselecting the tag that is already shown does nothing.
        /// </summary>
        private void UpdateCenter(int type)
        {
            if (_lastType != type)
            {
                UpdateActiveStat(type);
                _lastType = type;
            }            
        }

        /// <summary>
        /// Exactly one panel is active for types 0 to 2. Any other value, such as Type_Photo, hides
        /// all three.
        /// </summary>
        private void UpdateActiveStat(int type) 
        {
            xinxi.SetActive(type == Type_Info);
            zhanji.SetActive(type == Type_Task);
            chengjiu.SetActive(type == Type_Battleinfo);
        }

        void UpdateLocationText(string text)
        {
            if(!string.IsNullOrEmpty(text))
                xinxi.transform.Find("dingwei/txt").GetComponent<UILabel>().text = text;
        }

        /// <summary>
        /// Adds a row only for tasks that name a required task, and fills it with that required
        /// task's name, icon and stars.
        /// </summary>
        void UpdateTaskLable()
        {
            List<Task> tasks = user.tasks;
            var grid = chengjiu.transform.Find("scrollview/scrollview/grid").GetComponent<UIGrid>();
            var item = grid.transform.Find("item");
            for (int i = 0; i < tasks.Count; i++)
            {
                Task task = tasks[i];
                ITask itask = ProtoItemManager.getIItem<ITask>(task.itemId);
                if (string.IsNullOrEmpty(itask.requireTask))
                    continue;
                ITask trueTask = ProtoItemManager.getIItem<ITask>(itask.requireTask);
                var t = Pools.InstantiateUI(item, grid.transform);
                t.gameObject.SetActive(true);
                t.Find("name").GetComponent<UILabel>().text = LanguageUtil.GetText(trueTask.name);
                t.Find("icon").GetComponent<UISprite>().spriteName = trueTask.icon;
                // Enables star1 up to the level, so level 3 turns on star1, star2 and star3, and
                // then lays out the stars.
                for (int k = 1; k <= trueTask.level; k++)
                    t.Find("star/star" + k).gameObject.SetActive(true);
                t.Find("star").GetComponent<UIGrid>().Reposition();
            }
            item.gameObject.SetActive(false);
            grid.Reposition();


        }

        void UpdateBattleLable()
        {
            Transform t = zhanji.transform;
            ILadder ladder = ProtoItemManager.getIItem<ILadder>(user.ladderId);
            LadderInfoLogic.InitLadderLabel(t.Find("duanweitext/duanwei").gameObject, ladder, 7, 0);
            // Gives the win rate in whole percent using integer division. For example, 7 wins in
            // 20 matches gives 700 / 20 = 35, and 2 in 3 gives 66. Zero matches gives 0 instead of
            // dividing by zero.
            int vv = user.pvpTimes == 0 ? 0: (user.pvpWins * 100 / user.pvpTimes);
            t.Find("duizhantext/duizhannum").GetComponent<UILabel>().text = string.Format("{0}({1}:{2}%)", user.pvpTimes, LanguageUtil.GetText("胜率"), vv);
            t.Find("guanjuntext/guanjunnum").GetComponent<UILabel>().text = string.Format("{0}", user.pvpChampions);
            t.Find("zongmieditext/zongmiedinum").GetComponent<UILabel>().text = string.Format("{0}", user.pvpKilledUsers);
            t.Find("zongbinglitext/zongbinglinum").GetComponent<UILabel>().text = string.Format("{0}", user.pvpAccPoints);

            ladder = ProtoItemManager.getIItem<ILadder>(user.ladderHighestId); 
            LadderInfoLogic.InitLadderLabel(t.Find("teamduanweitext/teamduanwei").gameObject, ladder, 7, 0);
            IUnit unit = ProtoItemManager.getIItem<IUnit>(user.usualSoldierId);
            if (unit !=null)
            {                
                t.Find("zuiaibingtext/zuiaibingzhong").GetComponent<UILabel>().text = string.Format("{0}", LanguageUtil.GetText(unit.name));
            }
            else
            {                
                t.Find("zuiaibingtext/zuiaibingzhong").GetComponent<UILabel>().text = string.Format("{0}", LanguageUtil.GetText("无"));
            }

            t.Find("lianguantext/lianguannum").GetComponent<UILabel>().text = string.Format("{0}", user.maxPvpStraightNum);
            t.Find("zuigaomieditext/zuigaomiedinum").GetComponent<UILabel>().text = string.Format("{0}", user.maxPvpKilledUsers);
            t.Find("zuigaobinglitext/zuigaobinglinum").GetComponent<UILabel>().text = string.Format("{0}", user.maxPvpPoints);

            t.Find("taoshachangcitext/zongbinglinum").GetComponent<UILabel>().text = string.Format("{0}", user.survivalModeTimes);
            t.Find("chijichangcitext/zuigaobinglinum").GetComponent<UILabel>().text = string.Format("{0}", user.eatChickenTimes);
            // Builds the season lists and starts with the alone list, matching the inner tag bar's
            // initial index 0.
            UpdateBattlerecordSessionScroll(0);
        }

        private void UpdateBattlerecordSessionScroll(int index)
        {
            Transform t = zhanji.transform;
            // The first call fills both lists and caches their transforms. Later calls only switch
            // which list is visible.
            if (battleTeamRecordSessionScroll == null || battleAloneRecordSessionScroll == null)
            {
                battleAloneRecordSessionScroll = t.Find("scrollview_geren");
                var grid = battleAloneRecordSessionScroll.Find("scrollview/grid").GetComponent<UIGrid>();
                var item = battleAloneRecordSessionScroll.Find("scrollview/grid/item");
                List<HistorySeason> sessions = user.seasons;
                
                // Sorts user.seasons in place with the newest uid first by negating the
                // comparison, so uids 1, 3, 2 become 3, 2, 1.
                sessions.Sort(delegate(HistorySeason x, HistorySeason y)
                {
                    return -x.uid.CompareTo(y.uid);
                }); 
                for (int i = 0; i < sessions.Count; i++)
                {
                    var trans = Pools.InstantiateUI(item, grid.transform);

                    HistorySeason session = sessions[i];
                    ILadder ladder = ProtoItemManager.getIItem<ILadder>(session.ladderId);
                    LadderInfoLogic.InitLadderLabel(trans.gameObject, ladder, 6, session.ladderStar, null, LanguageUtil.GetFormatText("第{0}赛季", session.uid + string.Empty));
                    trans.gameObject.SetActive(true);
                }
                item.gameObject.SetActive(false);
                grid.Reposition();
                battleAloneRecordSessionScroll.Find("scrollview").gameObject.GetComponent<UIScrollView>().ResetPosition();


                // The team list gets no rows; only its template is hidden and its grid and scroll
                // position are reset.
                this.battleTeamRecordSessionScroll = t.Find("scrollview_tuanzhan");
                grid = battleTeamRecordSessionScroll.Find("scrollview/grid").GetComponent<UIGrid>();
                item = battleTeamRecordSessionScroll.Find("scrollview/grid/item");
                item.gameObject.SetActive(false);
                grid.Reposition();
                battleTeamRecordSessionScroll.Find("scrollview").gameObject.GetComponent<UIScrollView>().ResetPosition();
            }
            
            this.battleTeamRecordSessionScroll.gameObject.SetActive(index == 1);
            this.battleAloneRecordSessionScroll.gameObject.SetActive(index == 0);

        }

        void UpdateInfoLable()
        {
            Transform t = xinxi.transform;
            t.Find("touxiang").GetComponent<UISprite>().spriteName = user.header;
            t.Find("touxiang/xingbie").GetComponent<UISprite>().spriteName = UISelfInfoEdit.GetSexIcon(user.sex);
            t.Find("name").GetComponent<UILabel>().text = user.name;
            UpdateCallback();
            t.Find("jieshao").GetComponent<UILabel>().text = user.description;
            LadderInfoLogic.InitLadderLabel(t.Find("duanwei/ziyou/duanwei").gameObject, ProtoItemManager.getIItem<ILadder>(user.ladderId), 2, user.ladderStar);
        }

        /// <summary>
        /// Runs on load and after every button reply, so the counters always reflect the values
        /// currently held in user.
        /// </summary>
        void UpdateCallback(User u = null)
        {
            Transform t = xinxi.transform;
            t.Find("zanshu").GetComponent<UILabel>().text = user.likesNum + string.Empty;
            t.Find("guanzhu/shu").GetComponent<UILabel>().text = user.followsNum + string.Empty;
            t.Find("fensi/shu").GetComponent<UILabel>().text = user.fansNum + string.Empty;

            // The viewer's own profile decides whether they already follow, so exactly one of the
            // two follow buttons is visible.
            bool hasFollow = UIFriend.HasFollow(UserManager.GetUserProfile(), user.player_guid);
            t.Find("anniu_yiguanzhu").gameObject.SetActive(hasFollow);
            t.Find("anniu_guanzhu").gameObject.SetActive(!hasFollow);
            var likes = t.Find("anniu_zan").gameObject;
            if (hasLike)
                likes.GetComponent<UISprite>().spriteName = "tb_zan";
            else
                likes.GetComponent<UISprite>().spriteName = "tb_zan_ban";
                          
        }

        /// <summary>
        /// Both the back button and the Android back key end here and call Hide.
        /// </summary>
        void ButtonCloseClick(GameObject go)
        {
            Hide();
        }

        static Dictionary<string, string> bundleNamesDic = null;
    }
}
