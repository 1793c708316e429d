/*
 * Shows the confirm box for one gold package bought with diamonds. With too few diamonds it offers
 * a jump to the diamond store; otherwise a buy request goes to the server and the box hides on
 * success.
 */
using UnityEngine;
using msgmodel;
using obneto.game.tcp.pro;

namespace obneto.game
{
    /// <summary>
    /// 商城里用钻石买金币的确认框：第 goldIndex 档(GClientParameter.goldStoreGolds/goldStoreDiamonds)
    /// </summary>
    public class UIGoldBuyConfirm : UICtrl
    {
        private int goldIndex;

        public static UIGoldBuyConfirm Create(int goldIndex)
        {
            UIGoldBuyConfirm uictrl = UICtrl.Create<UIGoldBuyConfirm>(MainUI.ui_store_tanchu_jinbigoumai);
            uictrl.goldIndex = goldIndex;
            uictrl.touchSideRemoveSelf = true;
            // The Android back key acts like the cancel button.
            uictrl.doAndroidKeyEscape = () => { uictrl.ButtonCloseClick(null); };
            return uictrl;
        }

        public override void ViewDidLoad()
        {
            Transform pannel = Find("anim/pannel");
            // goldIndex indexes both client parameter lists, so it must be in range for each; the
            // lists pair a gold amount with its diamond price.
            pannel.Find("ziyuan/jinbi_txt").GetComponent<UILabel>().text = "x" + GlobalDefinition.ClientParmeter.goldStoreGolds[goldIndex];
            pannel.Find("an_goumai/shu").GetComponent<UILabel>().text = GlobalDefinition.ClientParmeter.goldStoreDiamonds[goldIndex] + "";
            UIEventListener.Get(pannel.Find("an_goumai").gameObject).onClick = ButtonBuyClick;
            UIEventListener.Get(pannel.Find("an_quxiao").gameObject).onClick = ButtonCloseClick;
        }

        void ButtonCloseClick(GameObject go)
        {
            Hide();
        }

        void ButtonBuyClick(GameObject go)
        {
            UserProfile user = UserManager.GetUserProfile();
            // The price is checked locally before any request is sent; the jump prompt's second
            // callback does nothing, so this box stays open.
            if (user.diamond < GlobalDefinition.ClientParmeter.goldStoreDiamonds[goldIndex])
            {
                Manager.ShowDiamondJump(() =>
                {
                    UIMain.GetUIMain().OpenStore(UIStore.Type_Diamond);
                    Hide();
                }, () => { });
                return;
            }
            GTCPMessage.CreatMsg(new CSBuyGolds() { player_guid = user.player_guid, goldIndex = goldIndex }, new SCBuyGolds(), true, (scMsg) =>
            {
                SCBuyGolds sc = (SCBuyGolds)scMsg.GetSCProtoB();
                string mes = string.Empty;
                // On a failure code, the message filled in by ResponseCodeMes is shown and the box
                // stays open.
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, sc.code, out mes))
                {
                    Hide();
                }
                else
                {
                    Manager.ShowNewmessage(mes);
                }
            }).SendMessage();
        }
    }
}
