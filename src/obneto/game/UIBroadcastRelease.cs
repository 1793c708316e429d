/*
 * Popup for publishing a broadcast-channel message, opened by UIChat after it has compared the
 * player's diamonds with chatAllCost. ViewDidLoad caches the profile and the pannel node, wires
 * the publish and cancel buttons and shows the cost. ButtonSendClick applies the same ladder gate
 * as UIChat, validates the input with UIChat.CheckStr and sends a CSSendChat on chat_broadcast,
 * expecting an SCChatError reply. Any reply closes the popup, but a timeout leaves it open.
 */
using UnityEngine;
using obneto;
using obneto.game.model;
using obneto.game.tcp.pro;
using msgmodel;
namespace obneto.game
{
    public class UIBroadcastRelease : UICtrl
    {
        private UnityEngine.Transform pannel;
        private msgmodel.UserProfile user;//玩家信息
        public UIBroadcastRelease()
        {
            
        }

        public static UIBroadcastRelease Create()
        {
            var uictrl = Create<UIBroadcastRelease>(MainUI.ui_tanchu_fabuguangbo);
            // Escape goes through ButtonCloseClick, which only calls Hide; touchSideRemoveSelf is
            // switched on as well.
            uictrl.doAndroidKeyEscape = () =>
            {
                uictrl.ButtonCloseClick(null);
            };
            uictrl.touchSideRemoveSelf = true;
            return uictrl;
        }

        public override void ViewDidLoad()
        {
            user = UserManager.GetUserProfile();
            pannel = Find("anim/pannel");
            
            UIEventListener.Get(pannel.Find("an_fabu").gameObject, true).onClick = ButtonSendClick;
            // Shows the configured chatAllCost; this class itself neither checks nor deducts
            // diamonds.
            pannel.Find("an_fabu/shu").GetComponent<UILabel>().text = GlobalDefinition.ClientParmeter.chatAllCost + "";
            UIEventListener.Get(pannel.Find("an_quxiao").gameObject, true).onClick = ButtonCloseClick;
        }

        /// <summary>
        /// Refuses to send when the player's ladder level is below that of the chatWorldLadder
        /// ladder, e.g. level 2 against a required 3 shows a localised message naming the required
        /// ladder.
        /// </summary>
        void ButtonSendClick(GameObject go)
        {
            //检查段位是否符合发言条件
            ILadder ladderE = ProtoItemManager.getIItem<ILadder>(GlobalDefinition.ClientParmeter.chatWorldLadder);
            ILadder ladderS = ProtoItemManager.getIItem<ILadder>(user.ladderId);
            if (ladderS.level < ladderE.level)
            {
                string msg = string.Format(LanguageUtil.GetText("达到{0}段位才能发言"), LanguageUtil.GetText(ladderE.name));
                Manager.ShowNewmessage(msg);
                return;
            }

            //发送向服务器请求
            string text = UIChat.CheckStr(pannel.Find("input").GetComponent<UIInput>().value);
            // CheckStr has already shown a message for empty or filtered text, so a null result
            // just stops here.
            if (text == null)
                return;
            CSSendChat toserver = new CSSendChat()
            {
                player_guid = user.player_guid,
                chat_content = text,
                channel_id = ChatChannel.chat_broadcast
            };

            GTCPMessage.CreatMsg(toserver, new SCChatError(), isWattingUI: true,
                successCallback: (scMsg) =>
                {
                    //发送信息
                    Manager.HideWaiting();
                    var errorcode = (SCChatError)scMsg.GetSCProtoB();
                    string errorstr = string.Empty;
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, errorcode.code, out errorstr))
                    {

                    }
                    else
                    {
                        Manager.ShowNewmessage(errorstr);
                    }
                    // Runs after both success and a server error, so the popup closes either way;
                    // the timeout branch does not close it.
                    ButtonCloseClick(null);
                },
                timeoutCB: () =>
                {
                    Manager.HideWaiting();
                    Manager.ShowNewmessage("Time Out");
                })
                .SendMessage();
        }

        void ButtonCloseClick(GameObject go)
        {
            Hide();
        }
    }
}
