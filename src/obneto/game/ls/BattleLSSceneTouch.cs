/*
 * Turns NGUI press and drag messages on a panel into battle input: a short tap becomes a click
 * that picks an enemy hero or a ground point, and a held or dragged touch drives an on-screen
 * rocker and reports a ground direction. One touch at a time owns the panel through _lastTouchId.
 * Fixed starts a drag at once when the press lands on the rocker, while Float starts it after
 * _dragMaxTime or on OnDragStart. While a drag runs, Update calls OnPanelDrag every frame, and the
 * release sends a final drag event. SetType must run before any touch arrives.
 */
using System;
using Lockstep;
using UnityEngine;
using obneto.game.ls.bt;
using obneto.game.model;

namespace obneto.game.ls
{
    public class BattleLSSceneTouch : MonoBehaviour
    {
        /// <summary>
        /// 触摸类型
        /// </summary>
        public enum PressType
        {
            Normal,
            OnlyClick,
            OnlyDrag
        }
        /// <summary>
        /// Fixed keeps the rocker shown at its laid-out place and measures drags from its centre;
        /// Float hides the rocker until a drag starts, then places it under the finger.
        /// </summary>
        public enum Type
        {
            Float,
            Fixed
        }
        private Type _type;
        private BattleLSScene _scene;
        private UILSZhandou _uiZhandou;
        private float rocker_width_half;
        private float rocker_height_half;
        /// <summary>
        /// Rocker background centre in screen pixels after SetType; the drag origin for Fixed.
        /// </summary>
        private Vector3 rocker_start_point;
        private UISprite rocker_bg;

        /// <summary>
        /// Touch that started the current drag, or TouchNone; Update drives a drag only while this
        /// is set and _dragStart is true.
        /// </summary>
        private int _dragTouchID = TouchNone;
        private bool _dragStart = false;
        private Vector2 _dragStartPos;
        /// <summary>
        /// Seconds a Float press must be held before it becomes a drag.
        /// </summary>
        private const float _dragMaxTime = 0.3f;

        private bool _hasClick;
        private float _lastClickTime;
        private Vector3 _lastClickPosition;
        private const float _doubleClickMaxTime = 0.3f;
        private const float _doubleClickMaxLength = 10f;

        private const int TouchNone = 65535;
        public PressType pressType = PressType.Normal;
        protected UIRocker _rocker;
        /// <summary>
        /// Touch that owns the panel from its press to its release.
        /// </summary>
        private int _lastTouchId = TouchNone;
        /// <summary>
        /// Ground plane y = 0 with an upward normal; click and drag rays are both intersected with
        /// it.
        /// </summary>
        private Plane _touchPlane = new Plane(Vector3.up, Vector3.zero);
        public void SetType(Type type, BattleLSScene scene, UILSZhandou uiZhandou)
        {
            this._type = type;
            this._scene = scene;
            this._uiZhandou = uiZhandou;
            // This first GetRocker call reads _type and _uiZhandou to initialise the rocker, so
            // both must be assigned above.
            this.rocker_bg = GetRocker().bg;
            this.rocker_width_half = this.rocker_bg.width * 0.5f;
            this.rocker_height_half = this.rocker_bg.height * 0.5f;
            this.rocker_start_point = this.rocker_bg.transform.position;
            // Converted to screen pixels, the space touch positions use, so OnPanelDrag can
            // subtract the two.
            this.rocker_start_point = Manager.GetUI<BattleLSUI>().camera.WorldToScreenPoint(this.rocker_start_point);
        }
        #region 拖拽相关

        void Update()
        {
            if (this.pressType != PressType.OnlyClick && this._dragStart && this._dragTouchID != TouchNone)
            {
                this.OnPanelDrag(false);
                UICamera.MouseOrTouch t = UICamera.GetTouch(this._lastTouchId, false);
                GetRocker().SetDirectionFromScreen(t.pos);
            }
        }
        /// <summary>
        /// Maps the touch from screen to world, then into the background's local space, and tests a
        /// rectangle centred on its origin, edges included. With a 200 by 100 background, a local
        /// point at (120, 0) fails because 120 exceeds the half width of 100.
        /// </summary>
        bool TouchInFixedRound(int touchId)
        {
            UICamera.MouseOrTouch t = UICamera.GetTouch(touchId, false);
            Vector3 pos = UICamera.currentCamera.ScreenToWorldPoint(t.pos);
            pos = this.rocker_bg.transform.InverseTransformPoint(pos);
            if (pos.x > this.rocker_width_half || pos.x < -this.rocker_width_half || pos.y > this.rocker_height_half || pos.y < -this.rocker_height_half)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fixed measures from the rocker centre, so the direction ignores where inside the rocker
        /// the finger landed.
        /// </summary>
        private void SetDragStartPos(int touchId)
        {
            if (this._type == Type.Fixed)
            {
                this._dragStartPos = this.rocker_start_point;
            }
            else
            {
                this._dragStartPos = UICamera.GetTouch(touchId, false).pos;
            }
        }
        /// <summary>
        /// Handles a touch only if it owns the panel or no touch does. A release after a drag sends
        /// the final drag and hides or resets the rocker; a release without a drag counts as a
        /// click. Each release clears ownership.
        /// </summary>
        private void OnPress(bool isPressed)
        {
            int _tid = UICamera.currentTouchID;
            if (this._lastTouchId == TouchNone || this._lastTouchId == _tid)
            {
                if (isPressed)
                {
                    this._lastTouchId = UICamera.currentTouchID;
                }
                // A press outside the rocker background leaves _dragStart false, so its release
                // becomes a click.
                if (this._type == Type.Fixed)
                {
                    if (isPressed)
                    {
                        this.SetDragStartPos(UICamera.currentTouchID);
                        this._dragTouchID = _tid;
                        if (TouchInFixedRound(_tid))
                        {
                            OnPanelDragStartFromDelayTime();
                        }
                    }
                    else if (this._dragStart)
                    {
                        if (this.pressType != PressType.OnlyClick)
                        {
                            this.OnPanelDrag(true);
                        }
                        this._dragStart = false;
                        this._dragTouchID = TouchNone;
                        if (this.pressType != PressType.OnlyClick)
                        {
                            this.SetRockerVisible(false);
                            this.GetRocker().ResetPosition();
                        }
                    }
                    else
                    {
                        if (this.pressType != PressType.OnlyDrag)
                        {
                            this.OnPanelClick();
                        }
                        this._hasClick = true;
                        this._lastClickTime = RealTime.time;
                        this._lastClickPosition = UICamera.lastEventPosition;
                    }
                }
                else
                {
                    // Cancelling on every press and release keeps a Float tap shorter than
                    // _dragMaxTime a click. The method is invoked by its name string, so renaming
                    // it breaks this silently.
                    this.CancelInvoke("OnPanelDragStartFromDelayTime");
                    if (isPressed)
                    {
                        this.Invoke("OnPanelDragStartFromDelayTime", _dragMaxTime);
                        this.SetDragStartPos(UICamera.currentTouchID);
                        this._dragTouchID = _tid;
                    }
                    else if (this._dragStart)
                    {
                        if (this.pressType != PressType.OnlyClick)
                        {
                            this.OnPanelDrag(true);
                        }
                        this._dragStart = false;
                        this._dragTouchID = TouchNone;
                        if (this.pressType != PressType.OnlyClick)
                        {
                            this.SetRockerVisible(false);
                            this.GetRocker().ResetPosition();
                        }
                    }
                    else
                    {
                        if (this.pressType != PressType.OnlyDrag)
                        {
                            this.OnPanelClick();
                        }
                        this._hasClick = true;
                        this._lastClickTime = RealTime.time;
                        this._lastClickPosition = UICamera.lastEventPosition;
                    }
                }
                if (!isPressed)
                {
                    this._lastTouchId = TouchNone;
                }
            }
            else if (this._lastTouchId != TouchNone)
            {
                if (this.pressType == PressType.Normal && isPressed)
                {
                    this.ExecuteLastTouchHit((int)LSLayerType.空气墙);
                }
            }
        }

        /// <summary>
        /// A real drag by the owning Float touch starts before the timer does; the later timed call
        /// sees _dragStart already true and leaves the start position alone.
        /// </summary>
        private void OnDragStart()
        {
            if (this._type == Type.Float && this._lastTouchId == UICamera.currentTouchID)
            {
                if (!this._dragStart)
                {
                    this.SetDragStartPos(this._lastTouchId);
                    if (this.pressType != PressType.OnlyClick)
                    {
                        this.SetRockerVisible(true);
                        this.GetRocker().SetPositionFromScreen(this._dragStartPos);
                    }
                }
                this._dragStart = true;
            }
        }
        private void CancelTouchForce()
        {
            this.CancelInvoke("OnPanelDragStartFromDelayTime");
            if (this._dragStart)
            {
                if (this.pressType != PressType.OnlyClick)
                {
                    this.OnPanelDrag(true);
                }
                this._dragStart = false;
                this._dragTouchID = TouchNone;
                if (this.pressType != PressType.OnlyClick)
                {
                    this.SetRockerVisible(false);
                    this.GetRocker().ResetPosition();
                }
            }
            this._hasClick = true;
            this._lastClickTime = RealTime.time;
            this._lastClickPosition = UICamera.lastEventPosition;
        }
        /// <summary>
        /// Only the first call captures the start position and shows the rocker; Float reaches it
        /// through Invoke, Fixed directly from OnPress.
        /// </summary>
        public void OnPanelDragStartFromDelayTime()
        {
            if (!this._dragStart)
            {
                this.SetDragStartPos(this._lastTouchId);
                if (this.pressType != PressType.OnlyClick)
                {
                    this.SetRockerVisible(true);
                    this.GetRocker().SetPositionFromScreen(this._dragStartPos);
                }
            }
            this._dragStart = true;
        }
        public bool OnPanelClick()
        {
            return ExecuteLastTouchHit((int)LSLayerType.静态阻挡 | (int)LSLayerType.空气墙);
        }
        /// <summary>
        /// Casts a ray from the main scene camera through the last event position onto the ground
        /// plane, returning false on a miss. Enemies are checked only when SettingLockCaptainType
        /// is 0 and the mask has 空气墙; the first active enemy containing the point goes to
        /// onUIPanelClickCtrl. Otherwise, with 静态阻挡 in the mask and a scene set, the ground point
        /// goes to onUIPanelClick.
        /// </summary>
        protected bool ExecuteLastTouchHit(int layer)
        {
            Vector3 touchPos = UICamera.lastEventPosition;
            Ray ray = Scene.cameraMain.ScreenPointToRay(touchPos);
            float distance;
            if (this._touchPlane.Raycast(ray, out distance))
            {
                Vector3 point = ray.GetPoint(distance);
                bool hasHit = false;
                if (LSSetting.SettingLockCaptainType == 0)
                {
                    if (!hasHit && (layer & (int)LSLayerType.空气墙) != 0)
                    {
                        Vector2d vec = new Vector2d(point);
                        obneto.game.ls.GroupCtrl group = LSBattleManager.instance.groupCtrlInCtrl;
                        if (group != null)
                        {
                            FastList<HeroAgent> enemys = EnemyInRange.FindEnemys(group, ValidTarget.ToGroudAndAir, vec, 0);
                            for (int i = 0; i < enemys.Count; i++)
                            {
                                HeroAgent h = enemys[i];
                                if (h.IsActive)
                                {
                                    long radius = h.radius;
                                    // The bound is the radius squared: with radius 3 the point
                                    // counts as inside while FastDistance returns less than 9.
                                    if (vec.FastDistance(h.Body.Position) < radius * radius)
                                    {
                                        this.OnUIPanelClickCtrl(h);
                                        hasHit = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                if (!hasHit && (layer & (int)LSLayerType.静态阻挡) != 0 && this._scene)
                {
                    this.OnUIPanelClick(point);
                    hasHit = true;
                }
                return hasHit;
            }
            return false;
        }
        /// <summary>
        /// Offsets of 5 pixels or less send nothing, even on release, so a tiny drag gets no finish
        /// event. The offset is added to the world origin's screen position and cast back onto the
        /// ground plane; since the plane passes through the origin, the hit point itself is the
        /// direction. Dragging 50 pixels right gives a ground vector pointing right in camera view.
        /// </summary>
        public void OnPanelDrag(bool finish)
        {
            Vector2 currentPos = UICamera.lastEventPosition;
            if (this._lastTouchId != TouchNone)
            {
                UICamera.MouseOrTouch t = UICamera.GetTouch(this._lastTouchId, false);
                currentPos = t.pos;
            }
            Vector3 delta = currentPos - this._dragStartPos;
            if (delta.magnitude <= 5)
            {
                return;
            }
            Camera main = Scene.cameraMain;
            Vector3 KO = main.WorldToScreenPoint(Vector3.zero);
            Ray ray = main.ScreenPointToRay(KO + delta);
            float distance;
            if (this._touchPlane.Raycast(ray, out distance))
            {
                Vector3 point = ray.GetPoint(distance);
                this.OnUIPanelDrag(point.normalized, finish);
            }

        }

        #endregion
        #region 派发
        public System.Action<Vector3> onUIPanelClick;
        public System.Action<Vector3, bool> onUIPanelDrag;
        public System.Action<HeroAgent> onUIPanelClickCtrl;

        /// <summary>
        /// Initialises the rocker on first use only; Fixed activates it, Float keeps it inactive
        /// until a drag shows it.
        /// </summary>
        public UIRocker GetRocker()
        {
            if (this._rocker == null)
            {
                this._rocker = this._uiZhandou.info.rocker;
                this._rocker.Init();
                if (this._type == Type.Fixed)
                {
                    this._rocker.gameObject.SetActive(true);
                }
                else
                {
                    this._rocker.gameObject.SetActive(false);
                }
            }
            return this._rocker;
        }
        /// <summary>
        /// Fixed ignores the argument and keeps the rocker visible.
        /// </summary>
        private void SetRockerVisible(bool visible)
        {
            if (this._type == Type.Fixed)
            {
                this.GetRocker().SetVisible(true);
            }
            else
            {
                this.GetRocker().SetVisible(visible);
            }
        }

        public void OnUIPanelClick(Vector3 pos)
        {
            if (this.onUIPanelClick != null)
            {
                this.onUIPanelClick(pos);
            }
        }
        /// <summary>
        /// Normalises again before dispatch.
        /// </summary>
        public void OnUIPanelDrag(Vector3 pos, bool finish)
        {
            if (this.onUIPanelDrag != null)
            {
                this.onUIPanelDrag(pos.normalized, finish);
            }
        }
        public void OnUIPanelClickCtrl(HeroAgent ctrl)
        {
            if (this.onUIPanelClickCtrl != null)
            {
                this.onUIPanelClickCtrl(ctrl);
            }
        }
        #endregion
    }
}
