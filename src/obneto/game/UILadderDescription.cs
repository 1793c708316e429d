/*
 * Browsable panel that describes ladder ranks one at a time. ViewDidLoad loads all ladders, sorts
 * them by level and starts the cursor at the player's current ladder. The left and right buttons
 * move the cursor one level. UpdateLadder then redraws the rank badge and description for the
 * level under the cursor.
 */
using UnityEngine;
using msgmodel;
using obneto.game.tcp.pro;
using System;
using System.Collections.Generic;
using obneto.game.model;

namespace obneto.game
{
	public class UILadderDescription : UICtrl{
		private List<model.ILadder> list;

		private model.ILadder _startLadder;

		private int cursorLevel;//当前光标所在的级别数

		private GameObject center;
		private GameObject buttonL;
		private GameObject buttonR;
		public UILadderDescription(){}

		public static UILadderDescription Create(){
			UILadderDescription ui= UICtrl.Create<UILadderDescription>(MainUI.ui_ladders_des);
			ui.touchSideRemoveSelf = true;
			ui.doAndroidKeyEscape = ()=>{
				ui.ButtonCloseClick(null);
			};
			return ui;
		}
		public override void ViewDidLoad(){
			// Ladders are sorted ascending by level, so list index i holds the ladder at level i +
			// 1, which UpdateLadder relies on.
			list = ProtoItemManager.getGroup <List <model.ILadder>> ("ILadders");
			list.Sort (SortByLevelLowToHigh);
			UserProfile p = UserManager.GetUserProfile ();
			center = Find ("anim/ban").gameObject;
			UIEventListener.Get (center.transform.Find("an_quxiao").gameObject, true).onClick = ButtonCloseClick;
			buttonL = center.transform.Find ("anniu_L").gameObject;
			buttonR = center.transform.Find ("anniu_R").gameObject;
			UIEventListener.Get (buttonL, true).onClick = ButtonLeftClick;
			UIEventListener.Get (buttonR, true).onClick = ButtonRightClick;

			model.ILadder ladder = ProtoItemManager.getIItem<model.ILadder> (p.ladderId);
			_startLadder = ladder;
			cursorLevel = ladder.level;
			UpdateLadder ();
		}


		private void UpdateLadder(){
			// Clamps the cursor before indexing: a cursor above Count is set to Count - 1, and one
			// below 1 is set to 1.
			if (cursorLevel > list.Count) {
				cursorLevel = list.Count - 1;
			}
			if (cursorLevel < 1) {
				cursorLevel = 1;
			}
			// Levels are 1-based and indices are 0-based. With five ladders, level 1 is index 0
			// and hides the left arrow; level 5 is index 4 and hides the right arrow.
			int i = cursorLevel - 1;
			obneto.game.model.ILadder ladder = list [i];
			buttonL.SetActive (true);
			buttonR.SetActive (true);
			if (i == 0) {
				buttonL.SetActive (false);
			} else if (i == list.Count - 1) {
				buttonR.SetActive (false);
			}

			LadderInfoLogic.InitLadderLabel (center.transform.Find ("duanwei").gameObject, ladder, 1, 0, null,null);
			center.transform.Find ("shuomingwenzi").GetComponent<UILabel> ().text = LanguageUtil.GetText (ladder.description);

		}

		private int SortByLevelLowToHigh(model.ILadder x,model.ILadder y){
			// Returns -1 when x has the lower level and 1 otherwise, giving ascending order.
			if (x.level < y.level) {
				return -1;
			} 
			return 1;
		}
		private void ButtonLeftClick(GameObject go){
			cursorLevel -= 1;
			UpdateLadder ();
		}
		private void ButtonRightClick(GameObject go){
			cursorLevel += 1;
			UpdateLadder ();
		}
		public void ButtonCloseClick(GameObject go){
			Hide ();
		}
	}

}
