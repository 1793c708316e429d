/*
 * Name-entry panel that proposes a random nickname, lets the player reroll it and sends the chosen
 * name to the server. On a success reply, the local profile is updated, the top-left info is
 * refreshed and the panel is hidden. The first rename during the initial guide stage also moves
 * the guide forward.
 */
using UnityEngine;
using obneto.game.tcp.pro;
using obneto.game.tcp;
using msgmodel;
namespace obneto.game{
	public class UIInitName : UICtrl {
		public UIInitName(){}
		private UILabel inputName;
		public static UIInitName Create(){
			UIInitName ui = UICtrl.Create<UIInitName> (MainUI.ui_initname);
			return ui;
		}
		public override void ViewDidLoad()
		{
			// inputName and the label read in ButtonSetnameClick are the same object, found by the
			// same path.
			inputName =Find("anim/pannel/input").GetComponent<UILabel>();
			inputName.text =NameUtil.GetRandomName();
			UIEventListener.Get(Find("anim/pannel/anniu_shiyong").gameObject,true).onClick = ButtonSetnameClick;
			UIEventListener.Get(Find("anim/pannel/an_suiji").gameObject,true).onClick = ButtonRandomnameClick;
		}
		private void ButtonRandomnameClick(GameObject go){
			inputName.text =NameUtil.GetRandomName();
		}
		private void ButtonSetnameClick(GameObject go){
			string newName = Find("anim/pannel/input").GetComponent<UILabel>().text;
			// CheckNewName returns null to reject the name, which stops the request before
			// anything is sent.
			newName = UISelfInfoEdit.CheckNewName (newName);
			if (newName == null) {
				return;
			}
			UserProfile user = UserManager.GetUserProfile ();
			if (user.changeName == 0) {
				// 点击服务器返回昵称设置完成前都算步骤15
				TDGA.BeginEndMission ("15-设置昵称");
			}
			msgmodel.CSChangeName csMsg = new msgmodel.CSChangeName ();
			csMsg.player_guid = user.player_guid;
			csMsg.name = newName;
			GTCPMessage msg = GTCPMessage.CreatMsg (csMsg, new msgmodel.SCChangeName (), true, (scMsg) => {
				msgmodel.SCChangeName sc = (msgmodel.SCChangeName)scMsg.GetSCProtoB ();
				string hint = string.Empty;
				if (ResponseCodeUtil.ResponseCodeMes (scMsg, sc.code, out hint)) {
					// changeName counts successful renames, so it reads 1 right after the first
					// one. That value is what the guide check below depends on.
					user.name = newName;
					user.changeName += 1;
					UIMain.UpdateTopLeft();
					Hide();
					if (user.changeName == 1 && user.guideVar ==1) {
						// 第一次改名并且目前为初始化状态则设置完成时进行步骤16
						TDGA.BeginEndMission ("16-昵称设置完成");
						UIMainGuide.ActionUploadGuidevar (2);//指引阶段发生变化
						UIMainGuide.OnEvent (0);
					}
				} else {
					// On failure the hint filled by ResponseCodeMes is shown and the panel stays
					// open for another try.
					Manager.ShowNewmessage(hint);
				}
				
			}, null);
			msg.SendMessage ();
		}
	}
}
