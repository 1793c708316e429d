/*
 * Shows a summary of another legion from a CSSearchLegion reply and lets the player ask to join
 * it. Create stores the legion data, member list and callback, and maps the Android escape key to
 * closing. ViewDidLoad fills the labels and stores the legion guid on the join button, which
 * ButtonLegionJoin reads back on click. On a success code the callback runs before the dialog
 * hides; otherwise the server's message is shown.
 */
using System;
using System.Collections.Generic;
using obneto.game.model;
using obneto.game.tcp.pro;
using UnityEngine;
using msgmodel;

namespace obneto.game
{
    public class UILegionInfo:UICtrl<LegionMemVars>
    {
        private LegionBaseData _legionBase;
        private List<LegionMemInfo> _legionMems;
        private System.Action _callback;

        public static UILegionInfo Create(LegionBaseData legionB,List<LegionMemInfo> legionM,System.Action callback)
        {
            var rs = UICtrl.Create<UILegionInfo>(MainUI.ui_legionInfo);
            rs._legionBase = legionB;
            rs._legionMems = legionM;
            rs._callback = callback;
            rs.doAndroidKeyEscape = (()=>{rs.ButtonCloseClick(null);});
            return rs;
        }

        public override void ViewDidLoad()
        {
            _info.legionName.text = _legionBase.legionName;
            _info.legionNotice.text = _legionBase.legionNotice;
            _info.legionWeekDonation.text = _legionBase.weekDonation+string.Empty;
            _info.legionScore.text = _legionBase.legionScore+string.Empty;
            // Member count shown as list size over the configured maximum; 8 members with a
            // maximum of 30 reads "8/30".
            _info.legionMemNums.text = string.Format("{0}/{1}",_legionMems.Count,GlobalDefinition.ClientParmeter.legionMemMaxNum);
            var ladder = ProtoItemManager.GetLadderByLevel(_legionBase.legionCondtion);
            _info.legionLadder.text = obneto.game.tcp.pro.LanguageUtil.GetText(ladder.name);
            _info.legionType.text = _legionBase.joinType.GetLegionJoinTypeS();
            UIEventListener.Get(_info.ButtonClose,true).onClick = ButtonCloseClick;
            // The guid is kept on the button object, so the click handler reads it from the
            // clicked object rather than from _legionBase.
            UIDataCachedULong.Get(_info.ButtonLegionJoin).ulongvalue = _legionBase.legionGuid;
            UIEventListener.Get(_info.ButtonLegionJoin,true).onClick = ButtonLegionJoin;
        }

        private void ButtonLegionJoin(GameObject go)
        {
            var user = UserManager.GetUserProfile();
            var legionGuid = UIDataCachedULong.Get(go).ulongvalue;
            var reqLegion = new CSReqJoinLegion();
            reqLegion.playerGuid = user.player_guid;
            reqLegion.legionGuid = legionGuid;
            GTCPMessage.CreatMsg(reqLegion,new SCReqJoinLegion(), true, scMsg=>{
                var scm = (SCReqJoinLegion)scMsg.GetSCProtoB();
                var mes = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, scm.code, out mes))
                {
                    if (_callback != null)
                    {
                        _callback();
                    }
                    this.ButtonCloseClick(null);
                }
                else
                {
                    Manager.ShowNewmessage(mes);
                }
            }).SendMessage();
        }

        private void ButtonCloseClick(GameObject go)
        {
            this.Hide();
        }
    }
}
