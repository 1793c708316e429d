/*
 * Opens a header picker that lists avatar sprites and marks the one matching the header stored on
 * UISelfInfoEdit's instance. Tapping an avatar writes its sprite name back to that instance and
 * hides the picker. Tapping outside, the cancel button or the escape-key callback only hides it.
 */
using UnityEngine;

namespace obneto.game
{
	public class UIEditHeader: UICtrl
	{
		public UIEditHeader ()
		{
		}
		public static UIEditHeader Create()
		{
			UIEditHeader ui = UICtrl.Create<UIEditHeader> (MainUI.ui_selfinfo_edit_header);
            ui.touchSideRemoveSelf = true;
			ui.onAnimShowStart = ui.AnimShow;
            ui.doAndroidKeyEscape = () => { ui.ButtonCloseClick(null); };
			return ui;
		}

		public void AnimShow()
		{
			gameObject.GetComponent<Animation> ().Play ("an_downanniu_tanchu");
		}
		public override void ViewDidLoad ()
		{
			UIEventListener.Get (Find ("anim/ban/an_quxiao").gameObject).onClick = ButtonCloseClick;
			Transform t = Find ("anim/ban/touxiang");
			for (int i = 0; i < t.childCount; i++) {
				Transform header_t = t.GetChild (i);
				// Sprite names are compared exactly, and only a matching avatar gets its in-use
				// marker shown.
				if (header_t.GetComponent<UISprite>().spriteName.Equals(UISelfInfoEdit.GetInstance().header)) {
					header_t.Find ("shiyongzhong").gameObject.SetActive (true);
				}
				UIEventListener.Get(header_t.gameObject).onClick = ButtonChangeheaderClick;
			}
		}

		void ButtonChangeheaderClick(GameObject go)
		{
			UISelfInfoEdit.GetInstance().header = go.GetComponent<UISprite>().spriteName;
			Hide ();
		}
		void ButtonCloseClick(GameObject go)
		{
			Hide ();
		}


	}
}
