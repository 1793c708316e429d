/*
 * Drives a two-section social panel: a Friends section with follows and fans lists, and a Search
 * section with a QR and name-search page, a pushed-players page and a circles page. Tag bars built
 * in InitButtons turn clicks into integer page codes. Updatecenter hides every page, shows and
 * fills the page for that code, and stores the code in _lastType so that a repeated request is
 * skipped. Name search and pushed players go to the server through GTCPMessage, while follow,
 * unfollow, like and profile lookup go through ButtonMsgSub buttons whose success callbacks update
 * the shown counts and redraw. GetFriends and HasFollow read follow state from the player's friend
 * list.
 */
using System.Collections.Generic;
using obneto.game;
using obneto.game.model;
using obneto.game.tcp.pro;
using msgmodel;
using System;
using UnityEngine;
using System.Linq;
using ProtoBuf;
namespace obneto.game
{
    public class UIFriend : MainView
    {
        #region .menberproperty

        /// <summary>
        /// Page codes are built as section * LeftTapWeight + tab index. Follows = 0 and Fans = 1
        /// form section 0. Search_QRCode is (1&lt;&lt;3)|2 = 10, because shift binds tighter than
        /// OR, and the push and circles tabs are 11 and 12 in section 1. Type_Def matches no page
        /// and is used to force a redraw.
        /// </summary>
        private const int Type_Def = -1;
        private const int Follows = 0;
        private const int Fans =1;
        //search
        private const int Search_QRCode = 1<<3|2;
        private const int Search_Push =1<<3|3;
        private const int Search_Cricles =1<<3|4;
        /// <summary>
        /// Code of the page now shown. Updatecenter returns at once when asked for this same code,
        /// so callers set this to Type_Def first when they need the page rebuilt.
        /// </summary>
        private int _lastType = Type_Def;
        private GameObject FollowsGO;
        private GameObject FansGO;
        private GameObject Search_QRCodeGO;
        private GameObject Search_PushGO;
        private GameObject Search_CriclesGO;
        private UITag uiLefttag;
        private UITag uiToptagFriend;
        private UITag uiToptagSearch;
        /// <summary>
        /// Turns a left tag index into the base code of its section: index 0 gives 0 (Follows) and
        /// index 1 gives 10 (Search_QRCode).
        /// </summary>
        private const int LeftTapWeight = 10;
        /// <summary>
        /// Result of the last successful name search. The search response sets it, ShowSearchname
        /// reads it, and the button callbacks in UpdateSearchfollwBT change its counts in place.
        /// </summary>
        private Friend searchnameFriend;
        private String searchDes;
        private List<GameObject> listPush;
        #endregion

        #region .订阅关注&好友信息交互处理
        /// <summary>
        /// Looks up the five page roots before InitButtons, because the tag callbacks and
        /// Updatecenter read these fields.
        /// </summary>
        public override void MVFinishInit()
        {
            base.MVFinishInit();
            FollowsGO = Find("center/anim_center/shejiao/scrollview_guanzhu").gameObject;
            FansGO = Find("center/anim_center/shejiao/scrollview_fensi").gameObject;

            Search_QRCodeGO = Find("center/anim_center/chazhao/saoyisao").gameObject;
            Search_PushGO = Find("center/anim_center/chazhao/tuijian").gameObject;
            Search_CriclesGO = Find("center/anim_center/chazhao/pengyouquan").gameObject;
            InitButtons();
        }
        public override void DoMVShow()
        {
            base.DoMVShow();
            // Opens on the Follows page. If Follows is already current, Updatecenter skips the
            // rebuild, and the Follows branch builds its own list with GetFriends instead of using
            // this argument.
            Updatecenter(Follows, GetFriends(Friend.FriendStat.Follow, Friend.FriendStat.FollowFans));
        }
        /// <summary>
        /// Builds three tag bars whose callbacks all lead to Updatecenter, draws the QR image from
        /// the player guid and binds the search-page buttons. It needs the page roots found in
        /// MVFinishInit.
        /// </summary>
        private void InitButtons()
        {
            List<GameObject> group = new List<GameObject>();
            group.Add(Find("center/anim_center/lefttag/icon_guowang").gameObject);
            group.Add(Find("center/anim_center/lefttag/icon_pifu").gameObject);
            // Choosing a section puts both top bars back on their first tab, then opens that
            // section's base page: index 1 gives 1 * 10 = 10, the QR tab.
            uiLefttag = UITag.CreatTag(group, new Color32(0xff, 0xff, 0xff, 0xff), new Color32(0xff, 0xff, 0xff, 0xff), new Color32(0x00, 0x00, 0x00, 0xff), new Color32(0x00, 0x00, 0x00, 0xff), null, null, 0, delegate(int selectIndex)
            {
                uiToptagFriend.SetSelectIndex(0);
                uiToptagSearch.SetSelectIndex(0);
                Updatecenter(selectIndex * LeftTapWeight);
            });
            group = new List<GameObject>();
            group.Add(Find("center/anim_center/shejiao/toptag/anniu_guanzhu").gameObject);
            group.Add(Find("center/anim_center/shejiao/toptag/anniu_fensi").gameObject);
            uiToptagFriend = UITag.CreatTag(group, new Color32(0xd2, 0xd2, 0xd2, 0xff), new Color32(0x54, 0x14, 0x1c, 0xff), new Color32(0xff, 0xff, 0xff, 60), new Color32(254, 207, 28, 255), null,  null, 0, delegate(int selectIndex)
            {
                // Keeps the section of _lastType and adds the tab index, so on Follows (0) tab 1
                // gives 0 + 1 = Fans. When _lastType is Type_Def, -1 / 10 truncates to 0, so the
                // result falls in section 0.
                Updatecenter((_lastType / LeftTapWeight) * LeftTapWeight + selectIndex);
            });
            group = new List<GameObject>();
            group.Add(Find("center/anim_center/chazhao/toptag/anniu_saoyisao").gameObject);
            group.Add(Find("center/anim_center/chazhao/toptag/anniu_tuijian").gameObject);
            group.Add(Find("center/anim_center/chazhao/toptag/anniu_pengyouquan").gameObject);
            uiToptagSearch = UITag.CreatTag(group, new Color32(0xd2, 0xd2, 0xd2, 0xff), new Color32(0x54, 0x14, 0x1c, 0xff), new Color32(0xff, 0xff, 0xff, 60), new Color32(254, 207, 28, 255), null,  null, 0, delegate(int selectIndex)
            {
                // Uses the same formula as the friends bar: from the QR page (10), tab 1 gives 11
                // = Search_Push and tab 2 gives 12.
                int type = (_lastType / LeftTapWeight) * LeftTapWeight + selectIndex;
                // The push tab does not open its page directly. It first asks the server for
                // players, and the response opens the page with the returned list.
                if (type == Search_Push)
                {
                    ButtonPushplayersClick(null);
                    return;
                }
                Updatecenter((_lastType / LeftTapWeight) * LeftTapWeight + selectIndex);
            });

            //扫一扫
            QRUtil.GenQR(user.player_guid + "", Search_QRCodeGO.transform.Find("xinxiban/erweima/2weima").gameObject);
            // Binds the name-search button. Of the three buttons below it, two show the not-open
            // notice and anniu_lv opens the invite share menu.
            UIEventListener.Get(Search_QRCodeGO.transform.Find("cha/cha_anniu").gameObject, true).onClick = ButtonSearchplayernameClick;
            UIEventListener.Get(Search_QRCodeGO.transform.Find("anniu/anniu_sao").gameObject, true).onClick = ButtonQRClick;
            UIEventListener.Get(Search_QRCodeGO.transform.Find("anniu/anniu_lan").gameObject, true).onClick = ButtonNotopenClick;
            UIEventListener.Get(Search_QRCodeGO.transform.Find("anniu/anniu_lv").gameObject, true).onClick = ButtonInviteFriendClick;

            //推荐
            UIEventListener.Get(Search_PushGO.transform.Find("anniu_push").gameObject, true).onClick = ButtonPushplayersClick;
            Transform gridPushfriend=Search_PushGO.transform.Find("xinxiban/grid");
            //朋友圈
            UIEventListener.Get(Search_CriclesGO.transform.Find("anniu_weixin").gameObject, true).onClick = ButtonNotopenClick;
            UIEventListener.Get(Search_CriclesGO.transform.Find("anniu_qq").gameObject, true).onClick = ButtonNotopenClick;
            UIEventListener.Get(Search_CriclesGO.transform.Find("anniu_lingqu").gameObject, true).onClick = ButtonNotopenClick;
        }
        /// <summary>
        /// Hiding the panel puts it back in its default state, so the next show starts on Follows.
        /// </summary>
        public override void DoMVHide()
        {
            ResetSelectType();
        }
        /// <summary>
        /// Sets all three tag bars to their first tab and switches to Follows. If Follows is
        /// already current, Updatecenter does nothing.
        /// </summary>
        public void ResetSelectType()
        {
            uiLefttag.SetSelectIndex(0);
            uiToptagFriend.SetSelectIndex(0);
            uiToptagSearch.SetSelectIndex(0);
            this.Updatecenter(Follows);
        }
        #region .按钮点击
        /// <summary>
        /// With b true the QR page shows the player's own code; with false it shows the search
        /// result card. Updatecenter calls it with true on each page switch, so a search card is
        /// gone after leaving the page and coming back.
        /// </summary>
        private void ResetSaoyisao(bool b=true)
        {
            Search_QRCodeGO.transform.Find("xinxiban/search").gameObject.SetActive(!b);
            Search_QRCodeGO.transform.Find("xinxiban/erweima").gameObject.SetActive(b);
        }
        private void ButtonQRClick(GameObject go)
        {
            Manager.ShowNewmessage(LanguageUtil.GetText("功能未开放_提示语"));
        }
        private void ButtonNotopenClick(GameObject go)
        {
            Manager.ShowNewmessage(LanguageUtil.GetText("功能未开放_提示语"));
        }
        /// <summary>
        /// 邀请介绍处理
        /// </summary>
        /// <param name="go"></param>
        private void ButtonInviteFriendClick(GameObject go)
        {
            // Opens the share menu with the server id, player name and guid, plus localized body
            // and title texts.
            IUShareSDK.GetInstace.ShowShareMenuOnWebpage(Const.ServerId, user.name, user.player_guid,
                LanguageUtil.GetText("分享链接正文") , LanguageUtil.GetText("分享链接标题"), 0, 0);
        }
        /// <summary>
        /// 筛选玩家名字
        /// </summary>
        /// <param name="go"></param>
        private void ButtonSearchplayernameClick(GameObject go)
        {
            // Reads the query text from the label at cha_di/txt under the button's parent, so the
            // button and its input field must share that parent.
            String playername = go.transform.parent.Find("cha_di/txt").GetComponent<UILabel>().text;
            // Sends the name query. The callback runs when the server answers, and only then do
            // searchnameFriend and searchDes change.
            GTCPMessage.CreatMsg(new CSSearchUserName { player_guid = user.player_guid, name = playername },
                new SCSearchUserName(), true,
                //Friend search
                delegate(GTCPMessage scMsg)
                {

                    SCSearchUserName searchUser =  (SCSearchUserName)scMsg.GetSCProtoB();
                    // A result counts as found only when it exists and has a positive uid.
                    // Otherwise the earlier result is kept and a not-found notice is shown.
                    if (searchUser.search!=null&&searchUser.search.uid>0)
                    {
                        this.searchnameFriend = searchUser.search;
                        this.searchDes = searchUser.des;
                        ShowSearchname(searchUser.like);
                    }
                    else
                    {
                        Manager.ShowNewmessage(LanguageUtil.GetText("找不到该玩家"));
                    }
                }
                ).SendMessage();
        }
        /// <summary>
        /// 推荐玩家按钮
        /// </summary>
        /// <param name="go"></param>
        private void ButtonPushplayersClick(GameObject go)
        {
            if (listPush != null && listPush.Count > 0)
            {
                listPush.Clear();
            }
            // Asks the server for pushed players. A missing or empty list shows a failure notice
            // and leaves the page unchanged.
            GTCPMessage.CreatMsg(new CSPushUser { player_guid = user.player_guid }, 
                new SCPushUser(), true,
                delegate(GTCPMessage scMsg)
                {
                    SCPushUser scPushUser =  (SCPushUser)scMsg.GetSCProtoB();
                    if (scPushUser.pushFriends!=null && scPushUser.pushFriends.Count>0)
                    {
                        // The push page may already be current, so _lastType is reset to make
                        // Updatecenter redraw it with the new list.
                        this._lastType = Type_Def;
                        this.Updatecenter(Search_Push, scPushUser.pushFriends);
                    }
                    else
                    {
                        Manager.ShowNewmessage(LanguageUtil.GetText("推荐好友获取失败"));
                    }

                }).SendMessage();
        }

        /// <summary>
        /// Switches the QR page to its search card and fills the card from searchnameFriend and
        /// searchDes. Each callback in UpdateSearchfollwBT calls this again after changing counts.
        /// </summary>
        private void ShowSearchname(bool hasLike)
        {
            ResetSaoyisao(false);
            Transform tempt = Search_QRCodeGO.transform.Find("xinxiban/search/item");

            tempt.Find("touxiang").GetComponent<UISprite>().spriteName = searchnameFriend.header;
            tempt.Find("xingbie").GetComponent<UISprite>().spriteName = UISelfInfoEdit.GetSexIcon(searchnameFriend.sex);
            tempt.Find("name").GetComponent<UILabel>().text = searchnameFriend.name;
            tempt.Find("jianjie").GetComponent<UILabel>().text = searchDes;
            // Looks up the ladder entry by the friend's ladderId and passes it, with the star
            // count, to draw the rank label.
            ILadder ladder = ProtoItemManager.getIItem<ILadder>(searchnameFriend.ladderId);
            LadderInfoLogic.InitLadderLabel(tempt.Find("duanwei").gameObject,ladder,2, searchnameFriend.ladderStar);
            tempt.Find("fensi/shu").GetComponent<UILabel>().text = searchnameFriend.fansNum.GetNumSWithK();
            tempt.Find("guanzhu/shu").GetComponent<UILabel>().text = searchnameFriend.followsNum.GetNumSWithK();
            tempt.Find("anniu_zan/txt").GetComponent<UILabel>().text = searchnameFriend.likesNum.GetNumSWithK();
            tempt.Find("dingwei").GetComponent<IUCountryIcon>().CountryId = searchnameFriend.country;
            UpdateSearchfollwBT(tempt,hasLike);
        }
        /// <summary>
        /// Sets the like icon from hasLike and shows at most one of the follow and unfollow
        /// buttons. It then binds each card button to a server message whose success callback
        /// changes the cached counts and redraws the card.
        /// </summary>
        private void UpdateSearchfollwBT(Transform sousuoTran, bool hasLike)
        {
            GameObject cancelfollowAN = sousuoTran.Find("anniu_quxiaoguanzhu").gameObject;
            GameObject followAN = sousuoTran.Find("anniu_guanzhu").gameObject;
            GameObject zanAN = sousuoTran.Find("anniu_zan").gameObject;
            if (hasLike)
            {
                zanAN.GetComponent<UISprite>().spriteName = "tb_zan";
            }
            else
            {
                zanAN.GetComponent<UISprite>().spriteName = "tb_zan_ban";
            }
            // Both follow buttons start hidden, so the early return below leaves neither visible
            // when there is no result or the card is the player's own.
            cancelfollowAN.SetActive(false);
            followAN.SetActive(false);
            if (searchnameFriend == null || this.searchnameFriend.uid == user.player_guid)
            {
                return;
            }
            // HasFollow reads the player's friend list, so which button appears depends on that
            // list and not on the counts held in searchnameFriend.
            if (!HasFollow(user, searchnameFriend.uid))
            {
                followAN.SetActive(true);
            }
            else
            {
                cancelfollowAN.SetActive(true);
            }

            // A follow success adds one to the shown fan count and an unfollow success removes
            // one. Both then redraw with the same hasLike value.
            ButtonMsgSub.InitBMSButton(followAN, searchnameFriend.uid, ButtonMsgSub.MsgFollow
                , delegate(IExtensible scPB)
                {
                    searchnameFriend.fansNum++;
                    ShowSearchname(hasLike);
                });
            ButtonMsgSub.InitBMSButton(cancelfollowAN, searchnameFriend.uid, ButtonMsgSub.MsgCancelFollow
                , delegate(IExtensible scPB)
                {
                    searchnameFriend.fansNum--;
                    ShowSearchname(hasLike);
                });
            // A like success adds one like and redraws with hasLike true, which switches the icon
            // to tb_zan.
            ButtonMsgSub.InitBMSButton(zanAN, searchnameFriend.uid, ButtonMsgSub.MsgLike
                , delegate(IExtensible scPB)
                {
                    SCLike scnew = (SCLike)scPB;
                    searchnameFriend.likesNum++;
                    ShowSearchname(true);
                });
            // Tapping the card body fetches the full user and opens the player info view. When
            // that view finishes hiding, its like, fan and follow counts are copied back and the
            // card is redrawn, so changes made in the view show on the card.
            ButtonMsgSub.InitBMSButton(sousuoTran.gameObject, searchnameFriend.uid, ButtonMsgSub.MsgSearchUID, 
                delegate(IExtensible scPB)
                {
                    SCSearchUser scnew = (SCSearchUser)scPB;
                    UIPlayerInfo uictrl = UIPlayerInfo.Create(scnew.seatchuser, hasLike);
                    uictrl.Show();
                    uictrl.onAnimHideFinish = () =>
                    {
                        searchnameFriend.likesNum =  uictrl.user.likesNum;
                        searchnameFriend.fansNum = uictrl.user.fansNum;
                        searchnameFriend.followsNum =  uictrl.user.followsNum;
                        ShowSearchname(hasLike);
                    };
                }); 
        }

        #endregion
        /// <summary>
        /// Central page switch. It returns at once for the current code; otherwise it hides every
        /// page and both section roots, shows the root and page for the code, fills that page and
        /// records the code. An unknown code leaves everything hidden but is still recorded. Only
        /// Search_Push uses friends; the list pages read the friend list themselves.
        /// </summary>
        private void Updatecenter(int type, List<Friend> friends = null)
        {
            if (_lastType == type)
            {
                return;
            }
            // Resetting the QR page here means a later visit to it shows the QR code, not an old
            // search card.
            ResetSaoyisao(true);
            FollowsGO.transform.parent.gameObject.SetActive(false);
            FollowsGO.SetActive(false);
            FansGO.SetActive(false);
           
            Search_QRCodeGO.transform.parent.gameObject.SetActive(false);
            Search_QRCodeGO.SetActive(false);
            Search_PushGO.SetActive(false);
            Search_CriclesGO.SetActive(false);
            switch (type)
            {
                case Follows:
                    FollowsGO.transform.parent.gameObject.SetActive(true);
                    FollowsGO.SetActive(true);
                    // Follows lists entries whose state is Follow or FollowFans. Fans below uses
                    // Fans or FollowFans, so a mutual friend appears on both pages.
                    SetScrollPannel(type, FollowsGO.transform, GetFriends(Friend.FriendStat.Follow,Friend.FriendStat.FollowFans));
                    break;
                case Fans:
                    FansGO.transform.parent.gameObject.SetActive(true);
                    FansGO.SetActive(true);
                    SetScrollPannel(type, FansGO.transform, GetFriends(Friend.FriendStat.Fans, Friend.FriendStat.FollowFans));
                    break;
                case Search_QRCode:
                    Search_QRCodeGO.transform.parent.gameObject.SetActive(true);
                    Search_QRCodeGO.SetActive(true);
                    break;
                case Search_Push:
                    Search_PushGO.transform.parent.gameObject.SetActive(true);
                    Search_PushGO.SetActive(true);
                    // When friends is null, as in the redraw after a push item's info view closes,
                    // SetScrollPannel returns and the grid keeps the items it last showed.
                    SetScrollPannel(type, Search_PushGO.transform, friends);
                    break;
                case Search_Cricles:
                    Search_CriclesGO.transform.parent.gameObject.SetActive(true);
                    Search_CriclesGO.SetActive(true);
                    break;
                default:
                    break;
            }
            // The code is recorded even when it matched no case, so asking for it again is
            // skipped.
            _lastType = type;
        }
        /// <summary>
        /// Fills a page with friends. The push page writes straight into the existing children of
        /// its grid. The follows and fans pages hand the list to a ListManager, which draws rows
        /// through SetItemData.
        /// </summary>
        private void SetScrollPannel(int type, Transform transP, List<Friend> list)
        {
            // A null list leaves the page's content as it was.
            if (list == null) { return; }
            UIGrid setPannel=null;

            if (type == Search_Push)
            {
                setPannel = transP.Find("xinxiban/grid").GetComponent<UIGrid>();
                for (int i = 0; i < list.Count; i++)
                {
                    Friend friend = list[i];
                    // Item i goes to the grid's i-th child, so the grid needs at least list.Count
                    // children.
                    Transform trans = setPannel.transform.GetChild(i);
                    trans.gameObject.SetActive(true);
                    trans.Find("name").GetComponent<UILabel>().text = friend.name;
                    trans.Find("touxiang").GetComponent<UISprite>().spriteName = friend.header;
                    trans.Find("guanzhu/shu").GetComponent<UILabel>().text = friend.followsNum + "";
                    trans.Find("fensi/shu").GetComponent<UILabel>().text = friend.fansNum + "";
                    trans.Find("dingwei").GetComponent<IUCountryIcon>().CountryId = friend.country;
                    trans.Find("touxiang/xingbie").GetComponent<UISprite>().spriteName = UISelfInfoEdit.GetSexIcon(friend.sex);
                    ILadder ladder = ProtoItemManager.getIItem<ILadder>(friend.ladderId);
                    LadderInfoLogic.InitLadderLabel(trans.Find("duanwei").gameObject, ladder, 3);
                   
                    UpdatePushfriendFollowBT(trans, friend);
                    trans.gameObject.SetActive(true);
                    // Tapping an item opens that player's info view with the like state from the
                    // response. trans and type are declared inside the loop, so each callback
                    // refers to its own item.
                    ButtonMsgSub.InitBMSButton(trans.gameObject, friend.uid, ButtonMsgSub.MsgSearchUID,
                        delegate(IExtensible scPB)
                        {
                            SCSearchUser scnew =(SCSearchUser) scPB;
                            User user = scnew.seatchuser;
                            UIPlayerInfo uictrl = UIPlayerInfo.Create(user, scnew.like);
                            uictrl.Show();
                            // When the info view starts hiding, this item's follow and fan counts
                            // are refreshed from the fetched user. The page is then pushed through
                            // Updatecenter again, and with friends null that redraw only resets
                            // visibility and keeps the grid's items.
                            uictrl.onAnimHideStart = () =>
                            {
                                trans.Find("guanzhu/shu").GetComponent<UILabel>().text = user.followsNum + "";
                                trans.Find("fensi/shu").GetComponent<UILabel>().text = user.fansNum + "";
                                this._lastType =Type_Def;
                                Updatecenter(type, null);
                            };
                        });
                }
                // Lays the grid out again after its children were activated.
                setPannel.Reposition();
            }
            else
            {
                //ChangeData
                tempList = list;
                // The listmanager object holds the item template that ListManager clones into
                // scrollview/grid, and the template's widget size gives the row size. tempList is
                // set first because the SetItemData callback passed to InitComps reads it.
                GameObject itemHandleGo = transP.Find("listmanager").gameObject;//控件列表管理器,克隆item
                Transform tranGrid = transP.Find("scrollview/grid");//列表item容器
                ListManager listManager = ListManager.Creatlistmanager(itemHandleGo, tranGrid);//列表管理类
                GameObject itemFather = itemHandleGo.transform.Find("item").gameObject;//克隆源参考
                int itemHight = itemFather.GetComponent<UIWidget>().height;
                int itemWeight = itemFather.GetComponent<UIWidget>().width;

                // Each row holds ROW_NUM friends, and at least five rows are made. For example, 7
                // friends give ceil(7 / 2) = 4, raised to 5, and 13 friends give 7 rows.
                int rows = (int)System.Math.Ceiling(((double)list.Count) / ROW_NUM) > 5 ? (int)System.Math.Ceiling(((double)list.Count) / ROW_NUM) : 5;
                listManager.InitComps(transP.Find("scrollview").GetComponent<UIPanel>(), tranGrid.GetComponent<UIGrid>(), itemFather, itemHight, itemWeight, rows, SetItemData);
            }
        }
        /// <summary>
        /// List last given to SetScrollPannel for a follows or fans page. SetItemData reads
        /// whichever list was set last.
        /// </summary>
        private List<Friend> tempList;
        private const int ROW_NUM = 2;
        /// <summary>
        /// Fills row index of a list page. Slot i shows friend index * ROW_NUM + i, or is hidden
        /// when that index is past the end. With 3 friends, row 1 shows friend 2 in slot 0 and
        /// hides slot 1, and the padding rows 2 to 4 are fully hidden.
        /// </summary>
        private void SetItemData(GameObject go,int index)
        {
            Transform damanTrans = go.transform;
            for (int i = 0; i < ROW_NUM; i++)
            {
                int itemIndex = index * ROW_NUM + i;
                bool isactive = tempList.Count > itemIndex;
                damanTrans.Find("name" + i).gameObject.SetActive(isactive);
                damanTrans.Find("dingwei" + i).gameObject.SetActive(isactive);
                damanTrans.Find("touxiang" + i).gameObject.SetActive(isactive);
                damanTrans.Find("duanwei" + i).gameObject.SetActive(isactive);
                damanTrans.Find("bg" + i).gameObject.SetActive(isactive);
                if (isactive)
                {
                    Friend friend = tempList[itemIndex];
                    damanTrans.Find("name" + i).GetComponent<UILabel>().text = friend.name;
                    damanTrans.Find("touxiang" + i).GetComponent<UISprite>().spriteName = friend.header;
                    damanTrans.Find("dingwei" + i).GetComponent<IUCountryIcon>().CountryId = friend.country;
                    GameObject ladderLabel = damanTrans.Find("duanwei" + i).gameObject;
                    GameObject stars = null;
                    ILadder ladder = ProtoItemManager.getIItem<ILadder>(friend.ladderId);
                    stars = LadderInfoLogic.InitLadderLabel(ladderLabel, ladder,2, friend.ladderStar);
                    // Tapping a slot's dragscrollview object fetches the user and opens the info
                    // view. Unlike the push page, nothing on the list is refreshed when the view
                    // closes.
                    ButtonMsgSub.InitBMSButton(damanTrans.Find("dragscrollview"+i).gameObject, friend.uid, ButtonMsgSub.MsgSearchUID,
                    delegate(IExtensible scPB)
                    {
                        SCSearchUser scnew =(SCSearchUser) scPB;
                        msgmodel.User user = scnew.seatchuser;
                        UIPlayerInfo uictrl = UIPlayerInfo.Create(user, scnew.like);
                        uictrl.Show();
                    }
                    );
                }
            }
        }
        /// <summary>
        /// 更新添加删除按件
        /// </summary>
        /// <param name="trans"></param>
        /// <param name="friend"></param>
        private void UpdatePushfriendFollowBT(Transform trans, Friend friend)
        {
           // Shows the follow button when HasFollow is false and the followed button otherwise.
           // Both are bound so that a server success runs this method again, which reads the
           // friend list again to pick the visible button.
           GameObject followAN= trans.Find("anniu/anniu_guanzhu").gameObject;
           GameObject cancelfollowAN = trans.Find("anniu/anniu_yiguanzhu").gameObject;
           followAN.gameObject.SetActive(false);
           cancelfollowAN.gameObject.SetActive(false);
           if (!HasFollow(user, friend.uid))
           {
               followAN.gameObject.SetActive(true);
           }
           else
           {
               cancelfollowAN.gameObject.SetActive(true);
           }
           ButtonMsgSub.InitBMSButton(followAN, friend.uid, ButtonMsgSub.MsgFollow
                , delegate(IExtensible scPB)
                {
                    UpdatePushfriendFollowBT(trans, friend);
                });
           ButtonMsgSub.InitBMSButton(cancelfollowAN, friend.uid, ButtonMsgSub.MsgCancelFollow
                , delegate(IExtensible scPB)
                {
                    UpdatePushfriendFollowBT(trans, friend);
                }); 
        }
        /// <summary>
        /// 按钮发送关注信息
        /// </summary>
        /// <param name="go"></param>
        private void ButtonDoBMSSendClick(GameObject go)
        {
            // Sends the message set up on the clicked object's ButtonMsgSub component.
            ButtonMsgSub bm = go.GetComponent<ButtonMsgSub>();
            bm.DoSendMsg(go);
        }

        /// <summary>
        /// 设置BM按钮
        /// </summary>
        /// <param name="gameObject"></param>
        private void SetBMSButn(params GameObject[] gameObject)
        {
            // Adds a ButtonMsgSub to each given object and sends its clicks to
            // ButtonDoBMSSendClick.
            for (int i = 0; i < gameObject.Length; i++)
            {
                gameObject[i].AddComponent<ButtonMsgSub>();
                UIEventListener.Get(gameObject[i], true).onClick = ButtonDoBMSSendClick;
            }
        }
        #endregion
        #region .假数据
        /// <summary>
        /// Builds 30 random Friend entries, each with a random sex, header, uid, PvP points, a
        /// ladder picked from the ILadders group and a state from a random draw.
        /// </summary>
        private List<Friend> InitFriends()
        {
            List<ILadder> ladderList = ProtoItemManager.getGroup<List<ILadder>>("ILadders");
            List<Friend> list = new List<Friend>();
            for (int i = 0; i < 30; i++)
            {
                Friend friend = new Friend();
                friend.sex = NumberUtil.Random(0, 2);
                friend.name = "好友" + i;
                friend.header = "touxiang_" + NumberUtil.Random(0, 6);
                friend.uid =(ulong)NumberUtil.Random(1, 3000000);
                friend.maxPvpPoints = NumberUtil.Random(1000, 30000);
                friend.ladderId = ladderList[NumberUtil.Random(0,ladderList.Count)].shortId;
                // A draw of 0 gives Fans, 1 gives Follow, and any other value gives FollowFans.
                int rand = NumberUtil.Random(0, 3); if (rand >= 0 && rand < 1) { friend.stats = Friend.FriendStat.Fans; }
                else if (rand >= 1 && rand < 2) { friend.stats = Friend.FriendStat.Follow; }
                else { friend.stats = Friend.FriendStat.FollowFans; }
                list.Add(friend);
            }
            return list;
        }
        #endregion
        #region 数据处理
      
        /// <summary>
        /// Returns the profile's friends whose state is any of the given states, in the profile's
        /// order. With no states given, the result is empty.
        /// </summary>
        public static List<Friend> GetFriends(params Friend.FriendStat[] type)
        {
            List<Friend> friendsList = new List<Friend>();
            UserProfile user = UserManager.GetUserProfile();
            for (int i = 0; i < user.friends.Count; i++)
            {
                Friend friend = user.friends[i];
                for (int j = 0; j < type.Length; j++)
                {
                    if (friend.stats == type[j])
                    {
                        friendsList.Add(friend);
                        // The break stops after the first match, so a state passed twice does not
                        // add the same friend twice.
                        break;
                    }
                }
            }
            return friendsList;
        }
        /// <summary>
        /// 清空类型为关注或粉丝的容器，并刷新
        /// </summary>
        public void ClearFansFollwDataGo()
        {
            // Only the follows and fans pages are rebuilt. Resetting _lastType first makes
            // Updatecenter redraw the current page from the friend list instead of skipping it.
            if (_lastType == Fans || _lastType == Follows)
            {
                int typeTemp = _lastType;
                _lastType = Type_Def;
                Updatecenter(typeTemp);
            }
        }
        #endregion
        /// <summary>
        /// True only when the target is in the player's friend list with state Follow or
        /// FollowFans; a uid not in the list gives false.
        /// </summary>
        public static bool HasFollow(UserProfile user, ulong targetuid)
        {
            bool hasFollow = false;
            Friend friend = user.GetPFriendsItem(targetuid);
            if (friend != null)
            {
                if (friend.stats == Friend.FriendStat.Follow || friend.stats == Friend.FriendStat.FollowFans)
                {
                    hasFollow = true;
                }
            }
            return hasFollow;
        }
        /// <summary>
        /// Works like HasFollow in the other direction: true only for an entry with state Fans or
        /// FollowFans.
        /// </summary>
        public static bool IsFans(UserProfile user, ulong targetuid)
        {
            bool isFans = false;
            Friend friend = user.GetPFriendsItem(targetuid);
            if (friend != null)
            {
                if (friend.stats == Friend.FriendStat.Fans || friend.stats == Friend.FriendStat.FollowFans)
                {
                    isFans = true;
                }
            }
            return isFans;
        }
    }
}
