/*
 * A Unity screen for editing battle configurations and starting a battle. Each configuration is a
 * king plus three soldier slots, and five tabs switch between configurations. ViewDidLoad finds
 * the scene transforms, builds the tab groups and the king and soldier scroll lists, then shows
 * the user's current configuration. Clicking a list entry goes through SendServerDataMsg, which
 * writes the choice into the local user config at once and sends a change request. On a successful
 * reply, SendMsgCB redraws the icons and models and replays a selection effect. Unit prefabs are
 * loaded once into _skinCachedDic and cloned under the slot transforms whenever a slot's item
 * changes.
 */
using System;
using System.Collections.Generic;
using obneto.game;
using obneto.game.tcp.pro;
using UnityEngine;
using msgmodel;
using obneto.game.model;
using obneto.game.ls;

namespace obneto.game
{
	public class UIUnitsSelect : UICtrl
	{
		/// <summary>
		/// Set only in Create; ButtonStartbattleClick uses it to pick the battle entry path.
		/// </summary>
		msgmodel.FightMode battletype;
		private Transform leftTf;
		private Transform centerTf;
		private Transform rightTf;

        private Transform kingModelTf;
        private Transform soldier1ModelTf;
        private Transform soldier2ModelTf;
		private Transform soldier3ModelTf;
		//显示消息text控件
		private Transform selectedDesTf;
		private UITag batconfigTag;
		private UITag soldierTag;

		private msgmodel.UserProfile user;
		private UISprite kingSprite;
		private UISprite soldier1Sprite;
		private UISprite soldier2Sprite;
		private UISprite soldier3Sprite;

		private UILabel soldier1Space;
		private UILabel soldier2Space;
		private UILabel soldier3Space;

		/// <summary>
		/// Config tab currently shown. It starts at -1 so the equality early return in
		/// UpdateBatconfig cannot skip the first load.
		/// </summary>
		private int _selectedIndex = -1;
		/// <summary>
		/// Zero-based soldier slot (0..2). Outgoing messages use this value plus 1, because message
		/// slot 0 means the king.
		/// </summary>
		private int _soldierSelindex = -1;
		/// <summary>
		/// Set once all prefabs are in _skinCachedDic. Reloading would call Dictionary.Add with the
		/// same keys again, and Add throws on a duplicate key.
		/// </summary>
		private bool _initModel;
		/// <summary>
		/// Keys are the shortId of each king and each non-captain unit. _doUpdateModel indexes this
		/// with the config's item ids, so those must match a key or the indexer throws
		/// KeyNotFoundException.
		/// </summary>
		private Dictionary<int, GameObject> _skinCachedDic;

		private Action closeCallback;
		/// <summary>
		/// Child object under a slot icon that SendMsgCB switches off and on after a successful
		/// change.
		/// </summary>
		private const string _select_Par = "xuanzhong_par";

		/// <summary>
		/// Builds the screen from its prefab and stores the mode and optional close callback. The
		/// Android back key and the leader-kick message both end in Close.
		/// </summary>
		public static UIUnitsSelect Create(FightMode type, System.Action closeCB = null)
		{
			UIUnitsSelect ctrl = UICtrl.Create<UIUnitsSelect>(MainUI.ui_peibing);
			ctrl.battletype = type;
			ctrl.closeCallback = closeCB;

			ctrl.doAndroidKeyEscape = () => 
			{
				ctrl.ButtonCloseClick(null);
			};

			// This hook is static, so it holds only the most recently created screen until
			// OnDisable clears it.
			DSCLeaderKickMemberMessage.KickCallback = ctrl.KickClose;
			return ctrl;
		}

		/// <summary>
		/// Clearing the static hook here keeps a later kick message from calling Close on this
		/// disabled screen.
		/// </summary>
		void OnDisable()
		{
			DSCLeaderKickMemberMessage.KickCallback = null;
		}

		/// <summary>
		/// The order matters here. InitButtons needs centerTf and the soldier sprites found above.
		/// UpdateBatconfig needs the tag groups that InitButtons creates.
		/// </summary>
		public override void ViewDidLoad ()
		{
			user = UserManager.GetUserProfile();
			_skinCachedDic = new Dictionary<int, GameObject> ();
			leftTf = Find("Left/anim_Left");
			centerTf = Find("Center/anim_Center");
			rightTf = Find("Right/anim_Right");
			kingSprite = centerTf.Find("duiwu_touxiang/guowang/guowang_icon").GetComponent<UISprite>();
			soldier1Sprite = centerTf.Find("duiwu_touxiang/bing_grid/bing_icon1").GetComponent<UISprite>();
			soldier2Sprite = centerTf.Find("duiwu_touxiang/bing_grid/bing_icon2").GetComponent<UISprite>();
			soldier3Sprite = centerTf.Find("duiwu_touxiang/bing_grid/bing_icon3").GetComponent<UISprite>();

			soldier1Space = soldier1Sprite.transform.Find("renkou/txt").GetComponent<UILabel>();
			soldier2Space = soldier2Sprite.transform.Find("renkou/txt").GetComponent<UILabel>();
			soldier3Space = soldier3Sprite.transform.Find("renkou/txt").GetComponent<UILabel>();

			kingModelTf = centerTf.Find("guowang_pos/guowang");
			soldier1ModelTf = centerTf.Find("bing_pos/bingzhong1");
			soldier2ModelTf = centerTf.Find("bing_pos/bingzhong2");
			soldier3ModelTf = centerTf.Find("bing_pos/bingzhong3");

			// The description panel is looked up only in this mode. Otherwise selectedDesTf stays
			// null, and each handler that uses it checks the same flag first.
			if (Const.IsXSH_Dataosha)
			{
				selectedDesTf = centerTf.Find("selected_des");
				selectedDesTf.gameObject.SetActive(false);
			}

			InitButtons();
			InitScroll();
			// Because _selectedIndex is still -1, this call gets past the equality check for any
			// real tab index, then loads the icons, models and server state.
			UpdateBatconfig(user.CurBatConfigIndex);
		}

		/// <summary>
		/// Sorts the user's king and soldier lists in place and clones the hidden template row once
		/// per entry. Each clone keeps two values: the item id on its info icon for the preview
		/// handlers, and the instance uid on the row for the change handlers.
		/// </summary>
		private void InitScroll()
		{
		    var kings = user.kings;

		    #region King

            // Sort changes the order of user.kings itself, so the new order stays on the profile
            // after this screen closes.
            kings.Sort(sortKings);
			var trans = leftTf.Find("scrollview/scrollview");
			var myGrid = trans.transform.Find("grid").GetComponent<UIGrid>();
			var item = myGrid.transform.Find("item");
			for (var i = 0; i < kings.Count; i++)
			{
				var king = kings[i];
				var kingItem = ProtoItemManager.getIItem<IKing>(king.itemId);
				var itemObj = Pools.InstantiateUI(item, myGrid.transform);
				IUMainGuideLocker.AddLocker (itemObj.gameObject, kingItem.id);
				var kingName = itemObj.Find("guowang_icon").GetComponent<UISprite>();
				kingName.spriteName = kingItem.smallIcon;

				UIDataCachedStr.Get(itemObj.Find("xinxi_icon").gameObject).cacheS = kingItem.id;
				UIEventListener.Get(itemObj.Find("xinxi_icon").gameObject, true).onClick = ButtonKinginfoClick;

				if (Const.IsXSH_Dataosha)
				{
					itemObj.Find("level_txt").GetComponent<UILabel>().text = LanguageUtil.GetText(kingItem.nickName);
				}
				else
				{
					itemObj.Find("level_txt").GetComponent<UILabel>().text = String.Format("{0} {1}", LanguageUtil.GetText("等级"), king.level);
				}

				kingItem.GetColorCardTF(itemObj).gameObject.SetActive(true);
				itemObj.gameObject.SetActive(true);
				UIDataCachedULong.Get(itemObj.gameObject).ulongvalue = king.uid;
				UIEventListener.Get(itemObj.gameObject, true).onClick = ButtonChangekingClick;
			}
			// The template row is hidden only after cloning, so just the clones show, and
			// Reposition lays them out.
			item.gameObject.SetActive(false);
			myGrid.Reposition();

		    #endregion

            #region Soldier

            var soldiers = user.soldiers;
		    soldiers.Sort(sortSoldiers);
		    trans = rightTf.Find("scrollview/scrollview");
		    myGrid = trans.transform.Find("grid").GetComponent<UIGrid>();
		    item = myGrid.transform.Find("item");
		    for (var i = 0; i < soldiers.Count; i++)
		    {
		        var soldier = soldiers[i];
		        var soldierItem = ProtoItemManager.getIItem<IUnit>(soldier.itemId);
		        var itemObj = Pools.InstantiateUI(item, myGrid.transform);
                IUMainGuideLocker.AddLocker(itemObj.gameObject, soldierItem.id);
                var soldierName = itemObj.Find("guowang_icon").GetComponent<UISprite>();
                soldierName.spriteName = soldierItem.smallIcon;

		        UIDataCachedStr.Get(itemObj.Find("xinxi_icon").gameObject).cacheS = soldierItem.id;
		        UIEventListener.Get(itemObj.Find("xinxi_icon").gameObject, true).onClick = ButtonSoldierinfoClick;

		        if (Const.IsXSH_Dataosha)
		        {
		            itemObj.Find("level_txt").GetComponent<UILabel>().text = LanguageUtil.GetText(soldierItem.name);
		        }
		        else
		        {
		            itemObj.Find("level_txt").GetComponent<UILabel>().text = String.Format("{0} {1}", LanguageUtil.GetText("等级"), soldier.level);
		        }

                soldierItem.GetColorCardTF(itemObj).gameObject.SetActive(true);
                itemObj.gameObject.SetActive(true);
                UIDataCachedULong.Get(itemObj.gameObject).ulongvalue = soldier.uid;
		        UIEventListener.Get(itemObj.gameObject, true).onClick = ButtonChangesoldierClick;
		    }
		    item.gameObject.SetActive(false);
		    myGrid.Reposition();

		    #endregion
        }

	    /// <summary>
	    /// Sorts ascending by viewSort - 1000 * level, so higher levels come first and viewSort
	    /// orders entries of the same level. For example, level 3 with viewSort 10 gives -2990 and
	    /// level 2 with viewSort 5 gives -1995, so the level 3 king sorts first.
	    /// </summary>
	    private int sortKings(King x, King y)
	    {
	        var xKing = ProtoItemManager.getIItem<IKing>(x.itemId);
	        var yKing = ProtoItemManager.getIItem<IKing>(y.itemId);
	        var xSortId = xKing.viewSort - 1000 * x.level;
	        var ySortId = yKing.viewSort - 1000 * y.level;
	        return xSortId - ySortId;
	    }

	    /// <summary>
	    /// Same ordering rule as sortKings, applied to soldiers.
	    /// </summary>
	    private int sortSoldiers(Soldier x, Soldier y)
	    {
	        var xIUnit = ProtoItemManager.getIItem<IUnit>(x.itemId);
	        var yIUnit = ProtoItemManager.getIItem<IUnit>(y.itemId);
	        var xSortId = xIUnit.viewSort - 1000 * x.level;
	        var ySortId = yIUnit.viewSort - 1000 * y.level;
            return xSortId - ySortId;
        }

		/// <summary>
		/// Loads, on the first call only, the prefab of every owned king and of every non-captain
		/// unit in LSData.allBingUnits. Loading is synchronous, so the method returns true once it
		/// has run, and the caller draws the models straight away.
		/// </summary>
		private bool InitIunitModel(System.Action callback)
		{
			if (!_initModel)
			{
				for (var i = 0; i < user.kings.Count; i++)
				{
					King king = user.kings[i];
					IKing kingModel = ProtoItemManager.getIItem<IKing>(king.itemId);
					AssetName assetPath = kingModel.prefabPath;
					var skinObj = Pools.Load(assetPath) as GameObject;
					_skinCachedDic.Add(kingModel.shortId, skinObj);
				}
                // Soldier prefabs are resolved for the skin the user has at first load. Later
                // calls skip loading, so a skin change made while this screen is open does not
                // reach the cache.
                IUnitSkin skinmodel = ProtoItemManager.getIItem<IUnitSkin>(user.skinId);
                List<IUnit> bingUnits = LSData.allBingUnits;
                for (var i = 0; i < bingUnits.Count; i++)
                {
                    var unit = bingUnits[i];
                    // Captain units are skipped here, because kings were already loaded from the
                    // user's own list above.
                    if (unit.isCaptain) continue;

                    AssetName skinPath = unit.GetPrefabPath(skinmodel);
                    var skinObj = Pools.Load(skinPath) as GameObject;
                    _skinCachedDic.Add(unit.shortId, skinObj);
                }
				_initModel = true;
			}
			return _initModel;
		}

		/// <summary>
		/// The cache is filled during ViewDidLoad through UpdateBatconfig, before any row can be
		/// clicked, so the lookup finds the prefab for owned units.
		/// </summary>
		private void ButtonSoldierinfoClick (GameObject go)
		{
			var soldierItemId = go.GetComponent<UIDataCachedStr>().cacheS;
			var cacheItem = ProtoItemManager.getIItem<IUnit>(soldierItemId);
			GameObject cachedSoldier = _skinCachedDic[cacheItem.shortId];
			UISoldierPerview.Create(soldierItemId, null,false,cachedSoldier).Show();
		}

		private void ButtonKinginfoClick(GameObject go)
		{
			var kingItemId = go.GetComponent<UIDataCachedStr>().cacheS;
			var cacheItem = ProtoItemManager.getIItem<IKing>(kingItemId);
			GameObject cachedKing = _skinCachedDic[cacheItem.shortId];
			UIKingPerview.Create(kingItemId, null, false, cachedKing).Show();
		}

		/// <summary>
		/// Sends the clicked soldier for the current slot, as message slot 1..3, then moves the
		/// selection to the next slot and wraps after the third. For example, with _soldierSelindex
		/// 2 the message uses slot 3 and the next index is 0.
		/// </summary>
		private void ButtonChangesoldierClick(GameObject go)
		{
			var soldierUid = go.GetComponent<UIDataCachedULong>().ulongvalue;

			if (Const.IsXSH_Dataosha)
			{
				var itemId = user.GetPSoldiersItem(soldierUid).itemId;
				var iUnit = ProtoItemManager.getIItem<IUnit>(itemId);
				selectedDesTf.Find("miaoshu_txt").GetComponent<UILabel>().text = LanguageUtil.GetText(iUnit.description);
				selectedDesTf.gameObject.SetActive(true);
			}

			// The selection moves on before the reply arrives. SendMsgCB gets the slot that was
			// sent, so moving on here does not change which slot gets the effect.
			SendServerData(soldierUid, (ulong)_selectedIndex, _soldierSelindex + 1, SendMsgCB);

			var index = 0;
			if (_soldierSelindex + 1 < 3)
			{
				index = _soldierSelindex + 1;
			}
			UpdateSoldierindex(index);
		}

		/// <summary>
		/// A king always goes to message slot 0 and leaves the soldier slot selection where it is.
		/// </summary>
		private void ButtonChangekingClick(GameObject go)
		{
			var kingUid = go.GetComponent<UIDataCachedULong>().ulongvalue;

			var pKing = user.GetPKingsItem(kingUid);
			var kingItem = ProtoItemManager.getIItem<IKing>(pKing.itemId);
			if (Const.IsXSH_Dataosha)
			{
				var iUnit = kingItem.iUnit;
				var iSkill = kingItem.iSkill;
				selectedDesTf.Find("miaoshu_txt").GetComponent<UILabel>().text = UIKingPerview.GetSkillDes(pKing, iSkill, iUnit);
				selectedDesTf.gameObject.SetActive(true);
			}

			SendServerData(kingUid, (ulong)_selectedIndex, 0, SendMsgCB);
		}

		/// <summary>
		/// Builds the five configuration tabs and the three soldier-slot tabs. Their selection
		/// callbacks route to UpdateBatconfig and UpdateSoldierindex, then the tabs are synced to
		/// the user's current configuration.
		/// </summary>
		private void InitButtons ()
		{
			var tagList = new List<GameObject>();
			tagList.Add(centerTf.Find("duiwu_touxiang/tags/tag1").gameObject);
			tagList.Add(centerTf.Find("duiwu_touxiang/tags/tag2").gameObject);
			tagList.Add(centerTf.Find("duiwu_touxiang/tags/tag3").gameObject);
			tagList.Add(centerTf.Find("duiwu_touxiang/tags/tag4").gameObject);
			tagList.Add(centerTf.Find("duiwu_touxiang/tags/tag5").gameObject);

			batconfigTag = UITag.CreatTag (tagList,new Color32(96,82,82,255),
				new Color32(255,255,255,255),new Color32(51,28,28,255),new Color32(114,96,91,255),
				null,null,0,selectIndex => {
					UpdateBatconfig(selectIndex);
				});

			tagList = new List<GameObject> ();
			tagList.Add (soldier1Sprite.gameObject);
			tagList.Add (soldier2Sprite.gameObject);
			tagList.Add (soldier3Sprite.gameObject);

			soldierTag = UITag.CreatTag (tagList, new Color32 (255, 255, 255, 255),
				new Color32 (255, 255, 255, 255), new Color32 (255, 255, 255, 255), new Color32 (255, 255, 255, 255), 
				null, null, 0, selectIndex => {
                       UpdateSoldierindex(selectIndex);
			});


			batconfigTag.SetSelectIndex(user.CurBatConfigIndex);
			UIEventListener.Get(centerTf.Find("an_quxiao").gameObject, true).onClick = ButtonCloseClick;
			UIEventListener.Get(centerTf.Find("anniu_kaishi").gameObject, true).onClick = ButtonStartbattleClick;
		}

	    /// <summary>
	    /// Calls SetSelectIndex only when the tab differs, so a call that came from the tab itself
	    /// does not set the same index again.
	    /// </summary>
	    private void UpdateSoldierindex(int selectIndex)
	    {
	        _soldierSelindex = selectIndex;
	        if (soldierTag.selectIndex != selectIndex)
	        {
	            soldierTag.SetSelectIndex(selectIndex);
	        }
	    }

		/// <summary>
		/// Switching tabs resets the slot selection to the first soldier and syncs the tab control.
		/// It then tells the server about the new configuration index and redraws at once, without
		/// waiting for the reply.
		/// </summary>
		void UpdateBatconfig (int selectIndex)
		{
			if (_selectedIndex == selectIndex) {
				return;
			}

            //这是更新显示
            UpdateSoldierindex(0);

			if(batconfigTag.selectIndex != selectIndex)
			{
				batconfigTag.SetSelectIndex(selectIndex);
			}
			_selectedIndex = selectIndex;
			// A uid of 0 fails the uid > 0 check, so no slot changes and itemid stays -1, which
			// means no callback runs. The local CurBatConfigIndex is still set and the index is
			// still sent.
			SendServerData(0, (ulong)_selectedIndex, _soldierSelindex + 1);

			ShowKingSoldiers();
		}

		/// <summary>
		/// Icons update first. The models follow directly, because InitIunitModel loads
		/// synchronously and returns true.
		/// </summary>
		private void ShowKingSoldiers()
		{
			UpdateIcons();
			System.Action callback = UpdateModels;
			var initResult = InitIunitModel(callback);
			if (initResult)
			{
				UpdateModels();
			}
		}

		/// <summary>
		/// Reads the configuration at CurBatConfigIndex, which SendServerDataMsg and SendMsgCB keep
		/// equal to the shown tab.
		/// </summary>
		private void UpdateModels()
		{
			var config = user.config[user.CurBatConfigIndex];

			_doUpdateModel(config.kingid, kingModelTf);
			_doUpdateModel(config.soldier_1_id, soldier1ModelTf);
            _doUpdateModel(config.soldier_2_id, soldier2ModelTf);
            _doUpdateModel(config.soldier_3_id, soldier3ModelTf);
        }

		/// <summary>
		/// The last drawn item id is stored on the slot object, so a redraw with the same id does
		/// nothing. Old children are unparented before Destroy, because Unity destroys objects only
		/// at the end of the frame, and they would otherwise still sit under the slot next to the
		/// new clone.
		/// </summary>
		private void _doUpdateModel(int itemid, Transform parentTf)
		{
			if (UIDataCachedInt.Get(parentTf.gameObject).intvalue == itemid)
			{
				return;
			}
			UIDataCachedInt.Get(parentTf.gameObject).intvalue = itemid;
			if (parentTf.childCount > 0)
			{
				for (int i = parentTf.childCount - 1; i >= 0; i--)
				{
					var tf = parentTf.GetChild(i);
					tf.parent = null;
					tf.gameObject.SetActive(false);
					UnityEngine.Object.Destroy(tf.gameObject);
				}
			}
			GameObject cachedItem = _skinCachedDic[itemid];
			// The slot is scaled by 120 so the model shows at UI size. Layer 5 is Unity's built-in
			// UI layer, so the UI camera renders the clone.
			parentTf.localScale = new Vector3(120, 120, 120);
			var obj = Pools.InstantiateUI(cachedItem.transform, parentTf);
			NGUITools.SetChildLayer(obj, 5);
			obj.localPosition = new Vector3(0, 0, 0);
			obj.gameObject.GetComponent<HeroFields>().colorInUI = LSData.ConvertColor(16729640);
		}

		/// <summary>
		/// Fills the king icon and the three soldier icons and their space labels from the current
		/// configuration. Adding string.Empty turns each space value into label text.
		/// </summary>
		private void UpdateIcons()
		{
			var config = user.config[user.CurBatConfigIndex];
			var itemKing = ProtoItemManager.getIItem<IKing>(config.kingid);
			kingSprite.spriteName = itemKing.smallIcon;

			var itemSoldier1 = ProtoItemManager.getIItem<IUnit>(config.soldier_1_id);
			soldier1Sprite.spriteName = itemSoldier1.smallIcon;
			soldier1Space.text = itemSoldier1.space + string.Empty;

            var itemSoldier2 = ProtoItemManager.getIItem<IUnit>(config.soldier_2_id);
			soldier2Sprite.spriteName = itemSoldier2.smallIcon;
			soldier2Space.text = itemSoldier2.space + string.Empty;

            var itemSoldier3 = ProtoItemManager.getIItem<IUnit>(config.soldier_3_id);
			soldier3Sprite.spriteName = itemSoldier3.smallIcon;
			soldier3Space.text = itemSoldier3.space + string.Empty;

			//设置兵色
			itemKing.GetColorCardTF(kingSprite.transform.parent).gameObject.SetActive(true);
			itemSoldier1.GetColorCardTF(soldier1Sprite.transform).gameObject.SetActive(true);
			itemSoldier2.GetColorCardTF(soldier2Sprite.transform).gameObject.SetActive(true);
			itemSoldier3.GetColorCardTF(soldier3Sprite.transform).gameObject.SetActive(true);
		}

	    /// <summary>
	    /// 兵团战斗发送
	    /// </summary>
	    /// <param name="teamIndex">配置ID</param>
	    /// <param name="soldierSelindex">兵种类型  -1.没改变 </param>
	    /// <param name="itemid">配置</param>
	    public static void SendServerInBattle(int teamIndex, int? soldierSelindex, int? itemid)
        {
            // Works without an open screen. It turns an item id into the owned instance's uid,
            // searching kings for slot 0 and soldiers for any other slot, and sends it. If either
            // argument is null, it sends uid 0 with slot -1, which changes only the configuration
            // index.
            var user = UserManager.GetUserProfile();
            if (soldierSelindex != null && itemid != null)
            {
                ulong uid;
                if (soldierSelindex == 0 && soldierSelindex != null)
                {
                    uid = user.GetPKingbyItemid(itemid.Value).uid;
                }
                else
                {
                    uid = user.GetPSoldierbyItemid(itemid.Value).uid;
                }
	            SendServerDataMsg(uid, (ulong) teamIndex, soldierSelindex.Value);
            }
            else
            {
                SendServerDataMsg(0 , (ulong) teamIndex, -1);
            }
        }

	    /// <summary>
	    /// 兵团战斗发送
	    /// </summary>
	    /// <param name="uid">幕僚或兵种</param>
	    /// <param name="batconfigindex">兵团类型</param>
	    /// <param name="soldierSelindex">兵种类型  -1.没改变 </param>
	    /// <param name="callback">回掉函数(获取到item解析)</param>
		private static void SendServerData(ulong uid, ulong batconfigindex, int soldierSelindex = -1, Action<int, int> callback = null)
        {
            SendServerDataMsg(uid, batconfigindex, soldierSelindex, callback);
		}


	    /// <summary>
	    /// Writes the change into the local config before sending, so the screen can redraw without
	    /// waiting. Slot 0 sets the king and slots 1..3 set the soldiers. Any other slot, or uid 0,
	    /// leaves the message uids unset and itemid at -1. A failed reply only shows its message,
	    /// and the local changes made here remain.
	    /// </summary>
	    private static void SendServerDataMsg(ulong uid, ulong batconfigindex, int soldierSelindex = -1, Action<int, int> callback = null)
	    {
            var user = UserManager.GetUserProfile();
            var sendmsg = new CSChangeBatConfig();
            sendmsg.player_guid = user.player_guid;
            sendmsg.batConfigUid = batconfigindex;
            // The configuration index is cast from ulong to int and then used directly as the
            // index into user.config.
            user.CurBatConfigIndex = (int)batconfigindex;
            var config = user.config[user.CurBatConfigIndex];
            var itemid = -1;
            if (uid > 0)
            {
                if (soldierSelindex == 0)
                {
                    sendmsg.king_uid = uid;
                    itemid = user.GetPKingsItem(uid).itemId;
                    config.kingid = itemid;
                }
                else if (soldierSelindex == 1)
                {
                    sendmsg.soldier_1_uid = uid;
                    itemid = user.GetPSoldiersItem(uid).itemId;
                    config.soldier_1_id = itemid;
                }
                else if (soldierSelindex == 2)
                {
                    sendmsg.soldier_2_uid = uid;
                    itemid = user.GetPSoldiersItem(uid).itemId;
                    config.soldier_2_id = itemid;
                }
                else if (soldierSelindex == 3)
                {
                    sendmsg.soldier_3_uid = uid;
                    itemid = user.GetPSoldiersItem(uid).itemId;
                    config.soldier_3_id = itemid;
                }
            }
            GTCPMessage.CreatMsg(sendmsg, new SCChangeBatConfig(), true, scMsg => {
                var msg = scMsg.GetSCProtoB () as SCChangeBatConfig;
                String des = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes (scMsg, msg.code, out des)) {
                    // The callback runs only when the reply succeeded and a slot was actually
                    // changed, which is when itemid was set above.
                    if (itemid > 0 && callback != null)
                    {
                        callback.Invoke(itemid, soldierSelindex);
                    }
                } else {
                    Manager.ShowNewmessage (des);
                }
            }, null).SendMessage ();
        }

        /// <summary>
        /// Resets CurBatConfigIndex to the tab shown here before redrawing, then restarts the
        /// selection effect on the changed slot by turning it off and on again. Slot 0 is the king;
        /// slots 1..3 map to the soldier icons in order.
        /// </summary>
        private void SendMsgCB(int itemid, int soldierSelindex)
        {
			user.CurBatConfigIndex = _selectedIndex;
            ShowKingSoldiers();
            //设置选中状态
            if (soldierSelindex == 0)
            {
                var item = ProtoItemManager.getIItem<IKing>(itemid);
                kingSprite.transform.parent.Find(_select_Par).gameObject.SetActive(false);
                kingSprite.transform.parent.Find(_select_Par).gameObject.SetActive(true);
            }
            else
            {
                Transform parent = null;
                var item = ProtoItemManager.getIItem<IUnit>(itemid);
                if (soldierSelindex == 1)
                {
                    parent = soldier1Sprite.transform;
                }
                else if (soldierSelindex == 2)
                {
                    parent = soldier2Sprite.transform;
                }
                else if (soldierSelindex == 3)
                {
                    parent = soldier3Sprite.transform;
                }
                parent.Find(_select_Par).gameObject.SetActive(false);
                parent.Find(_select_Par).gameObject.SetActive(true);
            }
        }

		/// <summary>
		/// Each FightMode value maps to one action: team mode only closes the screen, and the other
		/// three enter their own battle. Any other value does nothing.
		/// </summary>
		private void ButtonStartbattleClick (GameObject go)
		{
			if (battletype == FightMode.TeamMode)
			{
				Close();
			}
			//单机战斗
			if (battletype == FightMode.SingleMode)
			{
				LSBattle.EnterSingleMode();
			}
			//无尽沙漠
			if (battletype == FightMode.SurvivalMode)
			{
				LSBattle.EnterSurvivalMode();
			}
			//训练模式
			if (battletype == FightMode.AloneMode)
			{
				LSBattle.EnterTrainMode();
			}
		}

		private void ButtonCloseClick (GameObject go)
		{
			Close();
		}

		/// <summary>
		/// Hooked to the leader-kick message in Create.
		/// </summary>
		public void KickClose()
		{
			Close();
		}

		/// <summary>
		/// Runs the caller's close callback before hiding, so the callback sees the screen while it
		/// is still shown.
		/// </summary>
		private void Close()
		{
			if (closeCallback != null)
			{
				closeCallback();
			}
			Hide();
		}
	}
}
