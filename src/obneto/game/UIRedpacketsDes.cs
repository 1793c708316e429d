/*
 * Shows the player's red packet count and lets them ask for a cash withdrawal. ViewDidLoad writes
 * the count and wires the buttons. The withdraw handler checks a configured minimum, then sends a
 * pick-up request. On success the response starts a follow-up action; otherwise its error text is
 * shown.
 */
using obneto.game.tcp.pro;
using msgmodel;
using System;
using UnityEngine;

namespace obneto.game
{
	public class UIRedpacketsDes : UICtrl
	{
		private static Action<GTCPMessage> qf;

		public static UIRedpacketsDes Create()
		{
			UIRedpacketsDes uIRedpacketsDes = UICtrl.Create<UIRedpacketsDes>(MainUI.ui_redpacket_dex);
			uIRedpacketsDes.touchSideRemoveSelf = true;
			uIRedpacketsDes.doAndroidKeyEscape = delegate
			{
				uIRedpacketsDes.ButtonCloseClick(null);
			};
			return uIRedpacketsDes;
		}

		public override void ViewDidLoad()
		{
			UserProfile userProfile = UserManager.GetUserProfile();
			Transform transform = Find("anim/ban");
			UILabel component = transform.Find("wenben/shu_hongbao").GetComponent<UILabel>();
			// The count is read once at load and is not redrawn after a withdrawal while the panel
			// stays open.
			component.text = string.Format("x{0}", userProfile.curRedBagCount);
			UIEventListener.Get(transform.Find("an_quxiao").gameObject, true).onClick = ButtonCloseClick;
			UIEventListener.Get(transform.Find("an_ok").gameObject, true).onClick = ButtonCloseClick;
			UIEventListener.Get(transform.Find("an_tixian").gameObject, true).onClick = ButtonTakemoneyClick;
		}

		private void ButtonTakemoneyClick(GameObject go)
		{
			UserProfile userProfile = UserManager.GetUserProfile();
			// The request is sent only when the count is at least the configured pickup limit;
			// below it a localized notice appears and nothing is sent.
			if (userProfile.curRedBagCount >= GlobalDefinition.ClientParmeter.pickup_redbag_limit)
			{
				CSReqPickUpRedBag cSReqPickUpRedBag = new CSReqPickUpRedBag();
				cSReqPickUpRedBag.player_guid = UserManager.GetUserProfile().player_guid;
				GTCPMessage.CreatMsg(cSReqPickUpRedBag, new SCReqPickUpRedBag(), true, delegate(GTCPMessage scMsg)
				{
					SCReqPickUpRedBag sCReqPickUpRedBag = (SCReqPickUpRedBag)scMsg.GetSCProtoB();
					string s = string.Empty;
					// When ResponseCodeMes reports success the follow-up runs; otherwise the text
					// it wrote to s is shown to the player.
					if (ResponseCodeUtil.ResponseCodeMes(scMsg, sCReqPickUpRedBag.code, out s))
					{
						// The serial id and md5 signature from the response go to
						// RedPacketToMoneyAction, which is started before the success notice is
						// shown.
						RedPacketToMoneyAction redPacketToMoneyAction = new RedPacketToMoneyAction(sCReqPickUpRedBag.serial_id, sCReqPickUpRedBag.md5_sign, "RedPacketToMoneyAction");
						redPacketToMoneyAction.Start();
						Manager.ShowNewmessage(LanguageUtil.GetText("红包申请提现成功提示"));
					}
					else
					{
						Manager.ShowNewmessage(s);
					}
				}, null).SendMessage();
			}
			else
			{
				Manager.ShowNewmessage(LanguageUtil.GetText("红包个数不足提现提示"));
			}
		}

		private void ButtonCloseClick(GameObject go)
		{
			this.Hide();
		}
	}
}
