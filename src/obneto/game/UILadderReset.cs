/*
 * Shows the season reset popup with last season's ladder rank, and on confirm closes itself and
 * opens the ladder inheritance screen with the same data.
 */
using UnityEngine;
using msgmodel;
using obneto.game.model;
using obneto.game.tcp.pro;
namespace obneto.game
{
    public class UILadderReset : UICtrl
    {
        private DSCPlayerInheritLadder ladderData;

        public static UILadderReset Create(msgmodel.DSCPlayerInheritLadder data)
        {
            UILadderReset menu = Create<UILadderReset>(MainUI.ui_main_saijichongzhi);
            menu.depthType = DepthType.Message;
            menu.ladderData = data;
            return menu;
        }

        public override void ViewDidLoad()
        {
            var ladderlevel = Find("anim/ban/duanwei").gameObject;
            // The rank is looked up from the last season's free ladder id in the received data
            // before the label is built.
            var ladder = ProtoItemManager.getIItem<ILadder>(ladderData.last_season_free_ladderId);
            var icon = LadderInfoLogic.InitLadderLabel(ladderlevel, ladder, 11);

            UIEventListener.Get(Find("anim/anniu_xinsaiji").gameObject).onClick = ButtonOKClick;
        }

        private void ButtonOKClick(GameObject go)
        {
            this.Hide();
            UIInheritLadder.Create(ladderData, null).Show();
        }
    }
}
