using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System;
using obneto.game.model;
using obneto.game.tcp.pro;
using msgmodel;

using System.IO;

using UnityEngine.UI;

using obneto.game.ls;

using UnityEngine.Networking;

namespace obneto.game
{
    /// <summary>
    /// 主场景UI
    /// </summary>
    public class UIMain : UICtrl
    {
        /// <summary>
        /// Set from outside, e.g. after a language change. Update redraws the ladder label and then
        /// clears it.
        /// </summary>
        public static bool NeedUpdateLadder = false;
        private bool startLoadNotice = false;

        private const int MainRankMax = 4;
        private static List<RankData> MainRanks;

        private msgmodel.UserProfile user;

        /// <summary>
        /// Static, so these survive a rebuilt UIMain. QuitClear resets them, which makes the next
        /// login load the data again.
        /// </summary>
        private static bool isLoadAffterdata = false;
        private static bool isLoadFrienddata = false;

        /// <summary>
        /// Set in Create and cleared in OnDisable. The static methods below dereference it without
        /// a null check.
        /// </summary>
        private static UIMain _uimain;

        /// <summary>
        /// Counts only the bottom buttons whose names contain "_".
        /// </summary>
        private int ViewsNums;//格子数
        private int _viewIndex;//显示view的数组索引。从0开始。

        private List<GameObject> listsGrid;//格子集合
        private List<GameObject> listsButs;//按钮集合
        private GameObject butKong;//空白按钮 ，占背景

        private GameObject center, ziyuan, righttop, userInfo, back, bottom, lefttop, gridGo;

        private List<MainView> listClickHistory = new List<MainView>();

        /// <summary>
        /// The notice time. 获取公告的时间间隔，10秒
        /// </summary>
        private const int NoticeTime = 10;
        /// <summary>
        /// Zero until the first UpdateNotice, which sets it to NoticeTime before CheckNotice waits.
        /// </summary>
        private int noticeDelay = 0;

        private float _nextSecondTime = 0;

        public enum CenterOP
        {
            showGridview,
            showClickview,
            backClickview,
        }

        public UIMain()
        {

        }

        public static UIMain Create()
        {
            // The instance is kept so that the static helpers can reach it.
            _uimain = UICtrl.Create<UIMain>(MainUI.ui_main);
            return _uimain;
        }

        /// <summary>
        /// Clearing the instance here makes GetUIMain return null while this UI is disabled.
        /// </summary>
        void OnDisable()
        {
            _uimain = null;
        }

        public override void ViewWillLoad()
        {
            base.ViewWillLoad();
            ziyuan = Find("topRight/anim_topRight/ziyuan").gameObject;
            userInfo = Find("topLeft/anim_topLeft/info").gameObject;
            back = Find("topLeft/anim_topLeft/back").gameObject;
            center = Find("center").gameObject;
            bottom = Find("bottom/anim_bottom").gameObject;
            righttop = Find("topRight/anim_topRight").gameObject;

            gridGo = center.transform.Find("grids").gameObject;

            // Order matters: this fills listsButs and ViewsNums, which UpdateListButtonsShow
            // reads. InitClickMainView then takes only the views that are not scrolling.
            InitScorllMainView();//初始化滑动界面

            UpdateListButtonsShow();

            InitClickMainView(); //点击界面初始化
        }

        public override void ViewDidLoad()
        {
            // user is read here, after ViewWillLoad, whose steps do not use it.
            user = UserManager.GetUserProfile();

            UpdateCenterShow(CenterOP.showGridview, null);//显示格子界面
            UpdateTopRight();
            UpdateTopLeft();

            InitButton();

            // The after-login requests run once per login. QuitClear resets the flag.
            if (!isLoadAffterdata)
            {
                StartCoroutine(this._loadAfterdata());
            }

            // A changeName of 0 asks for a name first. The notice loops start in Update only once
            // changeName is above 0.
            if (user.changeName == 0)
            {
                UIInitName.Create().Show();
            }

            // Each call adds another UIDragReceiver to center. It is called once, here.
            this.CorrectScorllOp();

            Pools.SpawnMusic("music/bg_zhujiemian", true);
            Manager.ClearCacheddata();

            // Type 0 checks every red-point category.
            UpdateRedpoint(0);

            UpdateStoreRP();

            UIMainGuide.OnEvent(0);
        }

        internal void UpdateFriend()
        {
            UIFriend uifriend = MainView.MainViewDic["shejiao"] as UIFriend;
            uifriend.ClearFansFollwDataGo();
        }

        /// <summary>
        /// 修正滚动事件
        /// </summary>
        void CorrectScorllOp()
        {
            UIDragReceiver v = center.AddComponent<UIDragReceiver>();
            v.AddAllColliderSender(center.transform.Find("grids"));
        }

        private void InitButton()
        {
            UIEventListener.Get(userInfo.transform.Find("icon").gameObject, true).onClick = ButtonSelfInfoClick;
            UIEventListener.Get(userInfo.transform.Find("mingzi").gameObject, true).onClick = ButtonSelfInfoClick;
            UIEventListener.Get(bottom.transform.Find("anniu_shangcheng").gameObject, true).onClick = ButtonStoreClick;
            UIEventListener.Get(righttop.transform.Find("anniu_youjian").gameObject, true).onClick = ButtonMailClick;
            UIEventListener.Get(righttop.transform.Find("anniu_shezhi").gameObject, true).onClick = ButtonSettingClick;
            UIEventListener.Get(userInfo.transform.Find("duanwei").gameObject, true).onClick = ButtonLadderyulanClick;
            UIEventListener.Get(back.transform.Find("an_fanhui").gameObject, true).onClick = ButtonCloseclickviewClick;
            UIEventListener.Get(ziyuan.transform.Find("jia").gameObject, true).onClick = ButtonBuydiamondClick;

        }

        public void UpdateTopRight()
        {
            ziyuan.transform.Find("jinbi/shu").GetComponent<UILabel>().text = NumberUtil.GetNumSWithK(user.gold);
            ziyuan.transform.Find("xunzhang/shu").GetComponent<UILabel>().text = NumberUtil.GetNumSWithK(user.cup);
            ziyuan.transform.Find("zuan/shu").GetComponent<UILabel>().text = NumberUtil.GetNumSWithK(user.diamond);

            UIEventListener.Get(ziyuan.transform.Find("jinbi/butn").gameObject, true).onClick = ButtonGoldDesClick;
        }

        void ButtonGoldDesClick(GameObject go)
        {
            // Places the tip 80 units below the button in the parent's space, then turns that into
            // a screen point for UIMainTip.
            Vector2 position = new Vector2(go.transform.localPosition.x, go.transform.localPosition.y - 80);

            Vector3 screenP = Manager.GetUI<MainUI>().camera.WorldToScreenPoint(
                                  go.transform.parent.TransformPoint(position));

            UIMainTip tip = UIMainTip.Create(LanguageUtil.GetText("获得金币_提示语"), screenP);

            tip.Show();
        }

        public static UIMain GetUIMain()
        {
            return _uimain;
        }
        /// <summary>
        /// 启动副本期间，从结算界面进入这个方法
        /// </summary>
        public static void OpenMainFight()
        {
            if (_uimain != null)
            {
                // Selects the first bottom button whose name contains "duizhan".
                _uimain.ButtonBottombutsClick(_uimain.GetBottomButton("duizhan"));
            }

        }

        /// <summary>
        /// 显示左上角
        /// </summary>
        public static void UpdateTopLeft()
        {
            _uimain.userInfo.transform.Find("mingzi").GetComponent<UILabel>().text = _uimain.user.name;
            _uimain.userInfo.transform.Find("icon").GetComponent<UISprite>().spriteName = _uimain.user.header;

            _uimain.UpdateMainTopleftLadder();
        }

        /// <summary>
        /// 初始化主界面中需要点击的界面
        /// </summary>
        void InitClickMainView()
        {
            List<GameObject> mvs = new List<GameObject>();
            Dictionary<string, MainView> allmainviews = MainView.MainViewDic;
            string[] keys = new string[allmainviews.Count];
            allmainviews.Keys.CopyTo(keys, 0);
            for (int i = 0; i < keys.Length; i++)
            {
                string key = keys[i];

                MainView mv = allmainviews[key];
                //只初始化不在列表中的，在列表中的已经初始化了
                if (!mv.isScroll)
                {
                    mvs.Add(mv.gameObject);
                }
            }
            for (int i = 0; i < mvs.Count; i++)
            {
                mvs[i].transform.parent = center.transform.Find("clickview");
                // Off, on, then off again: the off step turns the next call into a real
                // activation. Unity then runs the view's Awake/OnEnable, and the view ends up
                // hidden.
                mvs[i].SetActive(false);
                mvs[i].SetActive(true);
                mvs[i].SetActive(false);
            }
        }

        /// <summary>
        /// 初始化主界面多个格子
        /// </summary>
        void InitScorllMainView()
        {
            UIGrid grid = gridGo.GetComponent<UIGrid>();

            listsGrid = new List<GameObject>();
            listsButs = new List<GameObject>();

            GameObject buts = bottom.transform.Find("anniu_xia").gameObject;
            for (int i = 0; i < buts.transform.childCount; i++)
            {
                GameObject go = buts.transform.GetChild(i).gameObject;
                // Button names look like "<index>_<viewKey>", e.g. "2_duizhan" gives index 2 and
                // view key "duizhan".
                if (go.name.Contains("_"))
                {
                    listsButs.Add(go);

                    UIEventListener.Get(go, true).onClick = ButtonBottombutsClick;

                    ViewsNums++;
                }
                else
                {
                    butKong = go;
                }
            }

            // Sorted by the numeric prefix so that list position follows it. int.Parse throws if a
            // prefix is not a number.
            listsButs.Sort((x, y) => { return int.Parse(x.name.Split('_')[0]).CompareTo(int.Parse(y.name.Split('_')[0])); });

            Transform sourceParent = gridGo.transform.Find("item");
            for (int i = 0; i < ViewsNums; i++)
            {
                string viewName = listsButs[i].name.Split('_')[1];

                // A button with no matching view gets no grid cell, so listsGrid can hold fewer
                // entries than listsButs.
                if (!MainView.MainViewDic.ContainsKey(viewName))
                {
                    continue;
                }

                GameObject go = MainView.MainViewDic[viewName].gameObject;

                Transform item = Pools.InstantiateUI(sourceParent, gridGo.transform);
                item.gameObject.SetActive(true);

                // The view becomes the cell's child. Later code reaches it as GetChild(0).
                go.transform.parent = item;

                listsGrid.Add(item.gameObject);
            }
            sourceParent.gameObject.SetActive(false);

            grid.Reposition();

            // Only the cell at _viewIndex, 0 at start, is left active.
            for (int i = 0; i < listsGrid.Count; i++)
            {
                bool v = false;
                if (i == _viewIndex)
                {
                    v = true;
                }
                listsGrid[i].SetActive(v);
            }

            IUMainScroll scroll = IUMainScroll.Init(center, listsGrid, listsButs);
            scroll.OnAnimFinish = ScrollAnimfinish;
            scroll.OnStartAnim = this.DoStartScroll;

        }

        private void ScrollAnimfinish(int index)
        {
            // The view that was shown before the scroll gets MVHide once the cells have been
            // switched.
            int old = _viewIndex;
            _viewIndex = index;

            MainView mv = listsGrid[_viewIndex].transform.GetChild(0).GetComponent<MainView>();

            doAndroidKeyEscape = mv.doAndroidKeyEscape;

            if (listsGrid != null && listsGrid.Count > 0)
            {
                for (int i = 0; i < listsGrid.Count; i++)
                {
                    GameObject grid = listsGrid[i];
                    MainView gmv = grid.transform.GetChild(0).GetComponent<MainView>();
                    grid.SetActive(i == _viewIndex);

                    if (i == old)
                    {
                        gmv.MVHide();
                    }
                }

                UpdateListButtonsShow();
            }
        }

        private void DoStartScroll()
        {
            // Scrolling away from the button whose name contains "chengjiu" clears its red point.
            if (listsButs[_viewIndex].name.Contains("chengjiu"))
            {
                SetBottomRpShow(listsButs[_viewIndex], false);
            }

            for (int i = 0; i < ViewsNums; i++)
            {
                listsButs[i].transform.Find("text").gameObject.SetActive(false);
            }
        }

        private void ButtonCloseclickviewClick(GameObject go)
        {
            UpdateCenterShow(CenterOP.backClickview, null);
        }

        public void ButtonBottombutsClick(GameObject go)
        {
            SetBottomRpShow(go, false);
            // The numeric prefix of the button name is the page index passed to the scroll.
            int index = int.Parse(go.name.Split('_')[0]);

            IUMainScroll scroll = center.GetComponent<IUMainScroll>();
            scroll.DoMainButtonClick(index);
            UpdateCenterShow(CenterOP.showGridview, null);
        }
        /// <summary>
        /// 底部按钮是否显示出来
        /// </summary>
        /// <param name="v"></param>
        public void UpdateBottomShow(bool v)
        {
            bottom.SetActive(v);
        }

        /// <summary>
        /// 更新中心点
        /// </summary>
        /// <param name="op">显示格子界面、打开点击界面或返回</param>
        /// <param name="showClickMV">要打开的点击界面</param>
        public void UpdateCenterShow(CenterOP op, MainView showClickMV = null)
        {

            GameObject gridsGO = center.transform.Find("grids").gameObject;
            GameObject clickview = center.transform.Find("clickview").gameObject;

            MainView showMV = null, closemv = null, parentMV = null;

            switch (op)
            {
                case CenterOP.showGridview:

                    // showGridview and backClickview behave the same way. They hide the newest
                    // click view, drop the history and show the current grid view.
                    closemv = listClickHistory.Count > 0 ? listClickHistory[listClickHistory.Count - 1] : null;

                    listClickHistory.Clear();
                    showMV = listsGrid[_viewIndex].transform.GetChild(0).GetComponent<MainView>();
                    break;
                case CenterOP.showClickview:

                    // Coming from the grid, the grid view is hidden with MVHide. Coming from
                    // another click view, that view is only deactivated and stays in the history.
                    if (listClickHistory.Count == 0)
                    {
                        closemv = listsGrid[_viewIndex].transform.GetChild(0).GetComponent<MainView>();
                    }
                    else
                    {
                        parentMV = listClickHistory[listClickHistory.Count - 1];
                    }

                    showMV = showClickMV;
                    listClickHistory.Add(showClickMV);

                    break;
                case CenterOP.backClickview:

                    closemv = listClickHistory.Count > 0 ? listClickHistory[listClickHistory.Count - 1] : null;

                    listClickHistory.Clear();
                    showMV = listsGrid[_viewIndex].transform.GetChild(0).GetComponent<MainView>();
                    break;

                default:
                    showMV = null;
                    break;
            }


            // The top-right, grid, collider and back-bar states all come from the view being
            // shown.
            righttop.SetActive(showMV.isShowRightTop);//右上角按钮
            gridsGO.SetActive(showMV.isGrid);//格子界面
            center.GetComponent<BoxCollider>().enabled = showMV.isGrid; //格子背景层的碰撞属性
            clickview.SetActive(!showMV.isGrid); //点击进去背景层面

            if (!showMV.isGrid)
            {
                back.transform.Find("title").GetComponent<UILabel>().text = showMV.Title;
            }

			if (closemv != null)
			{
				closemv.MVHide();
			}

            if (parentMV != null)
            {
                parentMV.gameObject.SetActive(false);
            }
            showMV.MVShow();
            userInfo.SetActive(showMV.isShowUserinfo);//显示用户身份
            back.SetActive(showMV.isShowBackbutton);//返回按钮
            UpdateBottomShow(showMV.isShowBottombuttons);//底部有升级界面等

            // The Android back key follows whichever view is now shown.
            doAndroidKeyEscape = showMV.doAndroidKeyEscape;
        }

        private void UpdateListButtonsShow()
        {
            // Runs up to ViewsNums inclusive, but only indexes below ViewsNums touch a button.
            // Only the selected page's label stays visible.
            for (int i = 0; i <= ViewsNums; i++)
            {
                bool isShow = false;

                if (i == _viewIndex)
                {
                    isShow = true;
                }
                if (i <= ViewsNums - 1)
                {
                    listsButs[i].transform.Find("text").gameObject.SetActive(isShow);
                }
            }

        }

        IEnumerator CheckNotice()
        {
            while (true)
            {
                UpdateNotice();

                // UpdateNotice sets noticeDelay before this wait, so notices are checked every
                // NoticeTime seconds.
                yield return new WaitForSeconds(noticeDelay);
            }
        }

        IEnumerator CheckRunableNotice()
        {
            while (true)
            {
                UpdateRunableNotice();
                // The delay is read again on every pass, so UIRunNotice can change the interval.
                yield return new WaitForSeconds(UIRunNotice.GetDelay());
            }
        }

        void UpdateRunableNotice()
        {
            UIRunNotice.DoShow();
        }

        void Update()
        {
            if (NeedUpdateLadder)
            {
                UpdateMainTopleftLadder();
                NeedUpdateLadder = false;
            }


            // Both notice loops start only once, after the player has a name.
            if (!startLoadNotice && user != null && user.changeName > 0)
            {
                startLoadNotice = true;
                StartCoroutine(this.CheckNotice());
                StartCoroutine(this.CheckRunableNotice());
            }

            if (DSCUserBaseMessage.IsUpdateMoney)
            {
                UpdateTopRight();
            }

            // Runs about once a second on scaled Time.time.
            if (Time.time > this._nextSecondTime)
            {
                this.UpdateBySecond();
                this._nextSecondTime = Time.time + 1f;

            }
        }

        protected void UpdateBySecond()
        {
            // The settings button's red point follows MoreGame.isOpen.
            Lockstep.LSUtility.SetActiveIfNot(this.righttop.transform.Find("anniu_shezhi/tishi").gameObject, MoreGame.isOpen);
        }

        /// <summary>
        /// 更新左上角的天梯段位名称和图标
        /// </summary>
        void UpdateMainTopleftLadder()
        {
            ILadder item = ProtoItemManager.getIItem<ILadder>(user.ladderId);
            LadderInfoLogic.InitLadderLabel(this.userInfo.transform.Find("duanwei").gameObject, item, 0, user.ladderStar);
        }

        public static void QuitClear()
        {
            NeedUpdateLadder = false;
            MainRanks = null;
            isLoadAffterdata = false;
            isLoadFrienddata = false;
        }

        /// <summary>
        /// 点击团队战斗按钮
        /// </summary>
        /// <param name="go"></param>
        public void ButtonTeamBattleClick(GameObject go)
        {
            // A null go skips CSCreateTeam and opens the team room straight away.
            if (go != null)
            {
                var csmsg = new CSCreateTeam() { player_guid = user.player_guid, version = LSBattleManager.BattleVersion };
                GTCPMessage sender = GTCPMessage.CreatMsg(csmsg, new SCCreateTeam(), true, EnterTeambattleroom, null);

                sender.SendMessage();
            }
            else
            {
                EnterTeambattleroom(null);
            }
        }

        private void EnterTeambattleroom(GTCPMessage msg)
        {
            if (msg != null)
            {
                SCCreateTeam scmsg = (SCCreateTeam)msg.GetSCProtoB();
                string tip = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(msg, scmsg.code, out tip))
                {
                    user.teamId = scmsg.teamId;
                    // The player's own entry is added only when the team list is empty.
                    if (user.teamPlayers.Count == 0)
                    {
                        user.teamPlayers.Add(new TeamPlayer() { playerGuid = user.player_guid, playerName = user.name, ladderId = user.ladderId, headId = user.header, sex = user.sex });
                    }
                }
                else
                {
                    Manager.ShowNewmessage(tip);
                    // On an error code the room is not opened.
                    return;
                }
            }

            UITeamBattleReady ready = (UITeamBattleReady)MainView.MainViewDic["teambattleready"];
            UpdateCenterShow(CenterOP.showClickview, ready);
        }

        private void ButtonBreakconnectClick(GameObject go)
        {
            GTCPMessage csender = GTCPMessage.CreatMsg(new CSReqShutDownSocket(), null, true, (scMsg) => { }, null);
            csender.SendMessage();
        }

        IEnumerator _loadAfterdata()
        {
            // Legion and friends start at once, mail follows 1 s later and chat 1 s after that.
            // The flag is set only once all of them have been sent.
            this._loadLegion();
            StartCoroutine(this._loadFriend(0, 0));
            yield return new WaitForSeconds(1f);
            this._loadMail();
            yield return new WaitForSeconds(1f);
            this._loadChat();
            isLoadAffterdata = true;
        }
        void _loadLegion()
        {
            if (user.teamUid > 0)
            {
                var csmsg = new CSLegionMemInfo() { playerGuid = user.player_guid };
                GTCPMessage sender = GTCPMessage.CreatMsg(csmsg, new SCLegionMemInfo(), true, (scMsg) =>
                {
                    var msg = (SCLegionMemInfo)scMsg.GetSCProtoB();
                    if (msg.baseData != null)
                    {
                        user.SetLegionData(msg.baseData, msg.memInfos);
                        UpdateLegionData();
                    }
                }, null);
                sender.SendMessage();
            }
        }

        public static void UpdateLegionData()
        {
            // Does nothing while UIMain is not up or when no "juntuan" view is registered.
            if (GetUIMain() == null)
            {
                return;
            }
            MainView view;
            if (!MainView.MainViewDic.TryGetValue("juntuan", out view))
            {
                return;
            }
            UILegion legion = (UILegion)view;
            legion.InitLegionData();
        }

        void _loadChat()
        {
            Debug.Log("请求全部广播");
            var csmsg = new CSLoadChatBroadcast();
            csmsg.player_guid = UserManager.GetUserProfile().player_guid;
            var sender = GTCPMessage.CreatMsg(csmsg, new SCLoadChatBroadcast(), false, (scmsg) =>
            {
                var msg = scmsg.GetSCProtoB() as SCLoadChatBroadcast;
                ChatManager.AddClientChat(msg.chats);
            },
            () =>
            {
                // A timeout sends the request again, with no limit on retries.
                Debug.Log("请求全部广播 time out" + DateTime.Now);
                //超时重发
                _loadChat();
            });

            sender.SendMessage();
        }

        void _loadMail()
        {
            Debug.Log("请求邮件数据！");

            var csmsg = new CSLoadMail();
            csmsg.player_guid = UserManager.GetUserProfile().player_guid;
            var sender = GTCPMessage.CreatMsg(csmsg, new SCLoadMail(), false, (scMsg) =>
            {
                var msg = scMsg.GetSCProtoB() as SCLoadMail;
                string tip = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, msg.code, out tip))
                {

                    Debug.Log("邮件领取成功");
                }
                else
                {
                    Debug.LogError("邮件领取失败");
                }
            }, null);

            sender.SendMessage();
        }


        public static void UpdateNotice()
        {
            // Sets the wait for CheckNotice's next pass. It needs _uimain to be set.
            _uimain.noticeDelay = NoticeTime;
            List<Notice> list = NoticeManager.GetNotice(1, msgmodel.Notice.NoticeType.PanelNotice);
            if (list != null && list.Count > 0)
            {
                UINotice uinotice = UINotice.Create(list, Default);
                uinotice.Show();
            }
        }

        public void UpdateRedpoint(uint type)
        {
            GameObject go = null;
            // Type 0 checks every category. Red points are only switched on here, and the first
            // match in each list is enough.
            if (type == 0 || type == UserProfile.Tasks_Type)
            {
                for (int i = 0; i < user.tasks.Count; i++)
                {
                    Task task = user.tasks[i];
                    if (task.stat == Task.TaskStat.Complete)
                    {
                        go = _uimain.GetBottomButton("chengjiu");

                        SetBottomRpShow(go, true);
                        SetTaskRpShow(1);
                        break;
                    }
                }
            }


            if (type == 0 || type == UserProfile.Dailytasks_Type)
            {
                for (int i = 0; i < user.dailytasks.Count; i++)
                {
                    DailyTaskData task = user.dailytasks[i];
                    if (task.stat == DailyTaskData.DailyTaskStat.Complete)
                    {
                        go = _uimain.GetBottomButton("chengjiu");

                        SetBottomRpShow(go, true);
                        SetTaskRpShow(0);

                        break;
                    }
                }
            }

            if (type == UserProfile.Mails_Type || type == 0)
            {
                for (int i = 0; i < user.mails.Count; i++)
                {
                    Mail mail = user.mails[i];
                    if (mail.stat == Mail.MailStat.Unread)
                    {
                        // The mail button sits top right, but it uses the same "tishi" child
                        // helper.
                        go = _uimain.righttop.transform.Find("anniu_youjian").gameObject;
                        SetBottomRpShow(go, true);
                        break;
                    }
                }
            }
            if (type == UserProfile.Items_Type || type == 0)
            {
                // Items_Type or 0 hands the red-point update to the "bingzhong" view.
                UISoldierInfo ui = (UISoldierInfo)MainView.MainViewDic["bingzhong"];
                ui.UpdateRedPAndCenter();
            }

        }

        private void UpdateStoreRP()
        {
            UIStore store = (UIStore)MainView.MainViewDic["store"];
            this.bottom.transform.Find("anniu_shangcheng").Find("tishi").gameObject.SetActive(store.isShowfreeboxRP);
        }

        public void SetRedSoldierinfo(bool isShow)
        {
            GameObject go = _uimain.GetBottomButton("bingzhong");
            SetBottomRpShow(go, isShow);
        }

        void SetTaskRpShow(int v)
        {
            UITask task = (UITask)MainView.MainViewDic["chengjiu"];
            task.UpdateRedpoint(v, true);
        }

        public GameObject GetBottomButton(string name)
        {
            GameObject go = null;
            for (int i = 0; i < listsButs.Count; i++)
            {
                // A Contains match on the name. The first hit in prefix order wins, and the result
                // is null when nothing matches.
                if (listsButs[i].name.Contains(name))
                {
                    go = listsButs[i];
                    break;
                }
            }
            return go;
        }

        void OnDestroy()
        {
            DSCGClientParameterMessage.UpdateCallback = null;
        }

        public void SetBottomRpShow(GameObject go, bool isShow)
        {
            if (go == null)
            {
                return;
            }
            Transform rp = go.transform.Find("tishi");
            // A missing "tishi" child is ignored.
            if (rp)
            {
                rp.gameObject.SetActive(isShow);
            }
        }

        void ButtonLadderyulanClick(GameObject go)
        {
            UILadderDescription lad = UILadderDescription.Create();
            lad.Show();
        }

        void ButtonSettingClick(GameObject go)
        {
            MainView mv = MainView.MainViewDic["setting"];
            UpdateCenterShow(CenterOP.showClickview, mv);
        }

        private void ButtonBuydiamondClick(GameObject go)
        {
            // The diamond "+" opens the store with show type 2. The store button uses 0.
            this.OpenStore(2);
        }

        void ButtonStoreClick(GameObject go)
        {
            this.OpenStore(0);
        }

        public void OpenStore(int type = 0)
        {
            if (this.bottom != null)
            {
                // Opening the store clears its bottom red point.
                this.bottom.transform.Find("anniu_shangcheng").Find("tishi").gameObject.SetActive(false);
            }

            UIStore mv = (UIStore)MainView.MainViewDic["store"];
            mv.SetShowType(type);
            UpdateCenterShow(CenterOP.showClickview, mv);
        }

        void ButtonSelfInfoClick(GameObject go)
        {
            MainView mv = MainView.MainViewDic["info"];
            UpdateCenterShow(CenterOP.showClickview, mv);
        }


        void ButtonMailClick(GameObject go)
        {
            SetBottomRpShow(go, false);
            UIMail ui = (UIMail)MainView.MainViewDic["mail"];
            UpdateCenterShow(CenterOP.showClickview, ui);
        }

        IEnumerator _loadFriend(int type, int index)
        {
            // Friend paging: pages of type 0 are fetched until one comes back empty, then fans
            // from page 0 the same way. E.g. follows pages 0 and 1 have data and page 2 is empty,
            // so fans start at page 0.
            if (isLoadFrienddata)
            {
                yield break;
            }

            // Each page request waits 0.3 s first.
            yield return new WaitForSeconds(0.3f);
            var csmsg = new CSFriendsInfo() { player_guid = UserManager.GetUserProfile().player_guid, groupI = index, type = type };

            var sender = GTCPMessage.CreatMsg(csmsg, new SCFriendsInfo(), true, scMsg =>
            {
                var msg = scMsg.GetSCProtoB() as SCFriendsInfo;
                int count = msg.infos == null ? 0 : msg.infos.Count;

                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        Friend item = msg.infos[i];
                        // Friends already in the profile are not added again.
                        if (UserManager.GetUserProfile().GetPFriendsItem(item.uid) == null)
                        {
                            UserManager.GetUserProfile().UpdatePFriends(item);
                        }
                    }
                }
                if (count > 0)
                {
                    StartCoroutine(_loadFriend(type, ++index));
                }
                else
                {
                    if (type != FansType)
                    {
                        StartCoroutine(_loadFriend(FansType, 0));
                    }
                    else
                    {
                        // The flag is set only after an empty fans page, so a later login-time run
                        // returns at once.
                        isLoadFrienddata = true;
                    }
                }
            }, null);
            sender.SendMessage();
        }

        public const int FollowsType = 0;
        public const int FansType = 1;
        const int Default_Type = 0;

        public static void AnimHide()
        {
            // Needs _uimain to be set.
            _uimain.GetComponent<Animation>().Play("an_zhujiemian_xiaoshi");
        }

        public static void AnimShow()
        {
            _uimain.GetComponent<Animation>().Play("an_zhujiemian_chuxian");
        }
    }
}
