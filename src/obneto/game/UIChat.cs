/*
 * Runs a chat screen with three tabs: index 0 shows the guangbo panel fed from chat_broadcast, 1
 * the shijie panel fed from chat_all, and 2 the haoyou panel fed from chat_friend. ViewDidLoad
 * pre-builds a fixed pool of hidden rows per tab, wires the buttons and the tag bar, then forces
 * tab 0. The current tab is kept in _lastIndex, which UpdateItems, SetScrollviewItem and
 * ButtonSendClick all read, so it must be set before they run. Update polls about once a second
 * and redraws rows only when ChatManager reports a change; the broadcast tab sends through
 * UIBroadcastRelease.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;
using obneto;
using obneto.game.model;
using obneto.game.tcp.pro;
using msgmodel;

namespace obneto.game
{
	public class UIChat : UICtrl
	{
	    public UIChat()
		{

		}

		public static UIChat Create()
		{
		    var uictrl = Create<UIChat>(MainUI.ui_liaotian);
		    // This cached profile is what UpdateTopRight, SetScrollviewItem and ButtonSendClick
		    // read.
		    uictrl.user = UserManager.GetUserProfile();

		    uictrl.doAndroidKeyEscape = () =>
		    {
		        // Escape uses the normal close path, so the ChatManager callback is cleared here
		        // too.
		        uictrl.ButtonCloseClick(null);
		    };
		    return uictrl;
		}

		public override void ViewDidLoad()
		{
		    // ziyuan and center must be resolved first because every later step looks up children
		    // under them; xinxi stays hidden until an avatar request returns.
		    ziyuan = Find("topRight/anim_topRight/ziyuan");

		    center = Find("center/anim_center");

		    center.Find("xinxi").gameObject.SetActive(false);

		    InitScrollviewItems();
		    InitButtons();
		    UpdateTopRight();
		    UpdateCenter(0,true,true);
		}

		#region Update
		/// <summary>
		/// Current tab index, or -1 when none has been applied; it is also the key into
		/// ItemsCached.
		/// </summary>
		private int _lastIndex = -1;
		/// <summary>
		/// isForceUI clears _lastIndex so that passing the current index still gets past the early
		/// return, and isForceData makes UpdateItems redraw without a reported change; e.g. Update
		/// passes (current, true, false), which re-applies the same tab but redraws only if
		/// ChatManager flags new data.
		/// </summary>
		private void UpdateCenter(int selectIndex,bool isForceUI=false,bool isForceData=false)
		{
		    if (isForceUI)
		    {
		        _lastIndex = -1;
		    }
            if (selectIndex == _lastIndex)
                return;
            
            center.Find("guangbo").gameObject.SetActive(selectIndex == 0);
            center.Find("shijie").gameObject.SetActive(selectIndex == 1);
            center.Find("haoyou").gameObject.SetActive(selectIndex == 2);
            // Must be stored before UpdateItems, which picks the channel and the row pool from
            // _lastIndex.
            _lastIndex = selectIndex;
            UpdateItems(isForceData);
		}
         
        /// <summary>
        /// 间隔多长时间更新一次
        /// </summary>
        public const float UpdateChatInterval = 1f;
        /// <summary>
        /// Starts at zero, so the first poll happens on the first call after one second of real
        /// time.
        /// </summary>
        private float _updateTime = 0;
	    /// <summary>
	    /// Uses realtimeSinceStartup, which Time.timeScale does not affect. A poll that falls
	    /// during a drag is skipped rather than postponed, because UpdateItems ends by
	    /// repositioning the grid and resetting the scroll view.
	    /// </summary>
	    void Update()
	    {
            //间隔性检查更新
            if ((Time.realtimeSinceStartup - _updateTime) > UpdateChatInterval)
	        {
	            _updateTime = Time.realtimeSinceStartup;
                if(!_isDragging())
                    UpdateCenter(_lastIndex,true);
	        }

            if (DSCUserBaseMessage.IsUpdateMoney)
                UpdateTopRight();
         }

        /// <summary>
        /// Reports false until UpdateItems has stored a scroll view; after that it checks only the
        /// scroll view of the tab drawn most recently.
        /// </summary>
        private bool _isDragging()
        {
            bool dragging = false;
            if (activeScrollview != null)
                dragging = activeScrollview.isDragging;
            return dragging;
        }
		#endregion

		#region InitButtons

		private UITag uiToptag;
		private Transform center, ziyuan;

        #region items

        /// <summary>
        /// Tab indices; they must match the order of the tag buttons in InitButtons and the keys of
        /// ItemsCached.
        /// </summary>
        private const int Type_Broadcast = 0;
	    private const int Type_All = 1;
        private const int Type_Friend = 2;

        private Dictionary<int, Transform[]> ItemsCached;//type->[Items],type: Type_Broadcast,Type_All,Type_Friend  
        /// <summary>
        /// Clones each grid's item template once per slot, with ChatManager's broadcastMax,
        /// allMessageMax and friendMessageMax as pool sizes, and leaves every clone inactive. Rows
        /// are reused rather than created for each message, so a tab never shows more messages than
        /// its pool holds.
        /// </summary>
        void InitScrollviewItems()
        {
            ItemsCached = new Dictionary<int, Transform[]>();

            int count = ChatManager.broadcastMax;
            Transform[] broadcasts = new Transform[count];
            count = ChatManager.allMessageMax;
            Transform[] all = new Transform[count];
            count = ChatManager.friendMessageMax;
            Transform[] friends = new Transform[count];

            var folder = center.Find("guangbo/scrollview");
            var grid = folder.Find("scrollview/grid");
            var item = folder.Find("scrollview/grid/item");
            for (int i = 0; i < broadcasts.Length; i++)
            {
                var newItem = Pools.InstantiateUI(item, grid);
                newItem.gameObject.SetActive(false);
                broadcasts[i] = (newItem);
            }

            folder = center.Find("shijie/scrollview");
            grid = folder.Find("scrollview/grid");
            item = folder.Find("scrollview/grid/item");
            for (int i = 0; i < all.Length; i++)
            {
                var newItem = Pools.InstantiateUI(item, grid);
                newItem.gameObject.SetActive(false);
                all[i] = (newItem);
            }

            folder = center.Find("haoyou/scrollview");
            grid = folder.Find("scrollview/grid");
            item = folder.Find("scrollview/grid/item");
            for (int i = 0; i < friends.Length; i++)
            {
                var newItem = Pools.InstantiateUI(item, grid);
                newItem.gameObject.SetActive(false);
                friends[i] = (newItem);
            }

            ItemsCached.Add(Type_Broadcast, broadcasts);
            ItemsCached.Add(Type_All, all);
            ItemsCached.Add(Type_Friend, friends);
        }

        /// <summary>
        /// Picks the channel from _lastIndex, with broadcast as the default, and asks ChatManager
        /// for its messages and a changed flag. With no messages it returns before touching the
        /// rows, so whatever was drawn earlier stays; with no change and no isForceData it also
        /// skips the redraw.
        /// </summary>
        private void UpdateItems(bool isForceData = false)
        {
            var folder = center.Find("guangbo/scrollview");
            bool isStateChanged = false;
            //C端现有的数据
            ChatContent[] datas = ChatManager.GetAllHasNew(ChatChannel.chat_broadcast, out isStateChanged);
            if (_lastIndex == Type_All)
            {
                folder = center.Find("shijie/scrollview");
                datas = ChatManager.GetAllHasNew(ChatChannel.chat_all, out isStateChanged);
            }
            else if (_lastIndex == Type_Friend)
            {
                folder = center.Find("haoyou/scrollview");
                datas = ChatManager.GetAllHasNew(ChatChannel.chat_friend, out isStateChanged);
            }
            if (datas == null || datas.Length == 0)
                return;
            if (!isStateChanged && !isForceData)
                return;

            XLUIGrid scrollGrid = folder.Find("scrollview/grid").GetComponent<XLUIGrid>();
            // Stored here so that _isDragging checks the scroll view of the tab just drawn.
            activeScrollview = folder.Find("scrollview").GetComponent<UIScrollView>();

            //前端缓存的Items
            var items = ItemsCached[_lastIndex];
            // Row i shows message i: a pool of 5 with 3 messages fills rows 0 to 2 and hides rows
            // 3 and 4, and a null message hides its row. Messages past the end of the pool are not
            // drawn.
            for (int i = 0; i < items.Length; i++)
            {
                var min = items[i];
                if (i < datas.Length)
                {
                    var d = datas[i];
                    if (d != null)
                    {
                        SetScrollviewItem(d, min);
                        min.gameObject.SetActive(true);
                    }
                    else
                    {
                        min.gameObject.SetActive(false);
                    }
                }
                else
                {
                    min.gameObject.SetActive(false);
                }
            }
            // SetScrollviewItem has changed the row heights, so the grid is laid out again and the
            // scroll view is reset.
            scrollGrid.Reposition();
            activeScrollview.ResetPosition();
        }

        private msgmodel.UserProfile user;//玩家信息
        private UIScrollView activeScrollview;
        /// <summary>
        /// Fills one pooled row and sets its height. One of the other, self and xitong subtrees is
        /// normally shown: xitong for system messages as IsGMContent judges them, self for the
        /// player's own messages outside the broadcast tab, and other for the rest.
        /// </summary>
        private void SetScrollviewItem(ChatContent data, Transform value)
        {
            bool isSelf = false;
            var isGM = data.IsGMContent();//是游戏系统消息
            var contentTF = value.Find("other");
            // On the broadcast tab the player's own messages keep the other layout, with sender
            // details and an avatar button.
            if (_lastIndex != Type_Broadcast)//非世界频道
            {
                if (user.player_guid == data.from_guid)
                {
                    isSelf = true;
                    contentTF = value.Find("self");
                }
            }
            if (isGM)
            {
                contentTF = value.Find("xitong");
            }
            value.Find("other").gameObject.SetActive((!isSelf) && (!isGM));
            value.Find("self").gameObject.SetActive((isSelf) && (!isGM));
            value.Find("xitong").gameObject.SetActive((isGM) && (!isSelf));

            var toufu = contentTF.Find("touxiang");
            // Only other rows get a country, an avatar and an avatar button; that button requests
            // the sender's details and opens xinxi with this row's sex value.
            if (!isSelf && !isGM)//不是自己，才有信息显示
            {
                contentTF.Find("dingwei").GetComponent<IUCountryIcon>().CountryId = data.country;
                toufu.GetComponent<UISprite>().spriteName = data.header;
                ButtonMsgSub.InitBMSButton(toufu.gameObject, data.from_guid, ButtonMsgSub.MsgChaterInfo, (scPB) =>
                {
                    var playerInfo = (SCChatPlayerInfo)scPB;
                    UpdateInfoXinxi(playerInfo, data.sex);
                });
            }
            // Avatar height plus 10 is the minimum row height, and the same value less 18 is the
            // minimum bubble height for self rows.
            int toufuH = toufu.GetComponent<UISprite>().height + 10;
            //头像 性别存在
            if (!isGM)
            {
                toufu.Find("xingbie").gameObject.SetActive(!isGM);
                toufu.Find("xingbie").GetComponent<UISprite>().spriteName = UISelfInfoEdit.GetSexIcon(data.sex);
            }

            //内容，默认高度
            int contentH = 0;

            var diL = contentTF.Find("di");
            var txtL = contentTF.Find("txt").GetComponent<UILabel>();
            if (isGM)
            {
                txtL.text = LanguageUtil.GetFormatText(data.textid, data.textcontent.ToArray());
            }
            else
            {
                txtL.text = data.chat_content;
            }
            // Height for an other row with a 20-high namedi, a 30-high text and an 80-high avatar:
            // di becomes 58, contentH becomes 20 + 58 + 2 = 80, and it is then raised to toufuH,
            // which is 90.
            if (!isSelf)//非本人，有头部内容
            {
                contentH += contentTF.Find("namedi").GetComponent<UISprite>().height;
                if (!isGM)
                {
                    contentTF.Find("name").GetComponent<UILabel>().text = data.name;
                    ILadder ladder = ProtoItemManager.getIItem<ILadder>(data.ladder_id);
                    LadderInfoLogic.InitLadderLabel(contentTF.Find("duanwei").gameObject, ladder, 8);
                }
                DateTime tmo = TimeUtil.GetDataTime(data.send_time);
                // Hour and minute pass through NumberUtil.GetDoubleIntNumS, while year, month and
                // day are written as plain integers.
                contentTF.Find("time").GetComponent<UILabel>().text =
                    tmo.Year + "/" + tmo.Month + "/" + tmo.Day + " " +
                    NumberUtil.GetDoubleIntNumS(tmo.Hour) + ":" + NumberUtil.GetDoubleIntNumS(tmo.Minute);
                diL.GetComponent<UISprite>().height = txtL.height + 28;
            }
            else//本人
            {
                //气泡图大小
                diL.GetComponent<UISprite>().width = txtL.width + 22;
                // For a self row, a 30-high text gives a 40-high bubble, which is raised to 72
                // when the avatar is 80 high; contentH then becomes 74 and is raised to 90.
                diL.GetComponent<UISprite>().height = txtL.height + 10;
                if (diL.GetComponent<UISprite>().height < (toufuH - 18))
                {
                    diL.GetComponent<UISprite>().height = (toufuH - 18);
                }
            }

            contentH += diL.GetComponent<UISprite>().height + 2;

            if (contentH < toufuH)
                contentH = toufuH;

            value.GetComponent<UIWidget>().height = contentH;
        }
        #endregion

        #region Xinxi
        /// <summary>
        /// Fills and shows xinxi from an SCChatPlayerInfo reply, with sex passed in from the chat
        /// row. The follow or already-followed button is chosen from the player's friend entry, and
        /// all three buttons are wired to this sender's guid again on each call.
        /// </summary>
        void UpdateInfoXinxi(SCChatPlayerInfo info, int sex)
        {
            var infoTF = center.Find("xinxi");
            if (!infoTF.gameObject.activeSelf)
                infoTF.gameObject.SetActive(true);

            ILadder ladder = ProtoItemManager.getIItem<ILadder>(info.ladder_id);
            LadderInfoLogic.InitLadderLabel(infoTF.Find("duanwei").gameObject, ladder, 3);
            infoTF.Find("name").GetComponent<UILabel>().text = info.name;
            infoTF.Find("touxiang").GetComponent<UISprite>().spriteName = info.header;
            infoTF.Find("touxiang/xingbie").GetComponent<UISprite>().spriteName = UISelfInfoEdit.GetSexIcon(sex);
            var fans = infoTF.Find("fensi/shu");
            fans.GetComponent<UILabel>().text = info.fans + "";
            infoTF.Find("guanzhu/shu").GetComponent<UILabel>().text = info.follows + "";
            infoTF.Find("dingwei/icon").GetComponent<IUCountryIcon>().CountryId = info.country;

            var guanzhu = infoTF.Find("an_guanzhu").gameObject;
            var yiguanzhu = infoTF.Find("an_yiguanzhu").gameObject;
            var find = infoTF.Find("an_chakan").gameObject;
            guanzhu.SetActive(false);
            yiguanzhu.SetActive(false);
            // A friend stat of Follow or FollowFans counts as already followed; no entry, or any
            // other stat, shows the follow button.
            Friend friend = user.GetPFriendsItem(info.from_guid);
            if (friend != null
                && ((friend.stats == Friend.FriendStat.Follow) || (friend.stats == Friend.FriendStat.FollowFans)))
            {
                yiguanzhu.SetActive(true);
            }
            else
            {
                guanzhu.SetActive(true);
            }
            ButtonMsgSub.InitBMSButton(guanzhu, info.from_guid, ButtonMsgSub.MsgFollow, (scPB) =>
            {
                var follow = (SCFollow)scPB;
                guanzhu.SetActive(false);
                yiguanzhu.SetActive(true);
                // The fan count is kept only in the label: each success parses it and writes it
                // back one higher or lower, which depends on the label still holding the integer
                // set above.
                int fansInt = int.Parse(fans.GetComponent<UILabel>().text) + 1;
                fans.GetComponent<UILabel>().text = fansInt + "";
            });
            ButtonMsgSub.InitBMSButton(yiguanzhu, info.from_guid, ButtonMsgSub.MsgCancelFollow, (scPB) =>
            {
                guanzhu.SetActive(true);
                yiguanzhu.SetActive(false);
                int fansInt = int.Parse(fans.GetComponent<UILabel>().text) - 1;
                fans.GetComponent<UILabel>().text = fansInt + "";
            });
            ButtonMsgSub.InitBMSButton(find, info.from_guid, ButtonMsgSub.MsgSearchUID, (scPB) =>
            {
                var seatchuser = (SCSearchUser)scPB;
                UIPlayerInfo.Create(seatchuser.seatchuser, seatchuser.like).Show();
            });
        }

        #endregion
        /// <summary>
        /// All three an_fabu buttons share ButtonSendClick, which uses _lastIndex to decide what to
        /// send; only the guangbo button shows chatAllCost.
        /// </summary>
        void InitButtons()
        {
            UIEventListener.Get(Find("topLeft/topLeft/an_fanhui").gameObject, true).onClick = ButtonCloseClick;
            UIEventListener.Get(center.Find("guangbo/an_fabu").gameObject, true).onClick = ButtonSendClick;
            center.Find("guangbo/an_fabu/shu").GetComponent<UILabel>().text = GlobalDefinition.ClientParmeter.chatAllCost + "";

            UIEventListener.Get(center.Find("shijie/an_fabu").gameObject, true).onClick = ButtonSendClick;
            UIEventListener.Get(center.Find("haoyou/an_fabu").gameObject, true).onClick = ButtonSendClick;
            UIEventListener.Get(ziyuan.Find("jia").gameObject, true).onClick = ButtonBuydiamondClick;

            // Buttons are added in the order Type_Broadcast, Type_All, Type_Friend, so the index
            // UITag reports is used directly as a tab index.
            List<GameObject> tagBtns = new List<GameObject>();
            tagBtns.Add(center.Find("toptag/anniu_guangbo").gameObject);
            tagBtns.Add(center.Find("toptag/anniu_shijie").gameObject);
            tagBtns.Add(center.Find("toptag/anniu_haoyou").gameObject);
            uiToptag = UITag.CreatTag(tagBtns,
                new Color32(210, 210, 210, 255), new Color32(84, 20, 28, 255),
                new Color32(255, 255, 255, 60), new Color32(254, 207, 28, 255),
                null,null, 0,
                (selectIndex) =>
                {
                    // Changing tab forces both UI and data, so the new tab redraws even when
                    // ChatManager reports nothing new.
                    UpdateCenter(selectIndex,true,true);
                });
            
        }

        #endregion

        #region Money

        /// <summary>
        /// Formats gold, cup and diamond from the cached profile with NumberUtil.GetNumSWithK; it
        /// runs on load and from Update whenever IsUpdateMoney is set.
        /// </summary>
        public void UpdateTopRight()
        {
            ziyuan.transform.Find("jinbi/shu").GetComponent<UILabel>().text = NumberUtil.GetNumSWithK(user.gold);
            ziyuan.transform.Find("xunzhang/shu").GetComponent<UILabel>().text = NumberUtil.GetNumSWithK(user.cup);
            ziyuan.transform.Find("zuan/shu").GetComponent<UILabel>().text = NumberUtil.GetNumSWithK(user.diamond);
        }

        void ButtonBuydiamondClick(GameObject go)
        {
            // Closes chat first, which clears the ChatManager callback, and then opens the store
            // on its diamond type.
            ButtonCloseClick(null);
            UIMain.GetUIMain().OpenStore(UIStore.Type_Diamond);
        }
        #endregion

        void ButtonCloseClick(GameObject go)
        {
            // OnDisable clears the same callback, so it is cleared whichever way the screen goes
            // away.
            ChatManager.GetInstance().SetShowAddCallback(null);
            Hide();
        }
        #region 世界广播
        private void OnDisable()
        {
            ChatManager.GetInstance().SetShowAddCallback(null);
        }

        void ButtonSendClick(GameObject go)
        {
            // A player whose ladder level is below that of chatWorldLadder cannot send on any tab;
            // e.g. level 2 against a required 3 shows the localised requirement and returns.
            ILadder ladderE = ProtoItemManager.getIItem<ILadder>(GlobalDefinition.ClientParmeter.chatWorldLadder);
            ILadder ladderS = ProtoItemManager.getIItem<ILadder>(user.ladderId);
            if (ladderS.level < ladderE.level)
            {
                string msg = string.Format(LanguageUtil.GetText("达到{0}段位才能发言"), LanguageUtil.GetText(ladderE.name));
                Manager.ShowNewmessage(msg);
                return;
            }
            // The broadcast tab sends nothing itself. With fewer diamonds than chatAllCost it
            // offers the diamond jump, whose first action opens the store and whose second does
            // nothing; otherwise it opens UIBroadcastRelease.
            if (_lastIndex == Type_Broadcast)
            {
                //可以发布广播
                if (user.diamond < GlobalDefinition.ClientParmeter.chatAllCost)
                {
                    Manager.ShowDiamondJump(new Action[] { () =>
                   {
                       ButtonBuydiamondClick(null);
                   },() =>
                   {
                   }});
                }
                else
                {
                    UIBroadcastRelease.Create ().Show ();
                }
                return;
            }
            // The friend tab reads haoyou/sendcontent and sends on chat_friend; the shijie tab
            // reads shijie/sendcontent and sends on chat_all.
            var input = center.Find(_lastIndex == Type_Friend ? "haoyou/sendcontent" : "shijie/sendcontent").GetComponent<UIInput>();
            #region 普通发送
            //发送向服务器请求
            string text = CheckStr(input.value);
            CSSendChat toserver = new CSSendChat()
            {
                player_guid = user.player_guid,
                chat_content = text
            };
            toserver.channel_id = ChatChannel.chat_all;
            // A null from CheckStr means a message has already been shown, so nothing is sent.
            if (text == null)
                return;
            if (_lastIndex == Type_Friend)
            {
                toserver.channel_id = ChatChannel.chat_friend;
            }

            int changeType = _lastIndex;
            GTCPMessage.CreatMsg(toserver, new SCChatError(), isWattingUI: true,
                successCallback: (scMsg) =>
                {
                    //发送信息
                    Manager.HideWaiting();
                    var errorcode = (SCChatError)scMsg.GetSCProtoB();
                    string errorstr = string.Empty;
                    // The input is cleared only on a successful code; on an error the text stays
                    // in the input and the server's message is shown.
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, errorcode.code, out errorstr))
                    {
                        input.value = null;
                    }
                    else
                    {
                        Manager.ShowNewmessage(errorstr);
                    }
                },
                timeoutCB: () =>
                {
                    Manager.HideWaiting();
                    Manager.ShowNewmessage("Time Out");
                })
                .SendMessage();
            #endregion
        }

        /// <summary>
        /// Shared with UIBroadcastRelease. It trims the text and returns null after showing a
        /// localised message when the result is empty or TextFiltra.IsIillegalS rejects it; e.g. "
        /// hi  " becomes "hi", and "   " gives null.
        /// </summary>
        public static string CheckStr(string str)
        {
            str = str.Trim();
            if (string.IsNullOrEmpty(str))
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("内容不能为空"));
                return null; 
            }

            if (TextFiltra.IsIillegalS(str))
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("屏蔽字库_提示语"));
                return null;
            }
            return str;
        } 
        #endregion
    }
}
