/*
 * Popup showing the ladder rank named by a DSCPlayerInheritLadder message, with an OK button that
 * runs a finish callback. Create stores the data and callback, and sends Android back to the same
 * close path as the button. ViewDidLoad fills the rank label and name, then binds the button.
 * Closing is ignored while the animation is still playing.
 */
using System;
using obneto.game.tcp.pro;
using msgmodel;
using UnityEngine;
using obneto.game.model;

namespace obneto.game
{
    public class UIInheritLadder : UICtrl
    {
        private System.Action finishCallback;
        private UIInheritLadderData data;
        private DSCPlayerInheritLadder ladderData;

        private const string animName = "ui_duanweijicheng";

        public static UIInheritLadder Create(DSCPlayerInheritLadder ladderData, System.Action finishCB)
        {
            UIInheritLadder ui = Create<UIInheritLadder>(MainUI.ui_inherit_ladder);
            ui.finishCallback = finishCB;
            ui.depthType = DepthType.Message;
            ui.ladderData = ladderData;
            ui.doAndroidKeyEscape = () => { ui.ButtonCloseClick(null); };
            return ui;
        }

        public override void ViewDidLoad()
        {
            data = GetComponent<UIInheritLadderData>();
            InitUI();
            InitButtons();
            // An animation is fetched from this object and started only when the data component
            // left anim empty; an assigned one is not started here.
            if (data.anim == null)
            {
                data.anim = GetComponent<Animation>();
                data.anim.Play();
            }
        }

        void InitUI()
        {            
            ILadder iLadder_inherit = ProtoItemManager.getIItem<ILadder>(ladderData.inherit_free_ladderId);
            GameObject mainLadder = LadderInfoLogic.InitLadderLabel(Find("duanwei").gameObject, iLadder_inherit, 10, 0);
            Find("duanwei_zi").GetComponent<UILabel>().text = LanguageUtil.GetText(iLadder_inherit.name);
        }

        void InitButtons()
        {
            UIEventListener.Get(data.buttonOK.gameObject, true).onClick = ButtonCloseClick;
        }

        void ButtonCloseClick(GameObject go)
        {
            // Clicks during playback are dropped. The callback runs before Hide, so it sees the
            // popup still open.
            if (data.anim.isPlaying)
                return;
            if (finishCallback != null)
                finishCallback();
            Hide();
        }
    }
}
