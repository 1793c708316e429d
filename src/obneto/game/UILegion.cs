/*
 * Drives the legion screen. With no legion (teamUid zero) it shows up to three recommended legions
 * fetched from the server; otherwise it shows the player's own legion with Msg, Mem and Box tabs.
 * MVFinishInit must run first: it builds the row cache, finds LegionVars, creates the
 * recommendation slots and sends the first list request, and builds the tab control that
 * InitLegionData later uses. InitLegionData is passed as the completion callback to the create,
 * edit and join dialogs, so a success reply in any of them refreshes the own-legion labels.
 * LegionUtil supplies localized enum labels and rank badge colours.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using obneto.game.tcp.pro;
using msgmodel;

namespace obneto.game
{
    /// <summary>
    /// Tab state lives in _legionSelectIndex. Member rows are pooled per tab and per player guid in
    /// cachedItems, so entering the member tab again reuses existing rows instead of instantiating
    /// new ones.
    /// </summary>
    public class UILegion : MainView
    {
        private LegionVars vars = null;
        private LegionMemVars memVars = null;
        /// <summary>
        /// Last non-null legion list received from CSReqLegionList; only its first _PushMax entries
        /// are displayed.
        /// </summary>
        private List<LegionBaseData> pushLegions = null;
        /// <summary>
        /// Fixed set of _PushMax slot clones, created once in InitPushlegionDatas and refilled on
        /// every refresh.
        /// </summary>
        private List<Transform> pushItems = null;
        private UITag legionToptag = null;
        private const int  _PushMax = 3;
        /// <summary>
        /// Starts at -1 so the first UpdateCenter call, whatever its index, passes the same-index
        /// check.
        /// </summary>
        private int _legionSelectIndex = -1;

        /// <summary>
        /// Tab indices follow the order in which topTagMsg, topTagMem and topTagBox are added to
        /// the tag list in InitButtons.
        /// </summary>
        private const int Type_Msg = 0;
        private const int Type_Mem = 1;
        private const int Type_Box = 2;

        /// <summary>
        /// key  = legionSelectIndex(int); value index = netMemData's playerGuid (ulong)
        /// </summary>
        private Dictionary<int, Dictionary<UInt64, Transform>> cachedItems = null;

        /// <summary>
        /// Order matters: cachedItems and vars must exist before InitPushlegionDatas reads vars,
        /// and before any tab switch reaches GetCachedItem.
        /// </summary>
        public override void MVFinishInit()
        {
            cachedItems = new Dictionary<int, Dictionary<ulong, Transform>>();
            vars = GetComponent<LegionVars>();
            InitPushlegionDatas();
            InitButtons();
        }

        /// <summary>
        /// Fills the own-legion panel from user.legionBase and user.legionMems, then resets to the
        /// first tab. It does nothing unless teamUid is positive and legionBase is non-null. It
        /// uses legionToptag from InitButtons, so it must not run before MVFinishInit. The member
        /// count reads as count over the configured maximum: 12 members with legionMemMaxNum 30
        /// gives "12/30".
        /// </summary>
        public void InitLegionData()
        {
            if (user.teamUid > 0 && user.legionBase != null)
            {
                memVars = vars.legionInfo.GetComponent<LegionMemVars>();
                memVars.legionName.text = user.legionBase.legionName;
                memVars.legionIcon.spriteName = user.legionBase.legionBadge;
                memVars.legionScore.text = user.legionBase.legionScore+string.Empty;
                memVars.legionType.text = user.legionBase.joinType.GetLegionJoinTypeS();
                memVars.legionLadder.text = obneto.game.tcp.pro.LanguageUtil.GetText(obneto.game.tcp.pro.ProtoItemManager.GetLadderByLevel(user.legionBase.legionCondtion).name);
                memVars.legionMemNums.text = string.Format("{0}/{1}",user.legionMems.Count,GlobalDefinition.ClientParmeter.legionMemMaxNum);
                memVars.legionWeekDonation.text = user.legionBase.weekDonation + string.Empty;
                UIEventListener.Get(memVars.ButtonLegionQuit.gameObject,true).onClick = ButtonLegionQuit;
                // The settings button appears only when the player's position value is below
                // LegionPos_Elder in the LegionPosition enum's ordering.
                memVars.ButtonLegionSetting.gameObject.SetActive(user.legionMemSelf.pos<LegionPosition.LegionPos_Elder);
                UIEventListener.Get(memVars.ButtonLegionSetting.gameObject,true).onClick = ButtonLegionEdit;
                legionToptag.SetSelectIndex(0);
                // If the first tab is already selected, UpdateCenter returns at once, so this call
                // then changes nothing visible.
                UpdateCenter(0);
            }
        }

        /// <summary>
        /// Reopens the create dialog in edit mode with the current legion data; InitLegionData runs
        /// after a successful edit to refresh the labels.
        /// </summary>
        private void ButtonLegionEdit(GameObject go){
            UILegionCreate.Create(InitLegionData,user.legionBase).Show();
        }

        /// <summary>
        /// Asks the server to remove the player from their legion. On a success code it reruns
        /// UpdateBySecond to re-pick the visible panel; otherwise it shows the message that
        /// ResponseCodeMes produced.
        /// </summary>
        private void ButtonLegionQuit(GameObject go)
        {
            var msgQuit = new CSMemLeaveLegion();
            msgQuit.leaveGuid = user.player_guid;
            GTCPMessage.CreatMsg(msgQuit, new SCMemLeaveLegion(), true, scMsg=>{
                var scq = (SCMemLeaveLegion)scMsg.GetSCProtoB();
                var mes = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, scq.code, out mes))
                {
                    UpdateBySecond();
                }
                else
                {
                    Manager.ShowNewmessage(mes);
                }
            }).SendMessage();
        }

        /// <summary>
        /// Hides the template row, clones it _PushMax times under gridPush, then requests the list.
        /// pushItems must be filled before the request so that the reply's UpdatePushLegions has
        /// slots to fill.
        /// </summary>
        private void InitPushlegionDatas()
        {
            vars.itemPush.gameObject.SetActive(false);
            pushItems = new List<Transform>();
            for (int i = 0; i < _PushMax; i++)
            {
                Transform item = Pools.InstantiateUI(vars.itemPush, vars.gridPush.transform);
                pushItems.Add(item);
            }
            ButtonLegionRefresh(null);
        }

        /// <summary>
        /// Builds the three-tab control, whose selection callback routes to UpdateCenter, then
        /// wires the refresh, create and search buttons.
        /// </summary>
        private void InitButtons()
        {
            var list = new List<GameObject>();
            list.Add(vars.topTagMsg);
            list.Add(vars.topTagMem);
            list.Add(vars.topTagBox);
            legionToptag = UITag.CreatTag(list, new Color32(210, 210, 210, 0xff), new Color32(84, 20, 28, 0xff), new Color32(255, 255, 255, 60), new Color32(254, 207, 28, 0xff), null, null, 0,
                selectIndex =>
                {
                    UpdateCenter(selectIndex);
                });
            legionToptag.SetSelectIndex(0);

            UIEventListener.Get(vars.buttonLegionPushUpdate,true).onClick = ButtonLegionRefresh;
            UIEventListener.Get(vars.buttonCreateLegion,true).onClick = ButtonLegionCreate;
            UIEventListener.Get(vars.buttonSearchLegion,true).onClick = ButtonLeagionSearch;
        }

        /// <summary>
        /// Shows exactly one of the two panels: legionInfo when teamUid is non-zero, legionPush
        /// when it is zero. The null check covers calls that arrive before MVFinishInit has set
        /// vars.
        /// </summary>
        public override void UpdateBySecond()
        {
            if (vars != null)
            {
                vars.legionInfo.SetActive(user.teamUid!=0);
                vars.legionPush.SetActive(!(user.teamUid!=0));
            }
        }

        /// <summary>
        /// Switches the visible centre panel to the given tab and, for the member tab only,
        /// rebuilds the member list. Repeating the current index is a no-op, so the list is rebuilt
        /// only when the member tab is entered from another tab.
        /// </summary>
        private void UpdateCenter(int index)
        {
            if (_legionSelectIndex == index)
            {
                return;
            }
            _legionSelectIndex = index;
            Debug.Log("_legionSelectIndex = "+_legionSelectIndex);
            vars.centerMsg.SetActive(_legionSelectIndex==0);
            vars.centerMem.SetActive(_legionSelectIndex==1);
            vars.centerBox.SetActive(_legionSelectIndex==2);

            switch (index)
            {
                case Type_Msg:

                    break;
                case Type_Mem:
                    UpdateMems();
                    break;
                case Type_Box:

                    break;
            }
        }

        /// <summary>
        /// Lays out one row per entry in user.legionMems, in list order. Rows shown last time for
        /// this tab are hidden first. Each member's row is then fetched by player guid from the
        /// cache, refilled and reactivated, while rows for guids no longer listed stay hidden. The
        /// rank text is i + 1 and the badge colour comes from SetRankSpriteColor. Clicking a row
        /// looks up that player and opens UIPlayerInfo with the reply.
        /// </summary>
        private void UpdateMems()
        {
            var sample = vars.itemLegionMem;
            Dictionary<UInt64, Transform> shown;
            if (cachedItems.TryGetValue(_legionSelectIndex, out shown)) foreach (var old in shown.Values) old.gameObject.SetActive(false);
            for (int i = 0; i < user.legionMems.Count; i++)
            {
                var netMemData = user.legionMems[i];
                var item = GetCachedItem(netMemData.playerGuid, sample, vars.gridLegionMem.transform);
                var memItem = item.GetComponent<LegionMemVars>();
                memItem.memName.text = netMemData.playerName;
                memItem.memCountry.CountryId = netMemData.country;
                memItem.memIcon.spriteName = netMemData.headId;
                memItem.memDonation.text = netMemData.weekDonation + string.Empty;
                memItem.memPos.text = netMemData.pos.GetLegionPosS();
				obneto.game.model.ILadder memLadder = obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.ILadder>(netMemData.ladderId);
				LadderInfoLogic.InitLadderLabel(memItem.memLadder.gameObject,memLadder,2,netMemData.ladderStar);
                memItem.memPlayerguid = netMemData.playerGuid;
                memItem.memIndex.text = i + 1 + string.Empty;
                LegionUtil.SetRankSpriteColor(memItem.memIndexBG, i);
                ButtonMsgSub.InitBMSButton(item.gameObject, netMemData.playerGuid, 3,
                scPB =>
                {
                    var scSsu = (SCSearchUser)scPB;
                    UIPlayerInfo.Create(scSsu.seatchuser, scSsu.like).Show();
                });
                item.gameObject.SetActive(true);
            }
            // The template itself is kept inactive so it never shows as an extra row in the grid.
            sample.gameObject.SetActive(false);
            // Re-lays the grid after rows were shown or hidden above.
            vars.gridLegionMem.Reposition();
        }

        /// <summary>
        /// Returns the row for playerGuid under the current tab index. On first use it creates the
        /// tab's dictionary and clones the template under parent. A guid seen before always gets
        /// the same Transform back.
        /// </summary>
        private Transform GetCachedItem(UInt64 playerGuid, Transform item, Transform parent)
        {
            if (!cachedItems.ContainsKey(_legionSelectIndex))
            {
                var newitems = new Dictionary<UInt64, Transform>();
                cachedItems.Add(_legionSelectIndex, newitems);
            }
            var items = cachedItems[_legionSelectIndex];
            if (!items.ContainsKey(playerGuid))
            {
                var newitem = Pools.InstantiateUI(item, parent);
                items.Add(playerGuid, newitem);
            }
            var rs_item = items[playerGuid];
            return rs_item;
        }

        /// <summary>
        /// Opens the dialog in create mode; a successful creation calls InitLegionData.
        /// </summary>
        private void ButtonLegionCreate(GameObject go)
        {
            UILegionCreate.Create(InitLegionData).Show();
        }

        private void ButtonLeagionSearch(GameObject go)
        {
            var inputstr = vars.searchInputLegion.GetComponent<UIInput>().value;
            Debug.Log("name = " + inputstr);
        }

        /// <summary>
        /// Requests the recommended legion list; go is not read, so InitPushlegionDatas can pass
        /// null. A reply with a null legionList leaves the previous list and slots untouched.
        /// </summary>
        private void ButtonLegionRefresh(GameObject go)
        {
            var msgSearchLegionBase = new CSReqLegionList();
            msgSearchLegionBase.player_guid = user.player_guid;
            GTCPMessage.CreatMsg(msgSearchLegionBase, new SCReqLegionList(),
                true,
                scMsg =>
                {
                    var scMsb = (SCReqLegionList)scMsg.GetSCProtoB();
                    if (scMsb.legionList != null)
                    {
                        pushLegions = scMsb.legionList;
                        UpdatePushLegions();
                    }
                }
             , null).SendMessage();
        }

        /// <summary>
        /// Fills slot i from pushLegions[i] and hides slots past the end of the list. For example,
        /// two legions fill slots 0 and 1 and hide slot 2, and legions beyond _PushMax are not
        /// shown. An empty list changes nothing, so the slots keep their previous content. Each
        /// filled slot stores its legion guid and gets ButtonLegionInfo as its click handler.
        /// </summary>
        private void UpdatePushLegions()
        {
            if (pushLegions != null && pushLegions.Count > 0)
            {
                for(int i = 0; i < pushItems.Count; i++)
                {
                    var item = pushItems[i];
                    if (i < pushLegions.Count)
                    {
                        var pushLegion = pushLegions[i];
                        item.gameObject.SetActive(true);
                        var vars = item.GetComponent<PushLegionsVars>();
                        vars.legionIcon.spriteName = pushLegion.legionBadge;
                        vars.legionName.text = pushLegion.legionName;
                        vars.legionLimit.text = pushLegion.joinType.GetLegionJoinTypeS();
                        vars.legionTeamNums.text = string.Format("{0}/{1}", pushLegion.legionMemNum, GlobalDefinition.ClientParmeter.legionMemMaxNum);
                        vars.legionPoints.text = pushLegion.legionScore + string.Empty;
                        vars.legionId = pushLegion.legionGuid;
                        UIEventListener.Get(vars.gameObject,true).onClick = ButtonLegionInfo;
                    }
                    else
                    {
                        item.gameObject.SetActive(false);
                    }
                }
                vars.gridPush.Reposition();
            }
        }

        /// <summary>
        /// go is the clicked slot, so its PushLegionsVars carries the legion guid. On success the
        /// returned legion data and member list open UILegionInfo, whose successful join calls
        /// InitLegionData.
        /// </summary>
        private void ButtonLegionInfo(GameObject go)
        {
            var legionId = go.GetComponent<PushLegionsVars>().legionId;
            var msgSearchLegion = new CSSearchLegion();
            msgSearchLegion.playerGuid = user.player_guid;
            msgSearchLegion.legionGuid = legionId;
            GTCPMessage.CreatMsg(msgSearchLegion,
                new SCSearchLegion(), true, scM =>
                {
                    var scSearchBase = (SCSearchLegion)scM.GetSCProtoB();
                    var mes = string.Empty;
                    if (ResponseCodeUtil.ResponseCodeMes(scM, scSearchBase.code, out mes))
                    {
                        UILegionInfo.Create(scSearchBase.legionData, scSearchBase.memInfos,InitLegionData).Show();
                    }
                    else
                    {
                        Manager.ShowNewmessage(mes);
                    }
                }).SendMessage();
        }
    }
    

    /// <summary>
    /// Extension helpers that turn legion enums into localized labels and colour the rank badges.
    /// </summary>
    public static class LegionUtil
    {
        /// <summary>
        /// Maps each of the three listed join types to a LanguageUtil text; any other value yields
        /// an empty string.
        /// </summary>
        public static string GetLegionJoinTypeS(this LegionJoinType type)
        {
            var rs = string.Empty;
            switch (type)
            {
                case LegionJoinType.LJT_Anyone:
                    rs = LanguageUtil.GetText("任何人可加入");
                    break;
                case LegionJoinType.LJT_Review:
                    rs = LanguageUtil.GetText("需要批准");
                    break;
                case LegionJoinType.LJT_Reuse:
                    rs = LanguageUtil.GetText("不可加入");
                    break;
                default:
                    break;
            }
            return rs;
        }

        /// <summary>
        /// Same mapping for the four listed member positions; an unlisted value yields an empty
        /// string.
        /// </summary>
        public static string GetLegionPosS(this LegionPosition pos)
        {
            var rs = string.Empty;
            switch (pos)
            {
                case LegionPosition.LegionPos_Chief:
                    rs = LanguageUtil.GetText("军团长");
                    break;
                case LegionPosition.LegionPos_DeputyChief:
                    rs = LanguageUtil.GetText("副军团长");
                    break;
                case LegionPosition.LegionPos_Elder:
                    rs = LanguageUtil.GetText("长老");
                    break;
                case LegionPosition.LegionPos_Mem:
                    rs = LanguageUtil.GetText("成员");
                    break;
            }
            return rs;
        }

        /// <summary>
        /// Indexes 0, 1 and 2 each get their own top and bottom gradient colours; any other index
        /// turns the gradient off and uses one flat colour. The first three branches only set
        /// gradient colours and leave applyGradient as it was.
        /// </summary>
        public static void SetRankSpriteColor(this UISprite sprite, int rankIndex)
        {
            if (rankIndex == 0)
            {
                sprite.gradientTop = new Color32(251, 255, 0, 0xff);
                sprite.gradientBottom = new Color32(255, 121, 0, 0xff);
            }
            else if (rankIndex == 1)
            {
                sprite.gradientTop = new Color32(248, 248, 248, 0xff);
                sprite.gradientBottom = new Color32(130, 171, 195, 0xff);
            }
            else if (rankIndex == 2)
            {
                sprite.gradientTop = new Color32(255, 208, 182, 0xff);
                sprite.gradientBottom = new Color32(144, 86, 41, 0xff);
            }
            else
            {
                sprite.applyGradient = false;
                sprite.color = new Color32(221, 240, 221, 0xff);
            }
        }
    }
}
