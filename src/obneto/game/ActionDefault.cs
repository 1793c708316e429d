/*
 * Wraps an HTTP action with UI feedback. Start shows a waiting indicator, and both success and
 * failure hide it. Success passes the action to UserManager.HandleActionresult. Failure posts the
 * action name, code and message through HttpConfig.PostError when showError is set.
 */
using UnityEngine;

namespace obneto.game{
	//显示提示框
	public class ActionDefault<T>:HttpActionPro<T> where T:AbstractRequest, new()
	{
		private bool showError;
        private bool showWaiting;
		private GameObject waittingGo;

		public ActionDefault():base()
        {
            showError = true;
            showWaiting = true;
			waittingGo = null;
        }

		public override void Start()
		{
			base.Start();
			_showWaiting();
		}

		public override void _actionSuccess()
		{
			_hideWaiting();

			UserManager.HandleActionresult(this);
		}
		public override void _actionFail()
		{
			_hideWaiting();
			_showMessage();
		}

		void _showMessage()
		{
            if (showError)
            {
                HttpConfig.PostError(name, GetCode(), GetMessage());
            }
		}

		/// <summary>
		/// A custom waiting object, when present, is used instead of the global Manager indicator;
		/// showWaiting only governs the global one.
		/// </summary>
		void _hideWaiting(){
			if (waittingGo != null)
            {
				waittingGo.SetActive(false);
            }
			else if (showWaiting)
			{
				Manager.HideWaiting();
			}
		}

		void _showWaiting(){
            if (waittingGo != null)
            {
                waittingGo.SetActive(true);
            }
            else if (showWaiting)
            {
                Manager.ShowWaiting(1.0F);
            }
		}
	}
}
