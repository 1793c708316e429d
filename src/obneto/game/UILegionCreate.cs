/*
 * One dialog serves both creating a legion and editing the player's current one. Create stores the
 * completion callback and optional legion data, and null data means create mode. ViewDidLoad picks
 * the name field, action button and title, copies existing values when editing, then renders the
 * join-type and ladder labels from typeIndex and ladderIndex. The arrow buttons cycle those two
 * indices. The create or edit button checks the text with TextFiltra, then sends the request; on a
 * success code it hides the dialog before invoking the callback.
 */
using System;
using UnityEngine;
using msgmodel;
using obneto.game.tcp.pro;
using obneto.game.model;

namespace obneto.game
{
    public class UILegionCreate : UICtrl<LegionCreateVars>
    {
        /// <summary>
        /// typeIndex is cast directly to LegionJoinType, so it cycles through enum values 0 to
        /// TypeMax.
        /// </summary>
        private const int TypeMax = 2;
        private int typeIndex = 0;
        /// <summary>
        /// Ladder levels count from 1 up to ProtoItemManager.LaddersCount().
        /// </summary>
        private int ladderIndex = 1;
        /// <summary>
        /// Null in create mode; otherwise the legion being edited, used only to prefill the form.
        /// </summary>
        private LegionBaseData legion;

        /// <summary>
        /// Invoked after a successful create or edit reply, once the dialog has been hidden.
        /// </summary>
        private System.Action _callback;

        public static UILegionCreate Create(System.Action cb,LegionBaseData data=null)
        {
            var rs = UICtrl.Create<UILegionCreate>(MainUI.ui_legionCreate);
            rs._callback = cb;
            rs.touchSideRemoveSelf = true;
            rs.legion = data;
            return rs;
        }

        /// <summary>
        /// Text fields are filled first; UpdateLadderTxt and UpdateTypeTxt then rewrite the ladder
        /// and type labels from the indices. In edit mode both indices are taken from the legion
        /// beforehand, so the labels and indices agree.
        /// </summary>
        public override void ViewDidLoad()
        {
            _info.DiamonNeeded.text = GlobalDefinition.ClientParmeter.createLegionCost+string.Empty;
            _info.ButtonLegionEdit.SetActive(legion!=null);
            _info.ButtonLegionCreate.SetActive(legion==null);
            _info.LegionEditName.transform.parent.gameObject.SetActive(legion!=null);
            _info.LegionCreateName.transform.parent.gameObject.SetActive(legion==null);
            if (legion == null)
            {
                _info.PannelTitle.text = LanguageUtil.GetText("创建军团");
            }
            else
            {
                _info.PannelTitle.text = LanguageUtil.GetText("编辑军团");
            }
            if (legion != null)
            {
                _info.LegionEditName.text = legion.legionName;
                _info.LegionNotice.text = legion.legionNotice;
                _info.LegionLadder.text = obneto.game.tcp.pro.LanguageUtil.GetText(ProtoItemManager.GetLadderByLevel(legion.legionCondtion).name);
                _info.LegionType.text = legion.joinType.GetLegionJoinTypeS();
                _info.LegionIcon.spriteName = legion.legionBadge;
                typeIndex = (int)legion.joinType;
                ladderIndex = legion.legionCondtion;
            }
            UpdateLadderTxt();
            UpdateTypeTxt();
            InitButtons();
        }

        private void InitButtons()
        {
            UIEventListener.Get(_info.ButtonClose,true).onClick = ButtonCloseClick;
            UIEventListener.Get(_info.ButtonShowIcons,true).onClick = ButtonShowIcons;
            UIEventListener.Get(_info.ButtonLegionCreate,true).onClick = ButtonLegionCreate;
            UIEventListener.Get(_info.ButtonLegionTypeLeft,true).onClick  = ButtonTypeDelete;
            UIEventListener.Get(_info.ButtonLegionTypeRight,true).onClick = ButtonTypeAdd;
            UIEventListener.Get(_info.ButtonLegionLadderLeft,true).onClick = ButtonLadderDelete;
            UIEventListener.Get(_info.ButtonLegionLadderRight,true).onClick = ButtonLadderAdd;
            UIEventListener.Get(_info.ButtonLegionEdit,true).onClick = ButtonLadderEdit;
        }

        /// <summary>
        /// Sends the edited badge, notice, ladder condition and join type; the legion name is not
        /// put into newData. A notice rejected by TextFiltra stops the request and shows the filter
        /// message.
        /// </summary>
        private void ButtonLadderEdit(GameObject go){
            if(TextFiltra.IsIillegalS(_info.LegionNotice.text))
            {
                Manager.ShowNewmessage(obneto.game.tcp.pro.LanguageUtil.GetText("屏蔽字库_提示语"));
                return;
            }
            var newData = new LegionBaseData();
            newData.legionBadge = _info.LegionIcon.spriteName;
            newData.legionNotice = _info.LegionNotice.text;
            newData.legionCondtion = ladderIndex;
            newData.joinType = (LegionJoinType)typeIndex;
            var user = UserManager.GetUserProfile();
            GTCPMessage.CreatMsg(new CSEditLegionBase()
            {
                player_guid = user.player_guid,
                baseData = newData
            }, new SCEditLegionBase(), true, scMsg =>
            {
                var scMsb = (SCEditLegionBase)scMsg.GetSCProtoB();
                var mes = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, scMsb.code, out mes))
                {
                    ButtonCloseClick(null);
                    if (_callback != null)
                    {
                        _callback();
                    }
                }
                else
                {
                    Manager.ShowNewmessage(mes);
                }
            }).SendMessage();
        }

        /// <summary>
        /// Shows the name of the ladder at ladderIndex; when no ladder exists for that level the
        /// label keeps its previous text.
        /// </summary>
        private void UpdateLadderTxt()
        {
            var ladder = ProtoItemManager.GetLadderByLevel(ladderIndex);
            if (ladder != null)
            {
                _info.LegionLadder.text = LanguageUtil.GetText(ladder.name);
            }
        }

        private void UpdateTypeTxt()
        {
            var joinType = (LegionJoinType)typeIndex;
            _info.LegionType.text = joinType.GetLegionJoinTypeS();
        }

        /// <summary>
        /// Cycles forward with wrap-around: with TypeMax 2, the index goes 0 to 1 to 2, then back
        /// to 0.
        /// </summary>
        private void ButtonTypeAdd(GameObject go)
        {
            typeIndex++;
            if (typeIndex > TypeMax)
            {
                typeIndex = 0;
            }
            UpdateTypeTxt();
        }

        /// <summary>
        /// Cycles backward with wrap-around: stepping below 0 lands on TypeMax, which is 2.
        /// </summary>
        private void ButtonTypeDelete(GameObject go)
        {
            typeIndex--;
            if (typeIndex < 0)
            {
                typeIndex = TypeMax;
            }
            UpdateTypeTxt();
        }

        /// <summary>
        /// Cycles forward through ladder levels, reading the count on each click; with 5 ladders,
        /// level 5 steps back to 1.
        /// </summary>
        private void ButtonLadderAdd(GameObject go)
        {
            ladderIndex++;
            if (ladderIndex > ProtoItemManager.LaddersCount())
            {
                ladderIndex = 1;
            }
            UpdateLadderTxt();
        }

        /// <summary>
        /// Cycles backward; level 1 steps to the last level, for example 5 when there are 5
        /// ladders.
        /// </summary>
        private void ButtonLadderDelete(GameObject go)
        {
            ladderIndex--;
            if (ladderIndex < 1)
            {
                ladderIndex = ProtoItemManager.LaddersCount();
            }
            UpdateLadderTxt();
        }

        /// <summary>
        /// Both the name and the notice must pass TextFiltra before CSCreateLegion is sent with the
        /// chosen badge, join type and ladder condition.
        /// </summary>
        private void ButtonLegionCreate(GameObject go)
        {
            if(TextFiltra.IsIillegalS(_info.LegionCreateName.text)||TextFiltra.IsIillegalS(_info.LegionNotice.text))
            {
                Manager.ShowNewmessage(obneto.game.tcp.pro.LanguageUtil.GetText("屏蔽字库_提示语"));
                return;
            }
            GTCPMessage.CreatMsg(new msgmodel.CSCreateLegion()
            {
                player_guid = UserManager.GetUserProfile().player_guid,
                legion_name = _info.LegionCreateName.text,
                legion_badge = _info.LegionIcon.spriteName,
                legion_notice = _info.LegionNotice.text,
                join_type = (LegionJoinType)typeIndex,
                ladder_condition = ladderIndex
            }, new SCCreateLegion(), true, scMsg =>
            {
                var mes = string.Empty;
                var scb = (SCCreateLegion)scMsg.GetSCProtoB();
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, scb.code, out mes))
                {
                    ButtonCloseClick(null);
                    if (_callback != null)
                    {
                        _callback();
                    }
                }
                else
                {
                    Manager.ShowNewmessage(mes);
                }
            }).SendMessage();
        }

        private void ButtonShowIcons(GameObject go)
        {

        }

        /// <summary>
        /// Hides the dialog; the success paths also call it before invoking _callback.
        /// </summary>
        private void ButtonCloseClick(GameObject o)
        {
            this.Hide();
        }
    }
}
