/*
 * Routes a target label string to one main-screen action: the fight screen, a store tab or a
 * bottom-bar button. It also shows a tip panel at a screen position. JumpUI runs the chosen action
 * between two optional callbacks. UIMainTip is built through Create, which stores the text and
 * position that ViewDidLoad later reads.
 */
using System;
using obneto.game.model;
using UnityEngine;

namespace obneto.game
{

	public static class JumpManager
	{
		public static void JumpUI(string target,Action doBefor,Action doAfter){
			// "无跳转" returns before doBefor, so neither callback runs. Any other label that matches
			// no branch still runs both callbacks, with no action between them.
			if (target.Equals ("无跳转")) {
				return;
			}
			if (doBefor != null) {
				doBefor ();
			}
			UIMain main = UIMain.GetUIMain();
			if (target.Equals ("自由对战界面") || target.Equals ("团战界面")) {
				UIMain.OpenMainFight();
			} else if (target.Equals ("金币购买界面")) {
				// OpenStore takes a tab number; this method passes 3, 1 and 2 for three different
				// labels.
				main.OpenStore (3);
			} else if (target.Equals ("皮肤购买界面")) {
				main.OpenStore (1);
			} else if (target.Equals ("国王购买界面")) {
				// 无这功能
			} else if (target.Equals ("钻石充值界面")) {
				main.OpenStore (2);
			} else if (target.Equals ("好友界面")) {
				main.ButtonBottombutsClick (main.GetBottomButton("shejiao"));
			} else if (target.Equals ("排行榜界面")) {
				main.ButtonBottombutsClick (main.GetBottomButton("paihang"));
			} else if (target.Equals ("军团列表界面")) {
				main.ButtonBottombutsClick (main.GetBottomButton("juntuan"));
			} else if (target.Equals ("部队界面")) {
				main.ButtonBottombutsClick (main.GetBottomButton("bingzhong"));
			}
			if (doAfter != null) {
				doAfter ();
			}
		}	
	}



	public class UIMainTip: UICtrl {
		private string text;
		public Vector3 pos; 
		public UIMainTip(){
		}
		/// <summary>
		/// Sets text and pos on the created control. ViewDidLoad reads both, so they must be set
		/// before the view loads.
		/// </summary>
		public static UIMainTip Create(string text,Vector3 pos){
			UIMainTip ctrl = UICtrl.Create<UIMainTip> (MainUI.ui_main_tip);
			ctrl.text = text;
			ctrl.touchSideRemoveSelf = true;
			ctrl.pos = pos;
			ctrl.doAndroidKeyEscape = ()=>{
				ctrl.Hide();
			};
			return ctrl;
		}
		public override void ViewDidLoad(){
			Transform msg = Find ("msg");
			// pos is a screen position; it is converted to world space through the MainUI camera
			// so the tip appears at that screen point.
			msg.transform.position = Manager.GetUI<MainUI> ().camera.ScreenToWorldPoint(pos);

			UILabel lab = msg.Find ("msg/txt").GetComponent<UILabel>();
			lab.text = text;
			lab.gameObject.SetActive (true);
		}

	}
}
