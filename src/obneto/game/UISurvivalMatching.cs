/*
 * Shows one shared matchmaking waiting panel with a mode title and an elapsed-time counter.
 * ShowPanel creates and shows it only when no instance exists, and HidePanel hides it and clears
 * the static reference. IsMatching and GetMatchingtype report on that reference. Update refreshes
 * the counter about once a second from real time since the view loaded.
 */
using UnityEngine;
using System;
using obneto.game.tcp.pro;
using msgmodel;
namespace obneto.game
{
	using UnityEngine.UI;
	
	
	public class UISurvivalMatching : UICtrl 
	{	
		private static UISurvivalMatching _instance;
		private UILabel _titleLabel;
		private UILabel _labelTime;
		private CSReqFight.Type _matchType;
		private float _timeStart;
		private float _timeUpdate;

		public System.Action onCancelClick;
		
		public UISurvivalMatching()
		{	
		}
		public static UISurvivalMatching ShowPanel(msgmodel.CSReqFight.Type type)
		{
			// When a panel already exists, its type is kept and the new type is ignored.
			if(_instance==null)
			{
				_instance=UICtrl.Create<UISurvivalMatching>(MainUI.ui_pipeizhong);
				_instance._matchType=type;
				_instance.Show();

				_instance.doAndroidKeyEscape = ()=>
				{
					_instance.ButtonCancelClick(null);
				};
			}
			return _instance;
		}
		public static void HidePanel()
		{
			if(_instance!=null)
			{
				_instance.Hide();
				
				_instance=null;
			}
		}
		public static bool IsMatching()
		{
			if(_instance!=null)
			{
				return true;
			}
			return false;
		}
		public override void OnCtor (string path)
		{
			base.OnCtor (path);
			// Shown at notice depth without blocking touches to the views beneath.
			this.depthType = DepthType.Notice;
			this.swallowTouch = false;
		}
		public override void ViewDidLoad ()
		{
			_titleLabel = Find("anim/ban/text").GetComponent<UILabel> ();
			_titleLabel.text = GetMatchTitle (_matchType);

			UIEventListener.Get (Find ("anim/an_quxiao").gameObject).onClick = ButtonCancelClick;
			
			_labelTime=Find("anim/ban/time").GetComponent<UILabel>();
			_labelTime.text=obneto.game.tcp.pro.NumberUtil.GetTimerS(0);
			
			_timeStart=Time.realtimeSinceStartup;
		}
		/// <summary>
		/// Gets the match title.
		/// </summary>
		/// <returns>The match title.</returns>
		/// <param name="matchType">Match type.</param>
		private string GetMatchTitle(CSReqFight.Type matchType){
			string titleStr=string.Empty;
			switch(matchType){
			case msgmodel.CSReqFight.Type.SurvivalMode:
				titleStr=obneto.game.tcp.pro.LanguageUtil.GetText("生存模式");
				break;
			case CSReqFight.Type.TeamMode:
				titleStr=obneto.game.tcp.pro.LanguageUtil.GetText("团战模式");
				break;
			// Modes other than survival and team get an empty title.
			default:
				break;

			}
			return titleStr;
		}
		/// <summary>
		/// Runs the cancel callback and deactivates the object, but _instance is kept, so
		/// IsMatching stays true until HidePanel is called.
		/// </summary>
		void ButtonCancelClick(GameObject go)
		{
			if (this.onCancelClick != null) {
				this.onCancelClick();
			}

			gameObject.SetActive (false);
		}
		void Update()
		{
			float time = Time.realtimeSinceStartup;
			
			// _timeUpdate starts at 0, so the first frame already writes the label.
			if(time-_timeUpdate >= 1)
			{	
				_labelTime.text=obneto.game.tcp.pro.NumberUtil.GetTimerS(time - _timeStart);
				_timeUpdate=time;
			}
		}

		public static CSReqFight.Type GetMatchingtype()
		{
			if(_instance!=null)
			{
				return _instance._matchType;
			}
			// With no panel, SingleMode is reported.
			return CSReqFight.Type.SingleMode;
		}
	}
}
