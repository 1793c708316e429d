/*
 * On-screen joystick made of a background and a control point. Create instantiates it and calls
 * Init, which caches the transform and its start position that the other members rely on. Screen
 * points are mapped into the parent's local space. The control point is clamped to radius, and the
 * caller gets the offset with a 0 to 1 strength in z.
 */
using UnityEngine;
using PathologicalGames;
using Lockstep;

namespace obneto.game.ls{
	public class UIRocker : MonoBehaviour {
		public UISprite bg;
		public UISprite ctrlPoint;
        public int radius=100;
		protected Vector3 _initPosition;
		protected Transform cachedTrans;

		public void Init(){
			cachedTrans = transform;
			_initPosition=cachedTrans.localPosition;
		}

		public void SetParent (Transform trans) {
			cachedTrans.SetParent(trans, false);
			_initPosition=cachedTrans.localPosition;
		}

		public void SetBg (string name) {
			bg.spriteName = name;
			bg.MakePixelPerfect();
		}

		protected Vector3 CovertFromScreen (Vector3 pos) {
			//1. 将屏幕坐标 转为世界坐标
			pos = UICamera.currentCamera.ScreenToWorldPoint(pos);
			//2. 将世界坐标转为父物体下的本地坐标
			return cachedTrans.parent.InverseTransformPoint(pos);
		}

		public void SetPositionFromScreen (Vector3 pos) {
			SetPosition(CovertFromScreen(pos));
		}

		public void SetPosition(Vector3 pos){
			cachedTrans.localPosition=pos;
		}

        //大招矫正 斜下
        public void CorrectPositionFromRightBottom(){
            var localPos=cachedTrans.localPosition;
            // Keeps the background clear of the bottom-right edge: a 200 by 200 bg at (50, 20)
            // moves to (-100, 100).
            localPos.y=Mathf.Max(bg.height*0.5f,localPos.y);
            localPos.x=Mathf.Min(-bg.width*0.5f,localPos.x);
            cachedTrans.localPosition=localPos;
        }

		public bool IsOut () {
            float sqr = ctrlPoint.cachedTransform.localPosition.sqrMagnitude;
            // A point on the rim counts as out; radius 100 and offset (60, 80) give 10000, which
            // is out.
            return sqr > radius * radius || Mathf.Approximately(sqr, radius * radius);
		}

		private UISprite _cancelSprite;
		private Color    _cancelSpriteColor;
		public void SetCancel (bool value) {
			if (!_cancelSprite) {
				// The child named rocker is found once, and its first colour is kept for
				// restoring.
				_cancelSprite      = transform.Find("rocker").GetComponent<UISprite>();
				_cancelSpriteColor = _cancelSprite.color;
			}
			_cancelSprite.color = value ? LSData.CancelColor : _cancelSpriteColor;
		}
		//传入屏幕坐标
		public Vector3 SetDirectionFromScreen (Vector3 pos) {
			return SetDirection(CovertFromScreen(pos));
		}
		//传入本地坐标  控制摇杆点移动幅度 返回转角二维向量
		public Vector3 SetDirection (Vector3 pos) {
			pos -= cachedTrans.localPosition;
            float dis = pos.magnitude;

			if (dis < radius) {
				ctrlPoint.cachedTransform.localPosition = pos;
			} else {
                ctrlPoint.cachedTransform.localPosition = pos.normalized * radius;
			}
			// With radius 100, offset (30, 40) moves the point there with z 0.5; offset (120, 160)
			// puts it at (60, 80) with z 1, but the returned x and y stay unclamped.
			pos.z = Mathf.Clamp01(dis / radius);
			return pos;
		}

		//示向位置
		public Vector3 GetScreenPos (Vector3 src, float distance) {
			//获取摇杆点当前本地坐标
			var localPos = ctrlPoint.cachedTransform.localPosition;
			localPos.x /= radius;
			localPos.y /= radius;

			distance=8;
			localPos *= distance;

			// Stick x becomes world Z and stick y becomes negative world X before the point is
			// projected to the screen.
			localPos.z = localPos.x;
			localPos.x = -localPos.y;
			localPos.y = src.y;

			localPos = src + localPos;
			localPos = Scene.cameraMain.WorldToScreenPoint(localPos);
			localPos.z = 0;

			return localPos;
		}

		public void SetVisible (bool visible) {
			gameObject.SetActiveIfNot(visible);
		}

		//返回初始位置
		public void ResetPosition () {
			cachedTrans.localPosition=_initPosition;
			ctrlPoint.cachedTransform.localPosition = Vector3.zero;
		}

		public static UIRocker Create () {
			var ui=Pools.InstantiateUI(BattleLSScene.ui_rocker).GetComponent<UIRocker>();
            ui.Init();
            return ui;
		}
	}
}
