/*
 * Runs the team battle lobby screen. On show it fills the member slots, the invite list, the
 * battle lineup icons and the chat pane, and asks the server for recently fought players.
 * Non-leaders are put into a waiting state. The static uiteamBR lets outside code refresh the
 * member slots through OnUpdateTeamMems, and the listeners added in OnEnable refresh the slots or
 * the invite list when a player's or friend's state changes. Update polls the team chat channel
 * about once a second and fills a fixed pool of message rows built in InitButtons. Hiding the
 * screen while still forming a team sends a leave-team request.
 */
using System;
using System.Collections.Generic;
using pro = obneto.game.tcp.pro;
using obneto.game.tcp.pro;
using obneto.game.model;
using obneto.game.ls;
using msgmodel;
using UnityEngine;

namespace obneto.game
{
	public class UITeamBattleReady : MainView
	{
		public static ulong Enter_BattleLeaderguid;
		public static int Enter_BattleTeamId = 0;

		#region Awake
		Transform centerTF;
		/// <summary>
		/// Set by the first instance to finish MVFinishInit and never cleared in this class;
		/// OnUpdateTeamMems reaches the screen through it.
		/// </summary>
		static UITeamBattleReady uiteamBR;

		public override void MVFinishInit()
		{
			base.MVFinishInit();
			isShowUserinfo = false;
			isShowBackbutton = true;
			isShowBottombuttons = false;
			isShowRightTop = false;
			isGrid = false;

			if (uiteamBR == null)
			{
				uiteamBR = this;
			}
			_title = "团战组队";
			centerTF = Find("center/anim_center");
			// chatTF must be found before InitButtons runs, because InitButtons looks up the chat
			// input, buttons and scroll view under it.
			chatTF = centerTF.Find("liaotian");

			InitButtons();
		}
		#endregion
		#region Show

		public override void DoMVShow()
		{
			base.DoMVShow();
			Debug.Log("teamId:" + user.teamId);
			UIMain.GetUIMain().UpdateBottomShow(false);

			UpdateTeammember();
			// Opens the friend tab. This rebuilds every time the screen is shown, because DoMVHide
			// resets _indexType to -1 and the equality guard in UpdateMemberlist would otherwise
			// skip it.
			UpdateMemberlist(0);

			UpdateBatconfig();
			UpdateShareBut();

			UIInvitedJoin.HideAll();

			// Only non-leaders enter the waiting state here; the leader starts the battle through
			// the start button instead.
			if (!user.IsTeamLeader)
			{
				LSBattle.MemberWaitStart();
			}

			LatelyFightPlayerMsg();
		}

		void LatelyFightPlayerMsg()
		{
			// Sent with null where SendCSMessage passes a response object and its reply and
			// timeout delegates.
			GTCPMessage.CreatMsg(new CSLatelyFightPlayer() { player_guid = user.player_guid }, null, false, null, null).SendMessage();
		}

		void ButtonTeambattleStartClick(GameObject go)
		{
			// The start button is only made visible for a leader in formTeam state (see
			// UpdateTeammember), and this check repeats that rule.
			if (user.IsTeamLeader)
			{
				LSBattle.LeaderRequestStart();
			}
		}

		void OnEnable()
		{
			// Paired with the removals in OnDisable, so the handlers only run while the view is
			// enabled.
			DSCUserBaseMessage.AddUserbaseListener(OnUserplayerstateChage);
			DSCFriendOnlineMessage.AddListener(OnFriendstateChage);
		}
		void OnDisable()
		{
			DSCUserBaseMessage.RemoveUserbaseListener(OnUserplayerstateChage);
			DSCFriendOnlineMessage.RemoveListener(OnFriendstateChage);
		}

		#endregion

		#region Hide

		public override void DoMVHide()
		{
			base.DoMVHide();
			// Resets the tab to friends and sets _indexType to -1, so the next show's
			// UpdateMemberlist(0) is not skipped as "already selected".
			uiTagMemberlist.SetSelectIndex(0);
			_indexType = -1;

			// A leave request is only sent in formTeam state; when matching, leaving the screen
			// sends nothing and teamId is kept.
			if (user.playerState == msgmodel.OnlineStat.formTeam)
			{
				new GTCPMessage(new CSMemLeaveTeam() { leaveGuid = user.player_guid }).SendMessage();
				user.teamId = -1;
			}

		}

		#endregion

		#region 玩家状态变化
		/// <summary>
		/// 玩家状态变化
		/// </summary>
		/// <param name="pbuser"></param>
		public void OnUserplayerstateChage(msgmodel.User pbuser)
		{
			// Ignores messages that carry no player state, and refreshes only for formTeam or
			// matching.
			if (pbuser.playerStateSpecified)
			{
				if (pbuser.playerState == msgmodel.OnlineStat.formTeam || pbuser.playerState == msgmodel.OnlineStat.matching)
				{
					UpdateTeammember();
				}
			}
		}
		/// <summary>
		/// 玩家状态变化
		/// </summary>
		/// <param name="pbfriend"></param>
		public void OnFriendstateChage(msgmodel.DSCFriendOnline pbfriend)
		{
			if (pbfriend.onlineSpecified)
			{
				if (user.playerState == msgmodel.OnlineStat.formTeam || user.playerState == msgmodel.OnlineStat.matching)
				{
					// Keeps the current tab and forces _indexType to -1, so UpdateMemberlist
					// rebuilds the same tab instead of returning early.
					int olindex = _indexType;
					_indexType = -1;
					UpdateMemberlist(olindex);
				}
			}
		}


		#endregion

		#region Button
		UITag uiTagMemberlist;
		void InitButtons()
		{
			ScrollviewFriend = centerTF.Find("haoyou_ban/scrollview_hufen").gameObject;
			ScrollviewLately = centerTF.Find("haoyou_ban/scrollview_zuijin").gameObject;
			ScrollviewNear = centerTF.Find("haoyou_ban/scrollview_fujin").gameObject;
			List<GameObject> memtags = new List<GameObject>();
			memtags = new List<GameObject>();
			// Only two tabs are registered, so UITag indices 0 and 1 match Type_Friend and
			// Type_Lately. The third tab gets only the "not open" click handler.
			memtags.Add(centerTF.Find("haoyou_ban/toptag/anniu_hufen").gameObject);
			memtags.Add(centerTF.Find("haoyou_ban/toptag/anniu_zuijin").gameObject);
			uiTagMemberlist = UITag.CreatTag(memtags, new Color32(210, 210, 210, 255), new Color32(84, 20, 28, 255), new Color32(255, 255, 255, 60), new Color32(254, 207, 28, 255), null, null, 0,
				 (int selectIndex) =>
				 {
					 UpdateMemberlist(selectIndex);
				 }
			);

			UIEventListener.Get(centerTF.Find("haoyou_ban/toptag/anniu_fujin/butn").gameObject).onClick = ButtonNotopenClick;

			UIEventListener.Get(centerTF.Find("an_kaishi").gameObject).onClick = ButtonTeambattleStartClick;


			UIEventListener.Get(centerTF.Find("wanjia/wanjia1/icon_ti").gameObject).onClick = ButtonKickMemberClick;
			UIEventListener.Get(centerTF.Find("wanjia/wanjia2/icon_ti").gameObject).onClick = ButtonKickMemberClick;

			// The kick buttons on slots 1 and 2 carry their slot number as a cached string, which
			// ButtonKickMemberClick parses back into an index into user.teamPlayers. Slot 0 gets
			// no kick handler.
			UIDataCachedStr.Get(centerTF.Find("wanjia/wanjia1/icon_ti").gameObject).cacheS = "1";
			UIDataCachedStr.Get(centerTF.Find("wanjia/wanjia2/icon_ti").gameObject).cacheS = "2";
			UIEventListener.Get(centerTF.Find("zhengrong_butn").gameObject).onClick = ButtonChangeSolders;
			chatTF.Find("shurukuang/sendcontent").GetComponent<UIInput>().defaultText = LanguageUtil.GetText("请输入聊天内容");
			UIEventListener.Get(chatTF.Find("an_fabu").gameObject).onClick = ButtonSendchatClick;
			UIEventListener.Get(chatTF.Find("an_kuaijie").gameObject).onClick = ButtonQuickClick;
			activeScrollview = chatTF.Find("scrollview/scrollview").GetComponent<UIScrollView>();
			UpdateShareBut();


			// Creates ChatManager.teamMessageMax hidden rows once. UpdateChat reuses them and
			// never instantiates more, so messages beyond that count are not shown.
			teammsgs = new Transform[ChatManager.teamMessageMax];
			Transform gTF = chatTF.Find("scrollview/scrollview/grid");
			Transform templateTF = gTF.Find("item");
			for (int i = 0; i < teammsgs.Length; i++)
			{
				Transform teamInsTF = Pools.InstantiateUI(templateTF, gTF);
				teamInsTF.gameObject.SetActive(false);
				teammsgs[i] = teamInsTF;
			}
		}

		void UpdateShareBut()
		{
			// The object is looked up once; the click handler is assigned again on every call.
			if (shareTeamgo == null)
			{
				shareTeamgo = centerTF.Find("an_weixin").gameObject;
			}
			UIEventListener.Get(shareTeamgo).onClick = ButtonShareClick;
		}

		void ButtonNotopenClick(GameObject go)
		{
			Manager.ShowNewmessage(LanguageUtil.GetText("功能未开放_提示语"));
		}
		void ButtonChangeSolders(GameObject go)
		{
			UIUnitsSelect.Create(FightMode.TeamMode, UpdateBatconfig).Show();
		}

		void UpdateBatconfig()
		{
			// Unity's bool conversion is false once this view has been destroyed, so the lineup
			// callback from UIUnitsSelect then does nothing.
			if (this)
			{


				UISprite dz = centerTF.Find("guowang/guowang_icon").GetComponent<UISprite>();
				UISprite bing1 = centerTF.Find("bing_grid/bing_icon1").GetComponent<UISprite>();
				UISprite bing2 = centerTF.Find("bing_grid/bing_icon2").GetComponent<UISprite>();
				UISprite bing3 = centerTF.Find("bing_grid/bing_icon3").GetComponent<UISprite>();
				// Reads the currently selected lineup. The king and each of the three soldiers get
				// their small icon, and the frame is colored by that unit's chip item.
				BatConfig batconfig = user.config[user.CurBatConfigIndex];

				IKing dzdata = ProtoItemManager.getIItem<IKing>(batconfig.kingid);
				dz.spriteName = dzdata.smallIcon;
				Transform iconfram = centerTF.Find("guowang/item_di");
				IItem kdchip = ProtoItemManager.getIItem<IItem>(dzdata.chipItem);
				kdchip.SetColorCard(iconfram);

				IUnit bingdata1 = ProtoItemManager.getIItem<IUnit>(batconfig.soldier_1_id);
				bing1.spriteName = bingdata1.smallIcon;
				iconfram = bing1.transform.Find("item_di");
				kdchip = ProtoItemManager.getIItem<IItem>(bingdata1.chipItem);
				kdchip.SetColorCard(iconfram);

				IUnit bingdata2 = ProtoItemManager.getIItem<IUnit>(batconfig.soldier_2_id);
				bing2.spriteName = bingdata2.smallIcon;
				iconfram = bing2.transform.Find("item_di");
				kdchip = ProtoItemManager.getIItem<IItem>(bingdata2.chipItem);
				kdchip.SetColorCard(iconfram);

				IUnit bingdata3 = ProtoItemManager.getIItem<IUnit>(batconfig.soldier_3_id);
				bing3.spriteName = bingdata3.smallIcon;
				iconfram = bing3.transform.Find("item_di");
				kdchip = ProtoItemManager.getIItem<IItem>(bingdata3.chipItem);
				kdchip.SetColorCard(iconfram);
			}
		}
		#endregion

		#region Update datatype listview
		/// <summary>
		/// The tab currently built. -1 means none, which lets the next UpdateMemberlist call
		/// through its equality guard.
		/// </summary>
		int _indexType = -1;

		GameObject ScrollviewFriend;
		GameObject ScrollviewLately;
		GameObject ScrollviewNear;
		const int Type_Def = -1;
		const int Type_Friend = 0;
		const int Type_Lately = 1;
		const int Type_Near = 2;
		List<TeamlistInfo> tempList;
		void UpdateMemberlist(int selectIndex)
		{
			if (_indexType == selectIndex)
			{
				return;
			}
			ScrollviewFriend.SetActive(selectIndex == Type_Friend);
			ScrollviewLately.SetActive(selectIndex == Type_Lately);
			ScrollviewNear.SetActive(selectIndex == Type_Near);
			// Must be set before GetTeamlistDatas, which chooses its data source from _indexType,
			// not from selectIndex.
			_indexType = selectIndex;
			GameObject targetScrollview = ScrollviewFriend;
			if (selectIndex == Type_Lately)
			{
				targetScrollview = ScrollviewLately;
			}
			else if (selectIndex == Type_Near)
			{
				targetScrollview = ScrollviewNear;
			}
			var list = GetTeamlistDatas();
			// The near tab always yields an empty list here, because GetTeamlistDatas has no
			// source for it. An empty list returns before the list manager is touched, so rows
			// built earlier stay as they were.
			if (list == null || list.Count == 0)
			{
				return;
			}
			UpdateScrollview(targetScrollview, list);
		}

		void UpdateScrollview(GameObject scrollview, List<TeamlistInfo> list)
		{
			// Kept in a field because SetItemData, called back by the list manager, reads rows
			// from it by index.
			tempList = list;
			GameObject listmanagerGO = scrollview.transform.Find("listmanager").gameObject;
			listmanagerGO.SetActive(true);
			Transform gridTF = scrollview.transform.Find("scrollview/grid");
			bool isInit;
			ListManager _listmanager = ListManager.Getlistmanager(listmanagerGO, gridTF, out isInit);
			GameObject _listitem = listmanagerGO.transform.Find("item").gameObject;
			_listitem.SetActive(false);
			int itemheight = _listitem.GetComponent<UIWidget>().height;
			int itemwidth = _listitem.GetComponent<UIWidget>().width;
			// At least four rows are laid out. For example, a list of 2 gives 4 rows, and
			// SetItemData hides rows 2 and 3.
			int itemcout = list.Count > 4 ? list.Count : 4;
			// The first call on a list manager sets it up with the row template and the
			// SetItemData callback. Later calls only change the row count.
			if (isInit)
			{
				_listmanager.InitComps(scrollview.transform.Find("scrollview").GetComponent<UIPanel>(), gridTF.GetComponent<UIGrid>(), _listitem, itemheight, itemwidth, itemcout,
					SetItemData);
			}
			else
			{
				_listmanager.UpdateItemCount(itemcout);
			}
		}

		void SetItemData(GameObject go, int index)
		{
			Transform itemtf = go.transform;
			// Padding rows beyond the data, added by the minimum of four, are hidden.
			if (index >= tempList.Count)
			{
				go.SetActive(false);
				return;
			}
			go.SetActive(true);
			TeamlistInfo itemdata = tempList[index];

			itemtf.Find("name").GetComponent<UILabel>().text = itemdata.GetName();
			itemtf.Find("touxiang").GetComponent<UISprite>().spriteName = itemdata.GetHeader();

			itemtf.Find("touxiang/xingbie").GetComponent<UISprite>().spriteName = UISelfInfoEdit.GetSexIcon(itemdata.GetSex());

			GameObject duanweiTF = itemtf.Find("duanwei").gameObject;

			itemtf.Find("zhuangtai/zaixian").gameObject.SetActive(itemdata.GetOnlinestat() == OnlineStat.online);
			itemtf.Find("zhuangtai/zhandouzhong").gameObject.SetActive(itemdata.GetOnlinestat() == OnlineStat.fighting);
			// Offline and leave share the same indicator. The invite button below is shown only
			// for online players.
			itemtf.Find("zhuangtai/lixian").gameObject.SetActive(itemdata.GetOnlinestat() == OnlineStat.offline || itemdata.GetOnlinestat() == OnlineStat.leave);
			itemtf.Find("zhuangtai/zuduizhong").gameObject.SetActive(itemdata.GetOnlinestat() == OnlineStat.formTeam);
			itemtf.Find("zhuangtai/pipeizhong").gameObject.SetActive(itemdata.GetOnlinestat() == OnlineStat.matching);

			itemtf.Find("an_yaoqing").gameObject.SetActive(itemdata.GetOnlinestat() == OnlineStat.online);

			GameObject ladderTF = null;

			ladderTF = LadderInfoLogic.InitLadderLabel(duanweiTF, ProtoItemManager.getIItem<ILadder>(itemdata.GetLadderId()), 9);

			ButtonMsgSub.InitBMSButton(itemtf.Find("an_yaoqing").gameObject, itemdata.GetPlayerguid(), 5);
		}


		List<TeamlistInfo> GetTeamlistDatas()
		{
			List<TeamlistInfo> _alllist = new List<TeamlistInfo>();
			if (_indexType == Type_Friend)
			{
				List<Friend> friends = UIFriend.GetFriends(Friend.FriendStat.FollowFans);
				for (int i = 0; i < friends.Count; i++)
				{
					_alllist.Add(friends[i]);
				}
			}
			else if (_indexType == Type_Lately)
			{
				for (int i = 0; i < user.latelyFightPlayer.Count; i++)
				{
					_alllist.Add(user.latelyFightPlayer[i]);
				}
			}
			// Sorts ascending by GetOnlineMapping, so online players come first, then formTeam,
			// matching, fighting, leave and offline. States not listed in the switch map to 0 and
			// sort with online players.
			_alllist.Sort((TeamlistInfo x, TeamlistInfo y) =>
			{
				int xo = GetOnlineMapping(x.GetOnlinestat());
				int yo = GetOnlineMapping(y.GetOnlinestat());
				// Subtraction cannot overflow because every mapped value is between 0 and 5.
				return xo - yo;
			});

			return _alllist;
		}

		int GetOnlineMapping(OnlineStat stat)
		{
			int re = 0;
			switch (stat)
			{
				case OnlineStat.offline:
					re = 5;
					break;
				case OnlineStat.leave:
					re = 4;
					break;
				case OnlineStat.online:
					re = 0;
					break;
				case OnlineStat.fighting:
					re = 3;
					break;
				case OnlineStat.formTeam:
					re = 1;
					break;
				case OnlineStat.matching:
					re = 2;
					break;
				default:
					break;
			}
			return re;
		}

		void ButtonKickMemberClick(GameObject go)
		{
			// Kicking is refused while matching, before the slot index is even read.
			if (user.playerState == OnlineStat.matching)
			{
				Manager.ShowNewmessage(LanguageUtil.GetText("匹配中无法踢出队友"));
				return;
			}
			int index = int.Parse(go.GetComponent<UIDataCachedStr>().cacheS);
			if (user.teamPlayers[index] != null)
			{
				new GTCPMessage(new CSLeaderKickMember() { leaderGuid = user.player_guid, beKickMemGuid = user.teamPlayers[index].playerGuid }).SendMessage();
			}
		}
		#endregion
		public void UpdateTeammember()
		{
			// Slots are named wanjia0 to wanjia2 and follow the order of user.teamPlayers. Slots
			// past the player count are hidden.
			for (int i = 0; i < 3; i++)
			{
				Transform member = centerTF.Find("wanjia/wanjia" + i);
				if (i < user.teamPlayers.Count)
				{
					TeamPlayer playerdata = user.teamPlayers[i];
					member.gameObject.SetActive(true);
					member.Find("name").GetComponent<UILabel>().text = playerdata.playerName;
					member.Find("touxiang").GetComponent<UISprite>().spriteName = playerdata.headId;
					member.Find("touxiang/xingbie").GetComponent<UISprite>().spriteName = UISelfInfoEdit.GetSexIcon(playerdata.sex);
					ILadder ladderinfo = ProtoItemManager.getIItem<ILadder>(playerdata.ladderId);

					LadderInfoLogic.InitLadderLabel(member.Find("duanwei").gameObject, ladderinfo, 8);

					// Kick button visibility is only updated for slots 1 and 2 in formTeam state;
					// otherwise it keeps its previous active state.
					if (i > 0 && user.playerState == OnlineStat.formTeam)
					{
						GameObject kickbut = member.Find("icon_ti").gameObject;
						kickbut.SetActive(user.IsTeamLeader);
					}
				}
				else
				{
					member.gameObject.SetActive(false);
				}

			}
			// Exactly one of the matching, start and "preparing" indicators is shown for a leader
			// or member in formTeam or matching state. In other states all three are hidden.
			centerTF.Find("an_pipeizhong").gameObject.SetActive(user.playerState == OnlineStat.matching);
			centerTF.Find("an_kaishi").gameObject.SetActive(user.playerState == OnlineStat.formTeam && user.IsTeamLeader);
			centerTF.Find("zhunbeizhong_txt").gameObject.SetActive(user.playerState == OnlineStat.formTeam && !user.IsTeamLeader);
		}

		public static void OnUpdateTeamMems()
		{
			if (uiteamBR == null)
			{
				return;
			}
			// Does nothing until some instance has finished MVFinishInit.
			uiteamBR.UpdateTeammember();
		}
		void ButtonSendchatClick(GameObject go)
		{
			// The text goes through UIChat.CheckStr before the empty check. The input field is
			// cleared only after the server replies with success.
			string content = UIChat.CheckStr(chatTF.Find("shurukuang/sendcontent").GetComponent<UIInput>().value);

			if (String.IsNullOrEmpty(content))
			{
				return;
			}
			SendCSMessage(content, delegate
			{
				chatTF.Find("shurukuang/sendcontent").GetComponent<UIInput>().value = null;
			});
		}
		void SendCSMessage(string content, Action callback = null)
		{
			CSSendChat _msg = new CSSendChat()
			{
				player_guid = user.player_guid,
				chat_content = content,
				teamid = user.teamId,
				channel_id = ChatChannel.chat_team,
			};

			// Addresses the message to every entry in user.teamPlayers, tagged with the team id
			// and the team channel.
			for (int i = 0; i < user.teamPlayers.Count; i++)
			{
				_msg.to_guid.Add(user.teamPlayers[i].playerGuid);
			}
			GTCPMessage.CreatMsg(_msg, new SCChatError(), true, delegate (GTCPMessage scMsg)
			{
				Manager.HideWaiting();
				SCChatError _scMsg = (SCChatError)scMsg.GetSCProtoB();
				string _desc = string.Empty;
				// ResponseCodeUtil decides success from the reply code. On failure its description
				// is shown, and the optional callback runs only on success.
				if (ResponseCodeUtil.ResponseCodeMes(scMsg, _scMsg.code, out _desc))
				{
					if (callback != null)
					{
						callback.Invoke();
					}
				}
				else
				{
					Manager.ShowNewmessage(_desc);
				}
			}
			, delegate
			{
				Manager.HideWaiting();
				// Timeout path: clears the waiting indicator and shows a fixed message without
				// calling the callback.
				Manager.ShowNewmessage("Time Out");
			}).SendMessage();
		}

		void ButtonQuickClick(GameObject go)
		{
			UITeamQuickWords.Create(Quickword).Show();
		}

		void ButtonShareClick(GameObject go)
		{
			int teamId = user.teamId;
			// Passes the current team id and the guid in the first team slot to the share menu.
			IUShareSDK.GetInstace.ShowShareMenuOnWebpage(Const.ServerId, user.name, user.player_guid
				, LanguageUtil.GetText("分享链接正文")
				, LanguageUtil.GetText("分享链接标题")
				, teamId, user.teamPlayers[0].playerGuid);
		}

		void Quickword(string txt)
		{
			if (!String.IsNullOrEmpty(txt))
			{
				// Quick phrases skip the success callback, since there is no input field to clear.
				SendCSMessage(txt);
			}
		}
		#region Chat
		#region Update
		void Update()
		{
			// Throttles chat refresh to about once a second. The timestamp is updated even while
			// the list is being dragged, so a skipped refresh waits a full second more.
			if (Time.realtimeSinceStartup - _updateChatTime > 1)
			{
				_updateChatTime = Time.realtimeSinceStartup;
				if (_isDragging() == false)
				{
					UpdateChat();
				}
			}
		}
		// 不断刷新数据
		void UpdateChat(bool isForceData = false)
		{
			bool isAnyNew = false;
			// GetAllHasNew returns every team message and reports whether any is new. Without new
			// messages, and without isForceData, nothing is redrawn.
			var all = ChatManager.GetAllHasNew(ChatChannel.chat_team, out isAnyNew);

			if (all == null || all.Length == 0)
			{
				return;
			}
			if (isAnyNew == false && isForceData == false)
			{
				return;
			}
			XLUIGrid gridUG = chatTF.Find("scrollview/scrollview/grid").GetComponent<XLUIGrid>();

			for (int i = 0; i < teammsgs.Length; i++)
			{
				Transform instansTF = teammsgs[i];

				// Null entries and pool rows beyond the message count are hidden. Messages beyond
				// the pool size are ignored.
				if (i < all.Length)
				{
					ChatContent onedata = all[i];
					if (onedata != null)
					{
						SetScrollviewItem(onedata, instansTF);
						instansTF.gameObject.SetActive(true);
					}
					else
					{
						instansTF.gameObject.SetActive(false);
					}
				}
				else
				{
					instansTF.gameObject.SetActive(false);
				}
			}


			// The grid must reposition after row heights change, and only then is the scroll
			// position reset to fit.
			gridUG.Reposition();
			activeScrollview.ResetPosition();
		}

		UIScrollView activeScrollview;
		void SetScrollviewItem(ChatContent data, Transform value)
		{
			bool isSystem = data.isTeamSystem;
			Transform systemTF = value.Find("system");
			// This local chatTF is the row's "chat" child and hides the field of the same name
			// inside this method.
			Transform chatTF = value.Find("chat");

			systemTF.gameObject.SetActive(isSystem);
			chatTF.gameObject.SetActive(!isSystem);
			int itemsize = 0;
			// The row height is 2 + label height + 2. For example, a content label 30 high gives a
			// row 34 high.
			itemsize += 2;
			if (isSystem)
			{
				Transform contentTF = systemTF.Find("content");
				contentTF.GetComponent<UILabel>().text = data.chat_content;
				contentTF.gameObject.SetActive(true);
				itemsize += contentTF.GetComponent<UILabel>().height;
			}
			else
			{
				// 普通聊天
				Transform duanweiTF = chatTF.Find("duanwei");

				Transform nameTF = chatTF.Find("name");
				Transform contentTF = chatTF.Find("content");

				chatTF.Find("dingwei").GetComponent<IUCountryIcon>().CountryId = data.country;
				ILadder ladderinfo = ProtoItemManager.getIItem<ILadder>(data.ladder_id);

				LadderInfoLogic.InitLadderLabel(duanweiTF.gameObject, ladderinfo, 9);
				nameTF.GetComponent<UILabel>().text = data.name + ":";
				nameTF.gameObject.SetActive(true);
				// Content starts right after the name label with fixed gaps of 40, 28 and 6. For a
				// row 500 wide and a name 80 wide, the content is 346 wide at x = 154.
				int contentwidth = value.GetComponent<UIWidget>().width - 40 - nameTF.GetComponent<UILabel>().width - 28 - 6;
				contentTF.localPosition = new Vector3(40 + nameTF.GetComponent<UILabel>().width + 28 + 6, contentTF.localPosition.y, contentTF.localPosition.z);
				contentTF.GetComponent<UILabel>().width = contentwidth;
				contentTF.GetComponent<UILabel>().text = data.chat_content;
				contentTF.gameObject.SetActive(true);

				itemsize += contentTF.GetComponent<UILabel>().height;
			}
			itemsize += 2;
			value.GetComponent<UIWidget>().height = itemsize;
		}
		bool _isDragging()
		{
			bool _b = false;
			if (activeScrollview != null)
			{
				// With no scroll view found yet, this counts as not dragging, so chat refresh goes
				// ahead.
				_b = activeScrollview.isDragging;
			}
			return _b;
		}


		/// <summary>
		/// Starts at 0, so the first Update more than one second after startup refreshes the chat.
		/// </summary>
		float _updateChatTime = 0;
		#endregion

		#endregion

		Transform chatTF;
		Transform[] teammsgs;
		GameObject shareTeamgo;
	}
}
