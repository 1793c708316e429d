/*
 * Shows bulletin notices one at a time in a popup, earliest start time first, with a row of dots
 * that marks progress through the list. The list and dot transforms are static, so each Create
 * replaces them, and the list passed in is sorted in place. Each close records the first notice's
 * start time on the profile and on the server, then drops that notice. The panel is shown again
 * for the next notice, or hidden once none remain. It also hides itself whenever the new-player
 * guide is running.
 */
using UnityEngine;
using msgmodel;

using System;
using System.Collections.Generic;
using obneto.game.tcp.pro;
using obneto.game.tcp;
using obneto.game;
using obneto.game.model;

namespace obneto.game
{
	public class UINotice: UICtrl {
		private static List<Notice> notices;
		private static int _ReadIndex ;//读到第几个了
		private static List<Transform> points;


		private Vector2 _dragStartPos;
		private bool _isStartDrag = false;

		private int _noticeIndex = 0;//当前显示的notice索引

		private GameObject center;
		private GameObject wenben;
		private int _noticeMax;//最大索引数

		private string weburl;
		public UINotice(){}
		/// <summary>
		/// depthtype defaults to 500 and sets the panel depth. The center and wenben objects found
		/// here are used later by ViewDidLoad and the display methods.
		/// </summary>
		public static UINotice Create(List<Notice> list,int depthtype = 500){
			notices = list;
			notices.Sort (delegate (Notice x, Notice y) {
				return x.startTime.CompareTo(y.startTime);
			}
			);
			points = new List<Transform> ();
			UINotice ui= UICtrl.Create<UINotice>("ui/main/ui_gonggao");
			ui.depthType = depthtype;
			ui.touchSideRemoveSelf = true;
			ui.center = ui.transform.Find ("anim/ban").gameObject;
			ui.wenben = ui.center.transform.Find ("wenben").gameObject;
			ui.InitPoints ();
			ui.doAndroidKeyEscape = ()=>{
				ui.ButtonCloseClick(null);
			};
			return ui;
		}
		public override void ViewDidLoad(){
			UIEventListener.Get (center.transform.Find ("an_quxiao").gameObject,true).onClick = ButtonCloseClick;
			UIEventListener.Get (center.transform.Find ("an_ok").gameObject,true).onClick = ButtonCloseClick;
			ShowNoticebyindex();
			UpdatePoints ();
			ReadAllLocal ();
		}

		// 根据notices长度，初始化notice显示位置
		private void InitPoints(){
			// _noticeMax keeps the count at creation, so removals in Close do not change it.
			// UpdatePoints compares it with the current count.
			_noticeMax = notices.Count;
			Transform grid = center.transform.Find ("qiehuan");
			Transform temp = grid.Find ("bai");
			if (_noticeMax > 0) {
				for (int i = 0; i < _noticeMax; i++) {
					Transform one = null;
					// The template dot itself becomes the first dot, and one copy is made for each
					// further notice, so n notices give n dots.
					if (i == 0) {
						one = temp;
					} else {
						one = Pools.InstantiateUI (temp,grid);
					}
					one.gameObject.SetActive (true);
				}
				grid.GetComponent<UIGrid> ().Reposition();
			}
		}

		void Update(){
			//新手引导开始时关闭公告界面
			if (UIMainGuide.IsGuiding) {
				Hide ();
			}
		}


		/// 不需要更新显示内容
		private void UpdatePoints(){
			Transform grid = center.transform.Find ("qiehuan");
			int temp = notices.Count;

			// The red marker lights the dot whose index equals the number of notices already
			// closed. With 3 notices at creation and 1 closed, 3 - 2 = 1 lights the second dot.
			for (int i = 0; i < grid.transform.childCount; i++) {
				GameObject s = grid.transform.GetChild (i).Find ("hong").gameObject;
				s.SetActive (i == _noticeMax - temp);
			}
		}


		private void ShowNoticebyindex(){
			if (notices != null && notices.Count > 0) {
					Notice notice = notices[_noticeIndex];
					// A notice with a single detail shows it whatever its language and leaves the
					// button text unchanged. Otherwise the first detail matching Const.Language is
					// used; if none matches, the previous text stays.
					if (notice.details.Count == 1) {
						// 表示只一个文本
						wenben.transform.Find ("name").GetComponent<UILabel> ().text = notice.details [0].title;
						wenben.transform.Find ("content").GetComponent<UILabel> ().text = notice.details [0].content;

					} else {
						for (int i = 0; i < notice.details.Count; i++) {
							GMLanguageType lang = notice.details [i].langs;
							if (lang == Const.Language) {
								wenben.transform.Find ("name").GetComponent<UILabel> ().text = notice.details [i].title;
								wenben.transform.Find ("content").GetComponent<UILabel> ().text = notice.details [i].content;
								GameObject goButton = center.transform.Find ("an_ok/txt").gameObject;
								// Only a JumpURL notice with a non-empty weburl turns the button
								// into a web link. The URL is kept in weburl for
								// ButtonWebViewClick.
								if (notice.jump.Equals (JumpType.JumpURL) && !string.IsNullOrEmpty (notice.weburl)) {
									weburl = notice.weburl;
									goButton.GetComponent<UILabel> ().text = LanguageUtil.GetText ("看一看");
									UIEventListener.Get (goButton, true).onClick = ButtonWebViewClick;
								} else {
									goButton.GetComponent<UILabel> ().text = LanguageUtil.GetText ("朕知道了");
								}
								break;
							}
						}
					}
			}
		}

		void ButtonWebViewClick(GameObject go){
			IUWebView.ShowWebview (weburl,null);
		}


		void DragStart(GameObject go){
			if (!_isStartDrag) {
				_isStartDrag = true;
				_dragStartPos = UICamera.lastEventPosition;
			}
		}
		void DragEnd(GameObject go){
			if (_isStartDrag) {
				_isStartDrag = false;
				Vector2 pos = UICamera.lastEventPosition;
				int lastIndex = _noticeIndex;
				// Dragging left moves to the next notice and dragging right to the previous one.
				// The text is redrawn only when the clamped index actually changed.
				if (pos.x < _dragStartPos.x) { 
					UpdateNoticeindex (1);
				} else {
					UpdateNoticeindex (-1);
				}
				if (lastIndex != _noticeIndex) {
					ShowNoticebyindex ();
				}
			}
		}

		private void UpdateNoticeindex(int v){
			_noticeIndex += v;
			// Clamps the index to 0..Count-1; with 3 notices, index 2 plus 1 stays 2.
			if (_noticeIndex <= 0) {
				_noticeIndex = 0;
			}
			if (_noticeIndex >= notices.Count - 1) {
				_noticeIndex = notices.Count - 1;
			}
		}
		private void ReadAllLocal(){
			if (notices != null && notices.Count > 0) {
				long[] keys = new long[notices.Count];
				for (int i = 0; i < notices.Count; i++) {
					keys [i] = notices [i].uid;
				}
				// Marks every remaining notice as read locally each time the view loads.
				NoticeManager.ReadNoticeLocal (notices.ToArray());
			}
		}

		void ButtonCloseClick(GameObject go){
			Close ();
		}

		public override void ButtonSideClick(GameObject go){
			Close ();
		}
		/// <summary>
		/// Always closes notices[0], the earliest remaining notice, regardless of which index is on
		/// screen.
		/// </summary>
		private void Close(){
			Notice notice = notices [0];
			msgmodel.UserProfile profile = UserManager.GetUserProfile ();
			// The receive time only moves forward, and the server is told only when it does.
			if (profile != null && profile.recvBulletinTime < notice.startTime) {
				profile.recvBulletinTime = notice.startTime;
				GTCPMessage gtcp = new GTCPMessage (new CSUpdateRecvBulletinTime{
					player_guid = profile.player_guid,
					recv_bulletin_time = notice.startTime,
				});
				gtcp.SendMessage ();
			}
			notices.Remove (notice);
			if (notices.Count > 0) {
				// hasLoad is cleared before Show so the panel is shown again for the remaining
				// notices.
				hasLoad = false;
				Show ();
			} else {
				Hide ();
			}
		}

	}

		
}
