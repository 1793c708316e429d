/*
 * Measures the frame rate in real time and, once Reporter is initialized, draws it in red at the
 * top left of the screen. It also handles the Escape key. Create adds one instance to
 * Scheduler.gameObjectDontDestroy. Update sets a baseline on its first frame, then counts frames
 * and, after each quarter second, rewrites the static fps that isOK and isNotOK compare with
 * LSSetting.SettingMinFrame. OnGUI draws the fpsText that Update writes.
 */
using UnityEngine;

using Lockstep;

using obneto.game.ls;
using obneto.game.tcp.pro;
using obneto.game;

namespace obneto.game {
	public class FPSCounter : MonoBehaviour {
		private int frames = 0;
		private float lastUpdate;
		private bool firstTime = true;


		private const int requiredFrames = 10;
		private const float updateInterval = 0.25f;

		public static float fps = 0;
		public static string fpsText;


		private UIConfirmFront _confirm;

		private GUIStyle _style;
		private Rect _rect;

		public static void Create() {
			Scheduler.gameObjectDontDestroy.AddComponent<FPSCounter>();
		}

		public static bool isOK {
			get {
				if (fps < LSSetting.SettingMinFrame) {
					return false;
				} else {
					return true;
				}
			}
		}

		public static bool isNotOK {
			get {
				if (fps < LSSetting.SettingMinFrame) {
					return true;
				} else {
					return false;
				}
			}
		}



		private void Update() {
			if (firstTime) {
				firstTime = false;

				// The first frame only records the start time, so time spent before the component
				// ran is not counted. Time.realtimeSinceStartup ignores Time.timeScale, so a
				// paused or slowed game still measures real frames.
				lastUpdate = Time.realtimeSinceStartup;
				frames = 0;
			} else {
				++frames;

				float timeNow = Time.realtimeSinceStartup;

				if (timeNow - lastUpdate > updateInterval) {
					// For example, 15 frames over 0.3 seconds gives 15 / 0.3 = 50 fps. Because the
					// window must pass 0.25 s, the divisor is never zero.
					fps = frames / (timeNow - lastUpdate);
					if (Reporter.Initialized) {
						fpsText = "" + (int)fps;
					}

					lastUpdate = Time.realtimeSinceStartup;
					frames = 0;
				}

				if (Reporter.Initialized) {
					if (Manager.curType == SceneType.BATTLELS) {
						var sb = StringBuilderCache.Acquire(256);
						// In a BATTLELS scene this shows the current lockstep frame against
						// LSFrameManager.frameMax, such as "120/600".
						sb.Append(Lockstep.LockstepManager.FrameCount).Append("/").Append(LSFrameManager.frameMax);
						Reporter.UserData = StringBuilderCache.GetStringAndRelease(sb );
					} else {
						Reporter.UserData = string.Empty;
					}
				}

				ShowBackMenu();
			}
		}

		private void ShowBackMenu() {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				// Escape goes first to the topmost UI control's doAndroidKeyEscape handler, unless
				// a guide is running. The quit prompt appears only when no such handler exists.
				if(!UIMainGuide.IsGuiding && Manager.curUI!=null){
					var _lastUICrl = Manager.curUI.getLastUICtrl();
					if(_lastUICrl != null && _lastUICrl.doAndroidKeyEscape != null){
						_lastUICrl.doAndroidKeyEscape();
						return;
					}
				}
				// The dialog is created once and kept in _confirm, so later presses create no
				// second dialog while the field is non-null.
				if (_confirm == null) {
					//--客户端监测到手机返回键,弹出确认提示框
					_confirm = UIConfirmFront.Create(
						LanguageUtil.GetText("是否退出游戏？"),
						"确 定",
						new System.Action[] {
							() => {
					Application.Quit();
				},
							() => {
				}
					});
					if (_confirm) {
						_confirm.Show();
					}
				}
			}
		}

		private void OnGUI() {
			if (Reporter.Initialized) {
				// The style and rect are built on the first draw, from the screen size at that
				// moment. A later resolution change does not rescale them.
				if (_style == null) {
					var width = Screen.width;
					var height = Screen.height;
					var rawHeight = 720;
					_style = new GUIStyle();
					_style.alignment = TextAnchor.UpperLeft;
					// The font scales with screen height against 720 using integer math: a
					// 1080-high screen gives 20 * 1080 / 720 = 30.
					_style.fontSize = 20 * height / rawHeight;
					_style.normal.textColor = new Color(1F, 0, 0, 1F);

					_rect = new Rect(0, 0, width, 60 * height / rawHeight);
				}
				GUI.Label(_rect, fpsText, _style);
			}
		}
	}
}
