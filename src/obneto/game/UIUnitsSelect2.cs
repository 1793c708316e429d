/*
 * Drives a panel where the player picks one king and three soldier slots for a battle setup kept
 * in the profile's sSurvivalBatConfig. On load it caches one prefab per king and non-captain unit,
 * keyed by shortId. It then builds a king list and a soldier list from the profile and draws the
 * current setup's four models from that cache. Clicking a king or soldier shows its stats, writes
 * the choice into the local setup and sends it to the server; a successful reply moves the
 * selection marker and redraws the models. A paid refresh requests a new setup and rebuilds
 * everything, and the start button either closes the panel or enters a battle mode chosen by
 * battletype.
 */
using System;
using System.Collections.Generic;
using obneto.game.ls;
using obneto.game.model;
using obneto.game.tcp.pro;
using Lockstep;
using msgmodel;
using UnityEngine;
using Random = UnityEngine.Random;


namespace obneto.game
{
    /// <summary>
    /// UI controller opened through Create; its view is built in ViewDidLoad and left through
    /// Close.
    /// </summary>
    public class UIUnitsSelect2 : UICtrl
    {
        /// <summary>
        /// Decides what ButtonStartbattleClick does; set only in Create.
        /// </summary>
        private FightMode battletype;

        /// <summary>
        /// Animated roots found in ViewDidLoad: left holds the king list, right the soldier list,
        /// and center the models, stat panels and buttons.
        /// </summary>
        private Transform leftTf;
        private Transform centerTf;
        private Transform rightTf;

        /// <summary>
        /// Parents of the four displayed models, filled by _doUpdateModel from the setup's king
        /// slot and soldier slots 1 to 3.
        /// </summary>
        private Transform kingModelTf;
        private Transform soldier1ModelTf;
        private Transform soldier2ModelTf;
        private Transform soldier3ModelTf;
        /// <summary>
        /// Highlight in the soldier list, moved onto whichever item was clicked last.
        /// </summary>
        private Transform soldierSelected;

        /// <summary>
        /// Stat panels for a soldier and a king; UpdateKSInfo shows the one matching its non-null
        /// argument.
        /// </summary>
        private Transform soldierInfo;
        private Transform kingInfo;
        /// <summary>
        /// Marker placed over the model whose slot a server reply confirmed; hidden until the first
        /// confirmation.
        /// </summary>
        private Transform selectModelPar;

        UserProfile user;

        public UIUnitsSelect2()
        {
        }

        /// <summary>
        /// Soldier slot filled by the last soldier click, cycling 1, 2, 3, 1; stays 0 before any
        /// soldier click.
        /// </summary>
        int _soldierSelindex = 0;
        /// <summary>
        /// Guards InitIunitModel so prefabs are loaded once; a second pass would hit duplicate keys
        /// in _skinCachedDic.
        /// </summary>
        private bool _initModel = false;

        /// <summary>
        /// Loaded prefabs, not instances, keyed by shortId; _doUpdateModel clones from this map.
        /// </summary>
        Dictionary<int, GameObject> _skinCachedDic;

        /// <summary>
        /// Run by Close before the panel hides.
        /// </summary>
        private Action closeCallback;


        /// <summary>
        /// Sets the mode and close callback, and routes the Android escape key through the cancel
        /// button path. It also registers KickClose as the shared static kick handler, replacing
        /// any handler set before.
        /// </summary>
        public static UIUnitsSelect2 Create(FightMode type, Action closeCB = null)
        {
            var created = Create<UIUnitsSelect2>(MainUI.ui_peibing_2);
            created.battletype = type;
            created.closeCallback = closeCB;

            created.doAndroidKeyEscape = () => { created.ButtonCloseClick(null); };
            // 被踢出
            DSCLeaderKickMemberMessage.KickCallback = created.KickClose;
            return created;
        }

        /// <summary>
        /// Clears the static kick hook while disabled, so a kick no longer closes this panel once
        /// it is hidden.
        /// </summary>
        void OnDisable()
        {
            DSCLeaderKickMemberMessage.KickCallback = null;
        }


        /// <summary>
        /// Order matters: InitIunitModel must fill _skinCachedDic before InitScroll and
        /// UpdateBatconfig draw models, because _doUpdateModel reads the dictionary by indexer.
        /// </summary>
        public override void ViewDidLoad()
        {
            user = UserManager.GetUserProfile();
            _skinCachedDic = new Dictionary<int, GameObject>();
            leftTf = Find("Left/anim_Left");
            centerTf = Find("Center/anim_Center");
            rightTf = Find("Right/anim_Right");

            kingModelTf = centerTf.Find("guowang");
            soldier1ModelTf = centerTf.Find("bingzhong1");
            soldier2ModelTf = centerTf.Find("bingzhong2");
            soldier3ModelTf = centerTf.Find("bingzhong3");
            soldierSelected = rightTf.Find("scrollview/scrollview/xuanzhong");
            soldierInfo = centerTf.Find("shuxing_bing");
            kingInfo = centerTf.Find("shuxing_guowang");
            selectModelPar = centerTf.Find("xuanzhong_par");
            // Marker and both stat panels start hidden until a click or a server reply shows them.
            selectModelPar.gameObject.SetActive(false);
            soldierInfo.gameObject.SetActive(false);
            kingInfo.gameObject.SetActive(false);
            InitIunitModel();
            InitButtons();

            InitScroll();

            UpdateBatconfig();
        }


        /// <summary>
        /// Builds both lists. It also runs again after a refresh, so each grid is cleared of
        /// earlier clones first while its hidden template is kept.
        /// </summary>
        private void InitScroll()
        {
            List<King> kings = user.kings;
            // Sorts the profile's own list in place, so the new order is also seen by other
            // readers of user.kings.
            kings.Sort(sortKings);
            int kingNum = kings.Count;
            Transform kingPar = leftTf.Find("scrollview/scrollview");
            UIGrid grid = kingPar.transform.Find("grid").GetComponent<UIGrid>();
            Transform kingTemplate = grid.transform.Find("item");
            ClearGridChildren(grid);
            for (int i = 0; i < kingNum; i++)
            {
                var kings_sub = kings[i];
                IKing iking = ProtoItemManager.getIItem<IKing>(kings_sub.itemId);

                // Each king item gets its model icon at scale 90 and its localized name, and
                // caches the king's uid for ButtonChangekingClick.
                Transform child = Pools.InstantiateUI(kingTemplate, grid.transform);

                IUMainGuideLocker.AddLocker(child.gameObject, iking.id);

                _doUpdateModel(iking.shortId, child.Find("guowang_icon"),90);
                child.Find("level_txt").GetComponent<UILabel>().text = LanguageUtil.GetText(iking.nickName);
                child.gameObject.SetActive(true);
                UIDataCachedULong.Get(child.gameObject).ulongvalue = kings_sub.uid;
                UIEventListener.Get(child.gameObject, true).onClick = ButtonChangekingClick;
                    
            }

            // Template is hidden after cloning so later clears, which destroy only active
            // children, keep it.
            kingTemplate.gameObject.SetActive(false);
            grid.Reposition();

            // Soldier entries come from the setup's op_soldier_id ids, resolved to unit data and
            // then sorted by viewSort ascending.
            List<int> soldiers = user.sSurvivalBatConfig.op_soldier_id;
            List<IUnit> rSoldiers = new List<IUnit>();
            for (int i = 0; i < soldiers.Count; i++)
            {
                IUnit soldier = ProtoItemManager.getIItem<IUnit>(soldiers[i]);
                   
                rSoldiers.Add(soldier);
            }

            rSoldiers.Sort(sortSoldiers);

            kingPar = rightTf.Find("scrollview/scrollview");
            grid = kingPar.transform.Find("grid").GetComponent<UIGrid>();
            ClearGridChildren(grid);
            kingTemplate = grid.transform.Find("item");
            for (int i = 0; i < rSoldiers.Count; i++)
            {
                IUnit soldier = rSoldiers[i];
                   
                Transform child = Pools.InstantiateUI(kingTemplate, grid.transform);
                   
                IUMainGuideLocker.AddLocker(child.gameObject, soldier.id);
                   
                _doUpdateModel(soldier.shortId, child.Find("xiaobing_icon"), 120);

                child.Find("level_txt").GetComponent<UILabel>().text = LanguageUtil.GetText(soldier.name);
                child.gameObject.SetActive(true);
                // Caches shortId, which ButtonChangesoldierClick uses both to look up the unit and
                // as the id sent to the server.
                UIDataCachedInt.Get(child.gameObject).intvalue = soldier.shortId;
                UIEventListener.Get(child.gameObject, true).onClick = ButtonChangesoldierClick;

            }

            kingTemplate.gameObject.SetActive(false);
            grid.Reposition();
        }

        /// <summary>
        /// Destroys only active children, so the hidden template survives; does nothing when the
        /// grid has at most one child. Walks backwards and detaches each child first, because
        /// Destroy is deferred to the end of the frame and the child would otherwise still count in
        /// childCount and the indices.
        /// </summary>
        private void ClearGridChildren(UIGrid grid)
        {
            if (grid.transform.childCount > 1)
            {
                for (int i = grid.transform.childCount - 1; i >= 0; i--)
                {
                    if (grid.transform.GetChild(i).gameObject.activeSelf)
                    {
                        grid.transform.GetChild(i).gameObject.SetActive(false);
                        Transform child = grid.transform.GetChild(i);
                        child.parent = null;
                        UnityEngine.Object.Destroy(child.gameObject);
                    }
                }
            }
        }


        /// <summary>
        /// Orders kings by level descending, then viewSort ascending, as long as viewSort values
        /// differ by less than 1000. Example: level 2 with viewSort 5 gives -1995, and level 1 with
        /// viewSort 3 gives -997, so the level-2 king comes first.
        /// </summary>
        int sortKings(King x, King y)
        {
            IKing xking = ProtoItemManager.getIItem<IKing>(x.itemId);
            IKing yking = ProtoItemManager.getIItem<IKing>(y.itemId);
            var xSort = xking.viewSort - 1000 * x.level;
            var ySort = yking.viewSort - 1000 * y.level;
            return xSort - ySort;
        }

        /// <summary>
        /// Ascending viewSort: a unit with 3 sorts before one with 7, since 3 - 7 is negative.
        /// </summary>
        int sortSoldiers(IUnit x, IUnit y)
        {
            int xSort = x.viewSort;
            int ySort = y.viewSort;
            return xSort - ySort;
        }

        /// <summary>
        /// Loads one prefab per owned king, and one per non-captain unit in LSData.allBingUnits
        /// using the profile's skin. Keys are shortIds, and Add throws on a repeated key, so kings
        /// and units need distinct shortIds. Returns true once loaded.
        /// </summary>
        private bool InitIunitModel()
        {
            if (!_initModel)
            {
                for (int i = 0; i < user.kings.Count; i++)
                {
                    King king = user.kings[i];
                    IKing iking = ProtoItemManager.getIItem<IKing>(king.itemId);
                    AssetName uAsset = iking.prefabPath;
                    var obj = Pools.Load(uAsset) as GameObject;
                    _skinCachedDic.Add(iking.shortId, obj);

                }

                IUnitSkin skin = ProtoItemManager.getIItem<IUnitSkin>(user.skinId);
                List<IUnit> ls = LSData.allBingUnits;
                for (int i = 0; i < ls.Count; i++)
                {
                    IUnit unit = ls[i];
                    if (unit.isCaptain)
                        continue;
                    AssetName uAsset = unit.GetPrefabPath(skin);
                    var obj = Pools.Load(uAsset) as GameObject;
                    _skinCachedDic.Add(unit.shortId, obj);
                }

                _initModel = true;
            }

            return _initModel;
        }

        /// <summary>
        /// Each click assigns the clicked soldier to the next slot in rotation. Starting from 0,
        /// the first click fills slot 1, the second slot 2, the third slot 3, and the fourth slot 1
        /// again.
        /// </summary>
        private void ButtonChangesoldierClick(GameObject go)
        {
            int currentchangeItemid = go.GetComponent<UIDataCachedInt>().intvalue;
            _soldierSelindex += 1;
            if (_soldierSelindex > 3)
            {
                _soldierSelindex = 1;
            }
            IUnit isoldier = ProtoItemManager.getIItem<IUnit>(currentchangeItemid);
            UpdateKSInfo(isoldier, null);
            soldierSelected.gameObject.SetActive(true);
            soldierSelected.localPosition = go.transform.localPosition;

            // shortId is sent as the id; SendMsgCB runs only after a successful reply.
            SendServerData((ulong) currentchangeItemid, _soldierSelindex,
                SendMsgCB);
        }

        /// <summary>
        /// Kings always use slot 0; the cached uid is resolved to the owned king's item to fill the
        /// stats panel.
        /// </summary>
        private void ButtonChangekingClick(GameObject go)
        {

            ulong uid = go.GetComponent<UIDataCachedULong>().ulongvalue;
            IKing iKing = ProtoItemManager.getIItem<IKing>(user.GetPKingsItem(uid).itemId);
            UpdateKSInfo(null, iKing);


            SendServerData(uid, 0, SendMsgCB);
        }

        /// <summary>
        /// Shows the panel for whichever argument is non-null and hides the other; both callers
        /// pass exactly one non-null value.
        /// </summary>
        private void UpdateKSInfo(IUnit isoldier, IKing iking)
        {

            soldierInfo.gameObject.SetActive(isoldier != null);
            kingInfo.gameObject.SetActive(iking != null);
            if (iking != null)
            {
                // The owned king record is needed by GetSkillDes together with the skill and the
                // king's unit data.
                King king = user.GetPKingbyItemid(iking.shortId);
                IUnit unit = iking.iUnit;
                kingInfo.Find("name").GetComponent<UILabel>().text = LanguageUtil.GetText(iking.nickName);
                kingInfo.Find("grid/shengming/shuxing_shu").GetComponent<UILabel>().text = unit.hp + string.Empty;
                // Speed is converted with ToFloat and rounded to 3 decimals before NumberUtil
                // formats it.
                kingInfo.Find("grid/shanghai/shuxing_shu").GetComponent<UILabel>().text = NumberUtil.GetSpeedS(Math.Round(unit.moveSpeed.ToFloat(), 3));
                kingInfo.Find("gongfangleixing/gongjileixing").GetComponent<UISprite>().spriteName =  UISoldierPerview.GetAtkDefIcon(unit.weaponType, true);
                kingInfo.Find("gongfangleixing/fangyuleixing").GetComponent<UISprite>().spriteName =  UISoldierPerview.GetAtkDefIcon(unit.armorType, false);

                Transform kingSkillInfoTf = kingInfo.Find("jn");
                ISkill skill = ProtoItemManager.getIItem<ISkill>(iking.skill);
                kingSkillInfoTf.Find("jn_icon").GetComponent<UISprite>().spriteName = skill.icon;
                kingSkillInfoTf.Find("jn_name").GetComponent<UILabel>().text = LanguageUtil.GetText(skill.name);
                kingSkillInfoTf.Find("jn_txt").GetComponent<UILabel>().text = UIKingPerview.GetSkillDes(king, skill, unit);
            }

            if (isoldier != null)
            {
                Soldier soldier = user.GetPSoldierbyItemid(isoldier.shortId);
                Transform par = soldierInfo.Find("grid");
                par.Find("shengming/shuxing_shu").GetComponent<UILabel>().text = isoldier.hp + string.Empty;
                par.Find("shanghai/shuxing_shu").GetComponent<UILabel>().text = isoldier.attack + string.Empty;
                par.Find("sudu/shuxing_shu").GetComponent<UILabel>().text =NumberUtil.GetSpeedS(Math.Round(isoldier.moveSpeed.ToFloat(),3));
                // Attack speed gets a localized unit suffix appended after rounding.
                par.Find("gongsu/shuxing_shu").GetComponent<UILabel>().text = Math.Round(isoldier.attackSpeed.ToFloat(), 3) + LanguageUtil.GetText("秒");
                par.Find("shecheng/shuxing_shu").GetComponent<UILabel>().text = Math.Round(isoldier.attackRange.ToFloat(), 3) + string.Empty;
                par.Find("mubiao/shuxing_shu").GetComponent<UILabel>().text = LanguageUtil.GetText(isoldier.target);
                soldierInfo.Find("name").GetComponent<UILabel>().text = LanguageUtil.GetText(isoldier.name);
                soldierInfo.Find("des").GetComponent<UILabel>().text = LanguageUtil.GetText(isoldier.description);
                soldierInfo.Find("gongfangleixing/gongjileixing").GetComponent<UISprite>().spriteName = UISoldierPerview.GetAtkDefIcon(isoldier.weaponType, true);
                soldierInfo.Find("gongfangleixing/fangyuleixing").GetComponent<UISprite>().spriteName = UISoldierPerview.GetAtkDefIcon(isoldier.armorType, false);
            }

        }

        /// <summary>
        /// Wires the cancel, start and refresh buttons, and labels refresh with its gold cost from
        /// the client parameters.
        /// </summary>
        private void InitButtons()
        {
            UIEventListener.Get(centerTf.Find("an_quxiao").gameObject, true).onClick = ButtonCloseClick;
            //开始
            UIEventListener.Get(centerTf.Find("anniu_kaishi").gameObject, true).onClick = ButtonStartbattleClick;
            centerTf.Find("anniu_chongzhi/shu").GetComponent<UILabel>().text =
                GlobalDefinition.ClientParmeter.survivalChangeBatConfigCostGold + string.Empty;
            UIEventListener.Get(centerTf.Find("anniu_chongzhi").gameObject, true).onClick =
                ButtonRefreshBatconfigClick;
        }

        /// <summary>
        /// Checks gold locally before sending anything. On success it hides both stat panels and
        /// rebuilds the lists and models from the profile; on failure it shows the server's
        /// message.
        /// </summary>
        private void ButtonRefreshBatconfigClick(GameObject go)
        {
            if (user.gold < GlobalDefinition.ClientParmeter.survivalChangeBatConfigCostGold)
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("没有足够的金币"));
                return;
            }
            CSChangeSurvivalBatConfig csConfig = new CSChangeSurvivalBatConfig();
            csConfig.player_guid = user.player_guid;

            GTCPMessage response = GTCPMessage.CreatMsg(csConfig, new SCChangeSurvivalBatConfig(),true, delegate(GTCPMessage scMsg)
            {
                SCChangeSurvivalBatConfig sc = (SCChangeSurvivalBatConfig) scMsg.GetSCProtoB();

                string mes = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, sc.code, out mes))
                {
                    soldierInfo.gameObject.SetActive(false);
                    kingInfo.gameObject.SetActive(false);
                    InitScroll();
                    ShowKingSoldiers();
                }
                else
                {
                    Manager.ShowNewmessage(mes);
                }
            },null);
            response.SendMessage();
        }


        /// <summary>
        /// Initial sync: with id 0 no slot field is set, so the request carries only the player
        /// guid and the local setup stays unchanged. No callback is passed. The slot value
        /// _soldierSelindex+1 is 1 here, but it is ignored because id is 0.
        /// </summary>
        void UpdateBatconfig()
        {
            SendServerData(0, _soldierSelindex+1);
            ShowKingSoldiers();

        }

        void ShowKingSoldiers()
        {
            UpdateModels();
        }

        /// <summary>
        /// Draws the four slot models from the local setup; _doUpdateModel's cache check skips
        /// slots whose item is already shown.
        /// </summary>
        void UpdateModels()
        {
            SurvivalBatConfig survivalBatConfig = user.sSurvivalBatConfig;
            _doUpdateModel(survivalBatConfig.kingid, kingModelTf);
            _doUpdateModel(survivalBatConfig.use_soldier_1_id, soldier1ModelTf);
            _doUpdateModel(survivalBatConfig.use_soldier_2_id, soldier2ModelTf);
            _doUpdateModel(survivalBatConfig.use_soldier_3_id, soldier3ModelTf);

        }

        /// <summary>
        /// Returns early when parentTf already shows itemid, tracked in a UIDataCachedInt on
        /// parentTf. Otherwise it removes the old children, detaching each first so childCount
        /// drops at once, and sets a uniform scale (default 120, 90 for king icons). It then clones
        /// the cached prefab onto layer 5, centers it and sets its UI colour. itemid must be a key
        /// added by InitIunitModel.
        /// </summary>
        private void _doUpdateModel(int itemid,  Transform parentTf, int scale = 120)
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
                    Transform child = parentTf.GetChild(i);
                    child.parent = null;
                    child.gameObject.SetActive(false);
                    UnityEngine.Object.Destroy(child.gameObject);
                }
            }

            GameObject skin = _skinCachedDic[itemid];
           
            parentTf.localScale = new Vector3(scale, scale, scale);
            Transform child1 = Pools.InstantiateUI(skin.transform, parentTf);
            NGUITools.SetChildLayer(child1,5);
            child1.localPosition = new Vector3(0, 0, 0);
            // The prefab must carry a HeroFields component for this assignment to succeed.
            child1.gameObject.GetComponent<HeroFields>().colorInUI = LSData.ConvertColor(0xff4628);
        }

        /// <summary>
        /// Static, so it reads the profile itself instead of this panel's fields.
        /// </summary>
        private static void SendServerData(ulong itemid, int soldierSelindex = -1, Action<int> callback = null)
        {
            SendServerDataMsg(itemid, soldierSelindex, callback);
        }

        /// <summary>
        /// Slot 0 sends king_uid and stores the king's resolved item id locally; slots 1 to 3 send
        /// the soldier id and store it cast to int. The local setup is changed before the reply
        /// arrives, so the callback's redraw already sees it. An id of 0, or a slot outside 0 to 3,
        /// sends the request with no slot field.
        /// </summary>
        private static void SendServerDataMsg(ulong id, int soldierSelindex = -1, Action<int> callback = null)
        {
            UserProfile userProfile = UserManager.GetUserProfile();
            CSChangeSurvivalUseingBatConfig csChangeSurvivalUseingBatConfig =
                new CSChangeSurvivalUseingBatConfig();
            csChangeSurvivalUseingBatConfig.player_guid = userProfile.player_guid;
            SurvivalBatConfig survivalBatConfig = userProfile.sSurvivalBatConfig;

            if (id > 0)
            {
                if (soldierSelindex == 0)
                {
                    csChangeSurvivalUseingBatConfig.king_uid = id;
                    int itemid = userProfile.GetPKingsItem(id).itemId;
                    survivalBatConfig.kingid = itemid;
                }
                else if (soldierSelindex == 1)
                {
                    csChangeSurvivalUseingBatConfig.soldier_1_id = id;
                    survivalBatConfig.use_soldier_1_id = (int) id;
                }
                else if (soldierSelindex == 2)
                {
                    csChangeSurvivalUseingBatConfig.soldier_2_id = id;
                    survivalBatConfig.use_soldier_2_id = (int) id;
                }
                else if (soldierSelindex == 3)
                {
                    csChangeSurvivalUseingBatConfig.soldier_3_id = id;
                    survivalBatConfig.use_soldier_3_id = (int) id;
                }
            }

            // The callback runs only when the reply succeeds and a non-zero id was sent; a failed
            // reply only shows the server's message.
            GTCPMessage response = GTCPMessage.CreatMsg(csChangeSurvivalUseingBatConfig, new SCChangeSurvivalUseingBatConfig(),true, delegate(GTCPMessage scMsg)
            {
                SCChangeSurvivalUseingBatConfig sc = (SCChangeSurvivalUseingBatConfig) scMsg.GetSCProtoB();

                string mes = String.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, sc.code, out mes))
                {
                    if (id > 0)
                    {
                        if (callback != null)
                        {
                            callback(soldierSelindex);
                        }
                    }
                }
                else
                {
                    Manager.ShowNewmessage(mes);
                }
            },null);
            response.SendMessage();
        }

        /// <summary>
        /// Moves the marker to the confirmed slot's model. Turning it off and on again fires
        /// OnEnable on its components once more. Then the models are redrawn from the already
        /// updated setup.
        /// </summary>
        void SendMsgCB(int soldierSelindex)
        {
            if (soldierSelindex == 1)
            {
                selectModelPar.localPosition = soldier1ModelTf.localPosition;
            }
            else if (soldierSelindex == 2)
            {
                selectModelPar.localPosition = soldier2ModelTf.localPosition;
            }
            else if (soldierSelindex == 3)
            {
                selectModelPar.localPosition = soldier3ModelTf.localPosition;
            }
            else if (soldierSelindex == 0)
            {
                selectModelPar.localPosition = kingModelTf.localPosition;
            }
            selectModelPar.gameObject.SetActive(false);
            selectModelPar.gameObject.SetActive(true);
            ShowKingSoldiers();
        }

        /// <summary>
        /// Team mode only closes the panel; single, survival and alone modes each enter their
        /// battle; any other mode does nothing.
        /// </summary>
        private void ButtonStartbattleClick(GameObject go)
        {
            if (battletype == FightMode.TeamMode)
            {
                Close();
            }
            else if(battletype==FightMode.SingleMode)
            {
                LSBattle.EnterSingleMode();
            }
            else if (battletype == FightMode.SurvivalMode)
            {
                LSBattle.EnterSurvivalMode();
            }
            else if(battletype==FightMode.AloneMode)
            {
                LSBattle.EnterTrainMode();
            }
        }



        private void ButtonCloseClick(GameObject go)
        {
            Close();
        }

        /// <summary>
        /// Registered as the static kick handler in Create.
        /// </summary>
        public void KickClose()
        {
            Close();
        }

        /// <summary>
        /// Runs the close callback before hiding; cancel, Android escape and kicks all end here.
        /// </summary>
        void Close()
        {
            if (this.closeCallback != null)
            {
                closeCallback();
            }
            this.Hide();
        }
    }
}
