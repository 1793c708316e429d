/*
 * Runs the fight-mode panel on the main screen and two small popups it opens. MVFinishInit finds
 * the child transforms and shows one of two sets of mode entries depending on
 * Const.IsXSH_Dataosha. It then wires the click handlers and calls UpdateBySecond once to fill in
 * the initial state. UpdateBySecond refreshes, in order, the box slots, the red-packet countdown,
 * the mode locks, the first-charge button and the ladder gift. It then accepts any pending team
 * invite and shows a ladder-reset popup that ShowInheritLadder left in a static field. The mode
 * buttons check the player's ladder level against config limits and whether matching is running
 * before opening unit selection. UIFightModeDes shows rule text for one mode, and
 * UIFirstchargeGift fills up to three reward slots from config.
 */
using UnityEngine;
using msgmodel;
using obneto.game.tcp.pro;
using System.Collections.Generic;
using obneto.game.ls;
using System;
using obneto.game.model;

namespace obneto.game
{
    //匹配界面
    public class UIFightMode: MainView
    {
        private Transform chatTF;
        private Transform boxTF;
        private Transform centerTF;
        private Transform redbagButton;
        private Transform redbagTF;
        private Animation showAnim;
        private UILabel boxTimer;
        private UILabel redbagNum;
        private UILabel redbagCD;
        private UILabel redbagTime;
        private UILabel dataoshaName;
        private UIGrid boxGrid;
        /// <summary>
        /// Slot transforms held in the same order as user.openboxs. UpdateOpenbox and
        /// ButtonShowopenBoxClick index both lists with the same i, so they must stay the same
        /// length.
        /// </summary>
        private List<Transform> _boxTf;
        private Transform lockerTeam;
        private Transform lockerSurvival;
        private Transform fristChargeGift;
        private Transform day7Gift;
        private Transform ladderGift;
        private bool ladderGiftSent;//过期只通知一次
        ///------------------------culture10--------------------------
        private Transform lockerXSHTeam;
        ///------------------------culture10--------------------------

        private static DSCPlayerInheritLadder inheritLadderData = null;
        
        /// <summary>
        /// Sets every transform and label field that the update methods dereference, so it must run
        /// before UpdateBySecond or any handler fires.
        /// </summary>
        public override void MVFinishInit()
        {
            centerTF = Find("center");
            showAnim = centerTF.GetComponent<Animation>();
            chatTF = Find("center/liaotian");
            boxTF = Find("center/bxwei");
            // Needs boxTF from the line above, because InitBoxes looks up slots beneath it and
            // then draws them immediately.
            InitBoxes();
            Transform dataosha = Find("center/dataosha_anim/dataosha");
            dataoshaName = dataosha.Find("txt").GetComponent<UILabel>();
            ///------------------------culture10--------------------------
            dataoshaName.text = GlobalDefinition.ClientParmeter.isSurvivalRedPacketOpen ? LanguageUtil.GetText("生存模式红包版") : LanguageUtil.GetText("生存模式");
            ///------------------------culture10--------------------------
            //redbag init
            redbagTF = dataosha.Find("hongbao");
            // The red-packet group is shown only when the survival red-packet event is enabled in
            // config; UpdateRedbag hides it again each tick if the flag is off.
            redbagTF.gameObject.SetActive(GlobalDefinition.ClientParmeter.isSurvivalRedPacketOpen);
            redbagButton = redbagTF.Find("an_hongbao");
            redbagNum = redbagButton.Find("shu_hongbao").GetComponent<UILabel>();
            redbagCD = redbagTF.Find("time_txt").GetComponent<UILabel>();
            redbagTime = redbagTF.Find("txt1").GetComponent<UILabel>();
            // The remaining-count label is written only here, so it shows the value from when the
            // panel was built.
            redbagTime.text = LanguageUtil.GetFormatText("红包活动剩余次数", user.curRemainCount + string.Empty);
            lockerTeam = Find("center/tuanzhan_anim/tuanzhan/suo");
            ///------------------------culture10--------------------------
            lockerXSHTeam = Find("center/tuanzhan_new_anim/tuanzhan/suo");
            ///------------------------culture10--------------------------
            lockerSurvival = dataosha.Find("suo");

            ///------------------------culture10--------------------------
            #region XSH_Dataosha
            Find("center/dataosha_new_anim/ziyou").gameObject.SetActive(Const.IsXSH_Dataosha);
            // The new-layout entries are shown when IsXSH_Dataosha is set, and the old layout
            // below is shown when it is not. Both sets get click handlers, and only the active set
            // can be clicked.
            Find("center/tuanzhan_new_anim/tuanzhan").gameObject.SetActive(Const.IsXSH_Dataosha);
            // The new survival and team buttons reuse the same handlers as the old layout, so the
            // ladder and matching checks are shared.
            UIEventListener.Get(Find("center/dataosha_new_anim/ziyou").gameObject).onClick = ButSurvivalbattleClick;
            UIEventListener.Get(Find("center/tuanzhan_new_anim/tuanzhan").gameObject).onClick = BuTeambattleClick;
            UIEventListener.Get(Find("center/dataosha_new_anim/ziyou/an_shuoming").gameObject).onClick = ButSurvivalbattleDesClick;
            UIEventListener.Get(Find("center/tuanzhan_new_anim/tuanzhan/an_shuoming").gameObject).onClick = BuTeambattleDesClick;
            #endregion

            // The old-layout free, team, survival and practice entries are hidden in the XSH
            // layout.
            Find("center/ziyou_anim/ziyou").gameObject.SetActive(!Const.IsXSH_Dataosha);
            Find("center/tuanzhan_anim/tuanzhan").gameObject.SetActive(!Const.IsXSH_Dataosha);
            Find("center/dataosha_anim/dataosha").gameObject.SetActive(!Const.IsXSH_Dataosha);
            Find("center/danji_anim/danji").gameObject.SetActive(!Const.IsXSH_Dataosha);

            UIEventListener.Get(Find("center/ziyou_anim/ziyou").gameObject).onClick = ButFreebattleClick;
            UIEventListener.Get(Find("center/tuanzhan_anim/tuanzhan").gameObject).onClick = BuTeambattleClick;
            UIEventListener.Get(Find("center/dataosha_anim/dataosha").gameObject).onClick = ButSurvivalbattleClick;
            UIEventListener.Get(Find("center/danji_anim/danji").gameObject).onClick = ButAlonebattleClick;

            UIEventListener.Get(Find("center/ziyou_anim/ziyou/an_shuoming").gameObject).onClick = ButFreebattleDesClick;
            UIEventListener.Get(Find("center/tuanzhan_anim/tuanzhan/an_shuoming").gameObject).onClick = BuTeambattleDesClick;
            UIEventListener.Get(Find("center/dataosha_anim/dataosha/an_shuoming").gameObject).onClick = ButSurvivalbattleDesClick;
            UIEventListener.Get(Find("center/danji_anim/danji/an_shuoming").gameObject).onClick = ButAlonebattleDesClick;
            ///------------------------culture10--------------------------

            UIEventListener.Get(redbagButton.gameObject).onClick = ButRedpacketDesClick;
            UIEventListener.Get(Find("center/liaotian/di").gameObject).onClick = ButChatClick;
            // Routes the latest chat message to UpdateMainChatShow; OnDestroy clears this
            // callback.
            ChatManager.GetInstance().SetMainShowCallback(UpdateMainChatShow);
            // With autoplay off, showAnim plays only when started elsewhere. While it plays,
            // UpdateBySecond does nothing.
            Find("center").GetComponent<Animation>().playAutomatically = false;
            fristChargeGift = Find("center/an_shouchong");
            // Hidden once the player has charged; UpdateRightButs repeats this check every tick.
            fristChargeGift.gameObject.SetActive(!user.hasCharged);
            day7Gift = Find("center/an_7ri");
            ladderGift = Find("center/an_duanweilibao");
            // The ladder gift button appears only when ladderGift_state is 1; UpdateLadderGift
            // re-applies this each tick.
            ladderGift.gameObject.SetActive(user.ladderGift_state == 1);
            UIEventListener.Get(day7Gift.gameObject).onClick = But7RiClick;
            UIEventListener.Get(fristChargeGift.gameObject).onClick = ButFirstChargeClick;
            UIEventListener.Get(ladderGift.gameObject).onClick = ButLadderGiftClick;
            //初始化宝箱状态
            UpdateBySecond();
            Update7Daygift();
        }

        /// <summary>
        /// Requests the ladder gift from the server once per panel instance, when server time
        /// reaches ladderGift_activetime. For example, with activetime 1000 the request goes out on
        /// the first tick where time is 1000 or more. An activetime of 0 or less never triggers it.
        /// A new panel instance starts with ladderGiftSent false.
        /// </summary>
        private void UpdateLadderGift()
        {
            ladderGift.gameObject.SetActive(user.ladderGift_state == 1);
            if (!ladderGiftSent && TimeUtil.GetCurrentServerTimeSecond() >= user.ladderGift_activetime && user.ladderGift_activetime > 0)
            {
                ladderGiftSent = true;
                GTCPMessage.CreatMsg(new CSLadderGift() { player_guid = user.player_guid }).SendMessage();
            }
        }

        /// <summary>
        /// Shows the red dot on the 7-day button if any day is in the CanGet state; an empty list
        /// hides it. It is also passed to UI7DayGift as a callback so the dot can be refreshed from
        /// that popup.
        /// </summary>
        private void Update7Daygift()
        {
            List<Day7GiftState> dayGifts = user.day7Gifts;
            bool needreciveGift = false;
            for (int i = 0; i < dayGifts.Count; i++)
            {
                Day7GiftState state = dayGifts[i];
                if (state == Day7GiftState.Day7GiftState_CanGet)
                {
                    needreciveGift = true;
                    break;
                }
            }
            day7Gift.Find("tishi").gameObject.SetActive(needreciveGift);
        }

        /// <summary>
        /// Consumes a team-battle invite left in UITeamBattleReady's static fields, polled every
        /// second. The fields are cleared before the guide check, so an invite that arrives during
        /// the guide is dropped, not retried later.
        /// </summary>
        private void OnEnterEvent()
        {
            if (UITeamBattleReady.Enter_BattleTeamId > 0)
            {
                ulong guid = UITeamBattleReady.Enter_BattleLeaderguid;
                int teamid = UITeamBattleReady.Enter_BattleTeamId;
                UITeamBattleReady.Enter_BattleLeaderguid = 0;
                UITeamBattleReady.Enter_BattleTeamId = 0;
                if (UIMainGuide.IsGuiding)
                {
                    UnityEngine.Debug.Log("IsGuiding return enter teambattle");
                    return;
                }
                UnityEngine.Debug.Log("Enter_BattleLeaderguid:" + guid + " Enter_BattleTeamId" + teamid);
                // Replies yes to the invite with the stored leader guid and team id.
                UIInvitedJoin.SendMsg(CSInviteReply.Type.Yes, guid, teamid);
            }
        }

        /// <summary>
        /// Stores the data in a static field. The next UpdateBySecond on a panel shows
        /// UILadderReset and clears it, and a second call before that replaces the first.
        /// </summary>
        internal static void ShowInheritLadder( DSCPlayerInheritLadder obj )
        {
            inheritLadderData = obj;
        } 
        
        private void ClearInheritLadder()
        {
            inheritLadderData = null;
        }

        void But7RiClick( GameObject go )
        {
            // Passes Update7Daygift so the red dot reflects gifts claimed in the popup.
            UI7DayGift.Create(Update7Daygift).Show();
        }

        void ButLadderGiftClick( GameObject go )
        {
            // Hides the ladder gift's red dot as soon as the popup is opened.
            ladderGift.Find("tishi").gameObject.SetActive(false);
            UILadderGift.Create().Show();
        }

        void ButFirstChargeClick( GameObject go )
        {
            // Hides the first-charge red dot as soon as the popup is opened.
            fristChargeGift.Find("tishi").gameObject.SetActive(false);
            UIFirstchargeGift.Create().Show();
        }

        void ButRedpacketDesClick( GameObject go )
        {
            UIRedpacketsDes.Create().Show();
        }

        /// <summary>
        /// Places a tip 80 units above the clicked button in its parent's local space. The point is
        /// converted to world space, then to screen space through the MainUI camera, where
        /// UIMainTip is positioned.
        /// </summary>
        void ButBattleboxDesClick(GameObject go)
        {
            Vector2 pos = new Vector2(go.transform.localPosition.x, go.transform.localPosition.y + 80f);
            Vector3 worldPosition = Manager.GetUI<MainUI>().camera.WorldToScreenPoint(go.transform.parent.TransformPoint(pos));
            UIMainTip.Create(LanguageUtil.GetText("战利品_提示语"), worldPosition).Show();
        }

        /// <summary>
        /// Collects one slot transform per box in user.openboxs, named bx_wei0, bx_wei1 and so on.
        /// The slot count is fixed at this moment, and the boxes are then drawn once.
        /// </summary>
        private void InitBoxes()
        {
            List<BoxOpen> openboxs = user.openboxs;
            _boxTf = new List<Transform>();
            for (int i = 0; i < openboxs.Count; i++)
            {
                Transform boxtf = boxTF.Find("bxgrid/bx_wei" + i);
                _boxTf.Add(boxtf);
            }
            UpdateOpenbox();
        }

        /// <summary>
        /// Counts down to nextStartTime in server seconds. For example, 3725 seconds left gives
        /// hour 3725/3600 = 1, min (3725/60)%60 = 2 and second 5. Hours are not wrapped at 24. At
        /// zero or below it shows the open-now text. The color tag wraps only the time digits.
        /// </summary>
        public void UpdateRedbag()
        {
            if (GlobalDefinition.ClientParmeter.isSurvivalRedPacketOpen)
            {
                int curtime = TimeUtil.GetCurrentServerTimeSecond();
                int lefttime = user.nextStartTime - curtime;
                if (lefttime > 0)
                {
                    //更新倒计时
                    int hour = lefttime / 3600;
                    int min = (lefttime / 60) % 60;
                    int second = lefttime % 60;
                    redbagCD.text = string.Format("{0} [53FF00FF]{1}:{2}:{3}[-]",
                        LanguageUtil.GetText("红包活动倒计时"),
                        NumberUtil.GetDoubleIntNumS(hour),
                        NumberUtil.GetDoubleIntNumS(min),
                        NumberUtil.GetDoubleIntNumS(second)
                        );
                }
                else
                {
                    redbagCD.text = LanguageUtil.GetText("红包大逃杀开放中");
                }
                // The packet count is refreshed every tick whether or not the countdown is
                // running.
                redbagNum.text = string.Format("x{0}", user.curRedBagCount); ;
            }
            else
            {
                // Turning the flag off at runtime hides the whole red-packet group.
                redbagTF.gameObject.SetActive(false);
            }
        }

        public override void UpdateBySecond()
        {
            // Skips every refresh, including the invite and ladder-reset checks, while the intro
            // animation plays; they resume on the next tick after it stops.
            if (showAnim.isPlaying) return;
            UpdateOpenbox();
            UpdateRedbag();
            UpdateBattleLock();
            UpdateRightButs();
            UpdateLadderGift();
            OnEnterEvent();
            // Shown here, not in ShowInheritLadder, so the popup opens only once a panel is active
            // and idle.
            if(inheritLadderData != null)
            {
                UILadderReset.Create(inheritLadderData).Show();
                ClearInheritLadder();
            }
        }

        private void UpdateRightButs()
        {
            // Guarded because this can run before the field is set.
            if(fristChargeGift != null)
            fristChargeGift.gameObject.SetActive(!user.hasCharged);
        }

        /// <summary>
        /// Locks team mode when the player's ladder level is below the configured limit, for
        /// example level 3 against limit 5. The same result drives both layouts' team locks.
        /// Survival stays locked unless survival is open and the level reaches its own limit, so
        /// closing survival shows the lock even for high-ranked players.
        /// </summary>
        private void UpdateBattleLock()
        {
            ILadder limitL = ProtoItemManager.getIItem<ILadder>(GlobalDefinition.ClientParmeter.teamBattleLadderLimit);
            ILadder userL = ProtoItemManager.getIItem<ILadder>(user.ladderId);
            lockerTeam.gameObject.SetActive(userL.level < limitL.level);
            ///------------------------culture10--------------------------
            lockerXSHTeam.gameObject.SetActive(userL.level < limitL.level);
            ///------------------------culture10--------------------------
            limitL = ProtoItemManager.getIItem<ILadder>(GlobalDefinition.ClientParmeter.survivalBattleLadderLimit);
            bool isOk = false;
            if(GlobalDefinition.ClientParmeter.isSurvivalOpen && userL.level >= limitL.level) isOk = true;
            lockerSurvival.gameObject.SetActive(!isOk);
        }

        private void UpdateOpenbox()
        {
            // In the XSH layout, or with no slots, boxes are not drawn and the slot handlers set
            // below are never wired.
            if (Const.IsXSH_Dataosha || _boxTf.Count == 0)
                return;
            int nowTime = TimeUtil.GetCurrentServerTimeSecond();
            int openingIndex = -1;
            // Finds the first box that is unlocking with its open time still in the future. Only
            // that box shows a countdown.
            for (int i = 0; i < user.openboxs.Count; i++)
            {
                BoxOpen box = user.openboxs[i];
                if (box.boxState == (int)BoxState.opening && box.openTime > nowTime)
                {
                    openingIndex = i;
                    break;
                }
            }
            // Each slot shows one state. The unlocking box shows jiesuozhong, and locked boxes
            // show weijiesuo while another unlocks or jiesuo when none does. A box whose timer has
            // elapsed shows dakai, and an idle box shows the empty text. For example, [opening 100
            // s ahead, locked, idle] gives jiesuozhong, weijiesuo and kong_txt.
            for (int i = 0; i < user.openboxs.Count; i++)
            {
                BoxOpen box = user.openboxs[i];
                Transform itf = _boxTf[i];
                Transform weijiesuotf = itf.Find("weijiesuo");
                Transform jiesuotf = itf.Find("jiesuo");
                Transform jiesuozhongtf = itf.Find("jiesuozhong");
                Transform dakaitf = itf.Find("dakai");
                Transform kong_txttf = itf.Find("kong_txt");
                Transform boxtf = itf.Find("box");
                weijiesuotf.gameObject.SetActive(box.boxState == (int)BoxState.locked && i != openingIndex && openingIndex != -1);
                jiesuotf.gameObject.SetActive(box.boxState == (int)BoxState.locked && openingIndex == -1);
                jiesuozhongtf.gameObject.SetActive(box.boxState == (int)BoxState.opening && i == openingIndex);
                dakaitf.gameObject.SetActive(box.boxState == (int)BoxState.opening && box.openTime <= nowTime);
                kong_txttf.gameObject.SetActive(box.boxState == (int)BoxState.idle);
                boxtf.gameObject.SetActive((box.boxState != (int)BoxState.idle));
                // Only a box that is ready to open animates.
                boxtf.GetComponent<Animation>().enabled = dakaitf.gameObject.activeSelf;
                // Hides every box model so that only the one matching the box color is shown
                // below.
                for (int ii = 0; ii < boxtf.childCount; ii++)
                {
                    boxtf.GetChild(ii).gameObject.SetActive(false);
                }
                //fz, cs
                IBox iBox = (box.itemId > 0)? ProtoItemManager.getIItem<IBox>(box.itemId) : null;
                if (iBox != null)
                {
                    // Locked slots show the box type's full unlock duration, not a remaining time.
                    string timeStr = TimeUtil.GetCDTimeS(iBox.openTime);
                    BoxColor color = (BoxColor)iBox.color;
                    string boxgoname = BoxUtil.GetBoxGoName(color);
                    boxtf.Find(boxgoname).gameObject.SetActive(true);
                    if (weijiesuotf.gameObject.activeSelf)
                    {
                        weijiesuotf.Find("time_txt").GetComponent<UILabel>().text = timeStr;
                    }

                    if (jiesuotf.gameObject.activeSelf)
                    {
                        jiesuotf.Find("time_txt").GetComponent<UILabel>().text = timeStr;
                    }

                    if (jiesuozhongtf.gameObject.activeSelf)
                    {
                        // Remaining unlock time split the same way as the red-packet timer.
                        int cd = (box.openTime - nowTime);
                        int hour = cd / 3600;
                        int min = (cd / 60) % 60;
                        int second = cd % 60;
                        jiesuozhongtf.Find("time_txt").GetComponent<UILabel>().text = NumberUtil.GetDoubleIntNumS(hour) + ":" + NumberUtil.GetDoubleIntNumS(min) + ":" + NumberUtil.GetDoubleIntNumS(second);

                        // Crystal cost is one per started 600 seconds left. For example, 601
                        // seconds gives 601/600 = 1.0017, which rounds up to 2, and exactly 600
                        // gives 1.
                        int needcrystal = (int)Mathf.Ceil((box.openTime - nowTime) / 600.0f);
                        jiesuozhongtf.Find("ziyuan_txt").GetComponent<UILabel>().text = needcrystal + "";
                    }

                    //last:
                    GameObject tgo = itf.gameObject;
                    // Stores the slot index on the slot object so the shared click handler knows
                    // which box was tapped.
                    UIDataCachedInt.Get(tgo).intvalue = i;
                    UIEventListener.Get(tgo).onClick = ButtonShowopenBoxClick;
                }
            }
        }

        /// <summary>
        /// Idle boxes ignore taps. A box whose unlock time has passed is opened on the server at
        /// once. Any other box opens the UIOpenBox popup for that index.
        /// </summary>
        private void ButtonShowopenBoxClick(GameObject go)
        {
            int boxindex = UIDataCachedInt.Get(go).intvalue;
            BoxOpen box = user.openboxs[boxindex];
            if (box.boxState == (int)BoxState.idle)
            {
                return;
            }

            if (box.boxState == (int)BoxState.opening &&
                box.openTime <= TimeUtil.GetCurrentServerTimeSecond())
            {
                BoxOpen gdBox = user.openboxs[boxindex];
                IBox iBox = ProtoItemManager.getIItem<IBox>(gdBox.itemId);
                // The color is read before the request so the reward animation matches the box
                // even if the box data changes by the time the reply arrives.
                BoxColor color = (BoxColor)iBox.color;
                GTCPMessage.CreatMsg(new CSOpenBox() { player_guid = user.player_guid, box_guid = gdBox.uid }, new SCOpenBox(), true, (scMsg) =>
                {
                    SCOpenBox sCMsg = (SCOpenBox)scMsg.GetSCProtoB();
                    string mes;
                    // On success the reward list plays in the color animation; otherwise the
                    // message text from ResponseCodeMes is shown.
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, sCMsg.code, out  mes))
                    {
                        UIOpenboxAnimColor.Create(sCMsg.boxRewardList, color).Show();
                    }
                    else
                    {
                        Manager.ShowNewmessage(mes);
                    }
                }).SendMessage();
            }
            else
            {
                UIOpenBox.Create(boxindex).Show();
            }
        }

        void ButSurvivalbattleDesClick( GameObject go )
        {
            UIFightModeDes.Create(FightMode.SurvivalMode).Show();
        }
        void BuTeambattleDesClick( GameObject go )
        {
            UIFightModeDes.Create( FightMode.TeamMode ).Show();
        }
        void ButFreebattleDesClick( GameObject go )
        {
            UIFightModeDes.Create( FightMode.SingleMode ).Show();
        }

        /// <summary>
        /// Ignores null. It first hides the ladder and country icons. A player message with a known
        /// ladder shows both icons and name: content. A GM message shows the localized
        /// system-broadcast prefix with its text id formatted by its arguments. Any other message
        /// leaves the icons hidden and the previous text in place.
        /// </summary>
        private void UpdateMainChatShow(ChatContent obj)
        {
            if (obj != null)
            {
                this.chatTF.Find("duanwei").gameObject.SetActive(false);
                this.chatTF.Find("dingwei").gameObject.SetActive(false);
                if (obj.ladder_id > 0)
                {
                    ILadder ladder = ProtoItemManager.getIItem<ILadder>(obj.ladder_id);
                    if (ladder != null)
                    {
                        //有段位的
                        this.chatTF.Find("duanwei").gameObject.SetActive(true);
                        this.chatTF.Find("dingwei").gameObject.SetActive(true);
                        this.chatTF.Find("dingwei").GetComponent<IUCountryIcon>().CountryId = obj.country;
                        LadderInfoLogic.InitLadderLabel(this.chatTF.Find("duanwei").gameObject, ladder);
                        string str = string.Format("{0}:[D6A863]{1}[-]", obj.name, obj.chat_content); ;
                        this.chatTF.Find("txt").GetComponent<UILabel>().text = str;
                    }
                }
                else if (ChatUtil.IsGMContent(obj))
                {
                    string str = string.Format("{0}:[D6A863]{1}[-]", LanguageUtil.GetText("系统广播"), LanguageUtil.GetFormatText(obj.textid, obj.textcontent.ToArray()));
                    this.chatTF.Find("txt").GetComponent<UILabel>().text = str;
                }
            }
        }

        private void OnDestroy()
        {
            // Removes the callback so ChatManager stops calling into this destroyed panel.
            ChatManager.GetInstance().SetMainShowCallback(null);
        }

        void ButChatClick( GameObject go )
        {
            UIChat.Create().Show();
        }

        /// <summary>
        /// Blocks below the team ladder limit and names the required rank. It also blocks while
        /// matching for any other mode. Matching already in team mode passes through to UIMain's
        /// handler.
        /// </summary>
        void BuTeambattleClick(GameObject go)
        {
            ILadder limitL = ProtoItemManager.getIItem<ILadder>(GlobalDefinition.ClientParmeter.teamBattleLadderLimit);
            ILadder userL = ProtoItemManager.getIItem<ILadder>(user.ladderId);
            if (userL.level < limitL.level)
            {
                string mes = string.Format(LanguageUtil.GetText("达到{0}段位解锁团战模式"), LanguageUtil.GetText(limitL.name));
                Manager.ShowNewmessage(mes);
                return;
            }
            if (UISurvivalMatching.IsMatching() &&
                UISurvivalMatching.GetMatchingtype() != CSReqFight.Type.TeamMode)
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("正在匹配中…无法进行此操作"));
            }
            else
            {
                UIMain.GetUIMain().ButtonTeamBattleClick(go);
            }
        }

        /// <summary>
        /// Checks run in order: ladder limit, then whether survival is open, then whether any
        /// matching is running. Only then does the XSH layout open unit selection, while the old
        /// layout enters survival directly.
        /// </summary>
        void ButSurvivalbattleClick( GameObject go )
        {
            ILadder limitL = ProtoItemManager.getIItem<ILadder>(GlobalDefinition.ClientParmeter.survivalBattleLadderLimit);
            ILadder userL = ProtoItemManager.getIItem<ILadder>(user.ladderId);
            if (userL.level < limitL.level)
            {
                string mes = string.Format(LanguageUtil.GetText("达到{0}段位解锁生存模式"), LanguageUtil.GetText(limitL.name));
                Manager.ShowNewmessage(mes);
                return;
            }
            if (!GlobalDefinition.ClientParmeter.isSurvivalOpen)
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("大逃杀关闭提示语"));
                return;
            }

            if (UISurvivalMatching.IsMatching())
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("正在匹配中…无法进行此操作"));
            }
            else
            {
                ///------------------------culture10--------------------------
                if (Const.IsXSH_Dataosha)
                {
                    UIUnitsSelect2.Create(msgmodel.FightMode.SurvivalMode).Show();
                }
                else
                {
                    LSBattle.EnterSurvivalMode();
                }
                ///------------------------culture10--------------------------
            }
        }

        /// <summary>
        /// Any running match, of any mode, blocks opening free-mode unit selection.
        /// </summary>
        void ButFreebattleClick( GameObject go )
        {
            if (UISurvivalMatching.IsMatching())
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("正在匹配中…无法进行此操作"));
            }
            else
            {
                UIUnitsSelect.Create(FightMode.SingleMode).Show();
            }
        }

        void ButAlonebattleDesClick(GameObject go)
        {
            UIFightModeDes.Create(FightMode.AloneMode).Show();
        }

        /// <summary>
        /// Any running match blocks opening practice-mode unit selection.
        /// </summary>
        void ButAlonebattleClick(GameObject go)
        {
            if (UISurvivalMatching.IsMatching())
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("正在匹配中…无法进行此操作"));
            }
            else
            {
                UIUnitsSelect.Create(FightMode.AloneMode).Show();
            }
        }
    }

    /// <summary>
    /// Rule-description popup for one fight mode. Tapping outside, cancel, OK or the Android back
    /// key all close it.
    /// </summary>
    public class UIFightModeDes : UICtrl
    {
        FightMode type;
        public static UIFightModeDes Create( FightMode type )
        {
            UIFightModeDes rs = UIFightModeDes.Create<UIFightModeDes>( MainUI.ui_fightmode_des );
            rs.type = type;
            rs.touchSideRemoveSelf = true;
            rs.doAndroidKeyEscape = () => {
                rs.ButtoncloseClick(null);
            };
            return rs;
        }
        public override void ViewDidLoad()
        {
            Transform anim = Find("anim/ban");
            UIEventListener.Get( anim.Find("an_quxiao").gameObject ).onClick = ButtoncloseClick;
            UIEventListener.Get( anim.Find("an_ok").gameObject ).onClick = ButtoncloseClick;
            Transform ban = anim.Find("wenben");
            // A mode not listed below leaves both keys empty before they are passed to
            // LanguageUtil.
            string name = string.Empty;
            string reward = string.Empty;
            if(type == FightMode.SingleMode)
            {
                name = "自由模式";
                reward = "自由模式规则说明";
            }
            else if(type == FightMode.TeamMode)
            {
                name = "团战模式";
                reward = "团战模式规则说明";
            }
            else if(type == FightMode.SurvivalMode)
            {
                name = "生存模式";
                reward = "生存模式规则说明";
            }
            else if(type == FightMode.AloneMode)
            {
                name = "练习模式";
                reward = "练习模式规则说明";
            }
            ban.Find("name").GetComponent<UILabel>().text = LanguageUtil.GetText( name ); 
            ban.Find("content").GetComponent<UILabel>().text = LanguageUtil.GetText(reward);   

        }
        void ButtoncloseClick( GameObject go )
        {
            Hide();
        }
    }

    /// <summary>
    /// First-charge reward popup. Its charge button hides the popup and opens the store page, while
    /// cancel, tapping outside or the back key just close it.
    /// </summary>
    public class UIFirstchargeGift : UICtrl
    {
        Transform gridTF;

        public static UIFirstchargeGift Create()
        {
            UIFirstchargeGift rs = UICtrl.Create<UIFirstchargeGift>(MainUI.ui_shouchong);
            rs.touchSideRemoveSelf = true;
            rs.doAndroidKeyEscape = () =>
            {
                rs.ButtonCloseClick(null);
            };
            return rs;
        }
        public override void ViewDidLoad()
        {
            gridTF = Find("anim/ban/Grid");
            UIEventListener.Get(Find("anim/ban/an_quxiao").gameObject).onClick = ButtonCloseClick;
            UIEventListener.Get(Find("anim/ban/an_chongzhi").gameObject).onClick = ButtonJumpchargeClick;
            UpdateGifts();
        }

        void ButtonJumpchargeClick(GameObject go)
        {
            this.Hide();
            UIMain.GetUIMain().OpenStore(2);
        }

        void UpdateGifts()
        {
            List<string> rewards = GlobalDefinition.ClientParmeter.firstChargeGifts;
            // Always walks exactly three slots, xiaoban0 to xiaoban2. Config rewards past the
            // third are not shown, and slots with no reward are hidden.
            for (int i = 0; i < 3; i++)
            {
                Transform itf = gridTF.Find("xiaoban" + i);
                Transform boxtf = itf.Find("box");
                Transform icon = itf.Find("icon");
                Transform numtf = itf.Find("shu");
                if (rewards.Count > i)
                {
                    itf.gameObject.SetActive(true);
                    string rewardid = rewards[i];
                    Reward reward = Reward.InitByIreward(ProtoItemManager.getIItem<IReward>(rewardid));
                    // Items show their color card; every other reward type shows the white frame.
                    if (reward.type == RewardType.RewardItem)
                    {
                        reward.GetShowColorCard(itf).gameObject.SetActive(true);
                    }
                    else
                    {
                        itf.Find("bai").gameObject.SetActive(true);
                    }
                    boxtf.gameObject.SetActive(reward.type == RewardType.RewardBox);
                    icon.gameObject.SetActive(reward.type != RewardType.RewardBox);
                    // Clears any box model left from an earlier fill before TopResoures adds the
                    // new one.
                    NGUITools.DestroyChildren(boxtf);
                    if (reward.type == RewardType.RewardItem)
                    {
                        icon.GetComponent<UISprite>().spriteName = TopResoures.GetIconStr(reward, icon.GetComponent<UISprite>());
                        // Stores the reward id so the description handler can look up the item or
                        // box that was tapped.
                        UIDataCachedInt.Get(itf.gameObject).intvalue = reward.id;
                        UIEventListener.Get(itf.gameObject).onClick = ButItemdesShow;

                    }
                    else if (reward.type == RewardType.RewardBox)
                    {
                        TopResoures.GetIconStr(reward, null, boxtf);
                        UIDataCachedInt.Get( itf.gameObject ).intvalue = reward.id;
                        UIEventListener.Get( itf.gameObject ).onClick = ButBoxdesShow;
                    }
                    else if (reward.type == RewardType.RewardDiamond ||
                        reward.type == RewardType.RewardEmpty)
                    {
                        // Diamonds and empty rewards get an icon but no click handler.
                        icon.GetComponent<UISprite>().spriteName = TopResoures.GetBoxrewardIcon(reward, null);
                    }
                    numtf.GetComponent<UILabel>().text = "x" + reward.num;
                }
                else
                {
                    itf.gameObject.SetActive(false);
                }
            }
            // Repositions after hiding unused slots so the visible ones close the gaps.
            gridTF.GetComponent<UIGrid>().Reposition();
        }

        void ButBoxdesShow(GameObject go)
        {
            IconbutDesUtil.Showboxdes(go);
        }
        void ButItemdesShow(GameObject go)
        {
            IconbutDesUtil.Showitemdes(go);
        }

        void ButtonCloseClick( GameObject go )
        {
            Hide();
        }
    }


}
