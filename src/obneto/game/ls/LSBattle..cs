/*
 * Static entry points that start battle-server modes through LSBattleManager and connect the
 * returned flows to UI. Survival, team-leader and team-member flows all get the same three
 * callbacks: match start, battle start and match cancel. In single mode those callbacks show and
 * hide a waiting indicator; in other modes they use the survival matching panel. Only one
 * team-member wait flow is kept at a time.
 */
using msgmodel;
using System;
using UnityEngine;
using Lockstep;
namespace obneto.game.ls {
    /// <summary>
    /// 战斗服务器对战
    /// </summary>
    public class LSBattle {
        /// <summary>
        /// Holds the member wait flow so the next MemberWaitStart can stop it before starting
        /// another.
        /// </summary>
        static BattleFlow _memberWaitFlow;
        /// <summary>
        /// 单挑
        /// </summary>
        public static void EnterSingleMode() {
            // Single and train modes attach no callbacks here.
            LSBattleManager.EnterSingleMode();
        }
        /// <summary>
        /// 练习赛
        /// </summary>
        public static void EnterTrainMode() {
            LSBattleManager.EnterTrainMode();
        }
        /// <summary>
        /// 生存乱斗
        /// </summary>
        public static void EnterSurvivalMode() {
            BattleFlow flow = LSBattleManager.EnterSurvivalMode();
            flow.onMatchStart = OnMatchStart;
            flow.onBattleStart = OnBattleStart;
            flow.onMatchCancel = OnMatchCancel;
        }
        /// <summary>
        /// 队长开始
        /// </summary>
        public static void LeaderRequestStart() {
            BattleFlow flow = LSBattleManager.TeamModeLeaderRequest();
            flow.onMatchStart = OnMatchStart;
            flow.onBattleStart = OnBattleStart;
            flow.onMatchCancel = OnMatchCancel;
        }
        /// <summary>
        /// 队员开始
        /// </summary>
        public static void MemberWaitStart() {
            // Any earlier wait is stopped and dropped first, so two member waits never run
            // together.
            if (null != _memberWaitFlow) {
                _memberWaitFlow.MemberWaitStop();
                _memberWaitFlow = null;
            }
            _memberWaitFlow = LSBattleManager.CreateModeMemberWaitFlow();
            _memberWaitFlow.onMatchStart = OnMatchStart;
            _memberWaitFlow.onBattleStart = OnBattleStart;
            _memberWaitFlow.onMatchCancel = OnMatchCancel;
            // MemberWaitStart is called only after the callbacks are assigned.
            _memberWaitFlow.MemberWaitStart();
        }
		
        /// <summary>
        /// 匹配开始时
        /// </summary>
        /// <param name="flow"></param>
        private static void OnMatchStart(BattleFlow flow) {
            if (CSReqFight.Type.SingleMode == flow.type) {
               // The argument 1f is passed to Manager.ShowWaiting.
               Manager.ShowWaiting(1f);
            }
            else {
                UISurvivalMatching ui = UISurvivalMatching.ShowPanel(flow.type);
                // The cancel handler captures this flow, so cancelling from the panel cancels the
                // match that opened it.
                ui.onCancelClick = delegate {
                    flow.ActiveCancelMatch();
                };
            }
        }
        /// <summary>
        /// 战斗开始
        /// </summary>
        /// <param name="flow"></param>
        private static void OnBattleStart(BattleFlow flow) {
            if (CSReqFight.Type.SingleMode == flow.type) {
                Manager.HideWaiting();
            }
            else {
                UISurvivalMatching.HidePanel();
            }
        }
		
        /// <summary>
        /// 取消匹配
        /// </summary>
        /// <param name="flow"></param>
        private static void OnMatchCancel(BattleFlow flow) {
            UISurvivalMatching.HidePanel();
            // Only team mode returns to the team-ready view. The view is fetched from MainViewDic
            // by the key "teambattleready", and the dictionary indexer throws if that key is
            // missing.
            if (flow.type == CSReqFight.Type.TeamMode) {
                UITeamBattleReady ui = (UITeamBattleReady)MainView.MainViewDic["teambattleready"];
                // The view is re-shown only when it is inactive, so an already visible view is not
                // shown twice.
                if (!ui.gameObject.activeSelf) {
                    UIMain.GetUIMain().UpdateCenterShow(UIMain.CenterOP.showClickview, ui);
                }
            }
        }
    }
}
