/*
 * Popup where the player types a gift code and redeems it with the server. Create builds the view
 * and makes outside touches and the Android back key close it. ViewDidLoad wires the cancel and
 * use buttons. ButtonUseClick checks the input, sends the exchange request, and closes the popup
 * only when the response reports success.
 */
using UnityEngine;
using msgmodel;
using obneto.game.tcp.pro;

namespace obneto.game
{
    public class UIGiftCodeUse : UICtrl
    {
        private Transform center;


        public static UIGiftCodeUse Create()
        {
            var ctrl = Create<UIGiftCodeUse>(MainUI.ui_tanchu_duihuanma);
            ctrl.touchSideRemoveSelf = true;
            ctrl.doAndroidKeyEscape = () => { ctrl.ButtonCloseClick(null); };

            return ctrl;
        }
        public override void ViewDidLoad()
        {
            center = Find("anim/pannel");
            UIEventListener.Get(center.Find("an_quxiao").gameObject, true).onClick = ButtonCloseClick;
            UIEventListener.Get(center.Find("anniu_shiyong").gameObject, true).onClick = ButtonUseClick;
        }
        private void ButtonCloseClick(GameObject go)
        {
            Hide();
        }
        private void ButtonUseClick(GameObject go)
        {
            Transform trans = center.Find("input");
            string giftCode = trans.GetComponent<UIInput>().value;
            // An empty field shows a localized notice and sends nothing, so the server only
            // receives non-empty codes.
            if (string.IsNullOrEmpty(giftCode))
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("内容不能为空"));
            }
            else
            {
                CSPlayerExchangeGift csMsg = new CSPlayerExchangeGift();
                csMsg.player_guid = UserManager.GetUserProfile().player_guid;
                csMsg.gift_code = giftCode;
                GTCPMessage tMsg = GTCPMessage.CreatMsg<CSPlayerExchangeGift, SCPlayerExchangeGift>(csMsg, new SCPlayerExchangeGift(), true, (scMsg) =>
                {
                    string resMsg = string.Empty;
                    SCPlayerExchangeGift protoB = (SCPlayerExchangeGift)scMsg.GetSCProtoB();
                    // ResponseCodeMes decides success from the response code and fills resMsg with
                    // text to show otherwise. On failure the popup stays open so the player can
                    // correct the code and try again.
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, protoB.code, out resMsg))
                    {
                        this.ButtonCloseClick(null);
                    }
                    else
                    {
                        Manager.ShowNewmessage(resMsg);
                    }
                }, null);
                tMsg.SendMessage();
            }
        }
    }
}
