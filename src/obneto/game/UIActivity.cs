/*
 * Share-activity panel. After init, it caches two reward labels and wires up the copy and share
 * buttons. Each time it is shown, it requests this player's share rewards from the server, fills
 * the labels from the reply and writes the share URL into a text label.
 */
using UnityEngine;
using obneto.game.tcp.pro;
using msgmodel;

namespace obneto.game
{
    public class UIActivity : MainView
    {
        Transform center;
        UILabel totle;
        UILabel today;

        public override void MVFinishInit()
        {
            base.MVFinishInit();
            center = Find("center/anim_center");
            // Cached so SharerewardCallback, which runs when the async reply arrives, can set them
            // without searching again. If a child path is missing, Find returns null and
            // GetComponent throws.
            totle = center.Find("jiangli/leiji/jiangli/shu").GetComponent<UILabel>();
            today = center.Find("jiangli/jinri/jiangli/shu").GetComponent<UILabel>();

            UIEventListener.Get(center.Find("anniu_fuzhilianjie").gameObject).onClick = ButtonCopyurlClick;
            UIEventListener.Get(center.Find("anniu_fenxiang").gameObject).onClick = ButtonShareClick;

        }

        private void ButtonCopyurlClick(GameObject go)
        {
            var shareURL = IUShareSDK.GetShareURL(user.name, user.player_guid, ShareGetType.None, 0);
            // The using block disposes the JNI class reference right after the static call;
            // AndroidJavaClass works only on Android players.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.ralratec.MainActivity"))
            {
                jc.CallStatic("copyTextToClipboard", shareURL);
            }
            Manager.ShowNewmessage(LanguageUtil.GetText("复制链接成功"));
        }

        private void ButtonShareClick(GameObject go)
        {
            IUShareSDK.GetInstace.ShowShareMenuOnWebpage((int)Const.ServerId, user.name, user.player_guid,
              LanguageUtil.GetText("分享链接正文"), LanguageUtil.GetText("分享链接标题"), ShareGetType.None, 0);
        }

        public override void DoMVShow()
        {
            base.DoMVShow();

            var csMsg = new CSShareReward();
            csMsg.player_guid = user.player_guid;
            GTCPMessage msg = GTCPMessage.CreatMsg(csMsg, new SCShareReward(), false, SharerewardCallback);
            msg.SendMessage();

            center.Find("http/txt").GetComponent<UILabel>().text = IUShareSDK.GetShareURL(user.name, user.player_guid, ShareGetType.None, 0);
        }

        private void SharerewardCallback(GTCPMessage scMsg)
        {
            // Counts are shown with an x prefix, for example allAward 5 gives "x5".
            var sc = (SCShareReward)scMsg.GetSCProtoB();
            Debug.Log("today:" + sc.todayAward + " totle:" + sc.allAward);
            totle.text = string.Format("x{0}", sc.allAward);
            today.text = string.Format("x{0}", sc.todayAward);
        }


    }
}
