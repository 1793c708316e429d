/*
 * Drives a four-way formation selector. Pressing the panel opens an expanded layout, dragging out
 * of a central square picks Top, Left, Right or Bottom by angle, and releasing commits the choice.
 * OnPress starts the drag state, Update then calls OnPanelDrag every frame until release, and
 * OnPanelDrag hands off to OnUIPanelDrag once the pointer leaves the square. Only one touch, kept
 * in _lastTouchId, is followed at a time. Init must run before any input because it supplies the
 * root panel, info and camera.
 */
using System;
using Lockstep;
using UnityEngine;

namespace obneto.game.ls
{
    public class UILSZhenxing : MonoBehaviour
    {
        UILSZhandou _root;
        UILSZhenxingInfo _info;

        LSBattleManager _manager;

        private Camera _camera;
        private FormationType _type;

        private bool _dragStart;
        private bool _dragOut;
        private bool _touchSend;
        private Vector2 _dragStartPos;
        const float _dragMaxTime = 0.3f;

        private bool _hasClick;
        private float _lastClickTime;
        private Vector3 _lastClickPosition;
        const float _doubleClickMaxTime = 0.3f;
        const float _doubleClickMaxLength = 10f;

        /// <summary>
        /// Marks that no touch is being tracked.
        /// </summary>
        const int TouchNone = 65535;

        /// <summary>
        /// Deadline for hiding the guide finger tip. It stays 0 until the first drag frame in which
        /// the tip is visible.
        /// </summary>
        float _guideFormationShouzhiTipTime;

        public Action<FormationType> onUIPanelClick;
        /// <summary>
        /// The bool is false while dragging and true on release.
        /// </summary>
        public Action<FormationType, bool> onUIPanelDrag;

        public void Init(UILSZhandou root, UILSZhenxingInfo info)
        {
            _root = root;
            _info = info;
            _camera = Manager.GetUI<BattleLSUI>().camera;
            _manager = LSBattleManager.instance;
        }

        /// <summary>
        /// Sets the type and shows the collapsed layout without notifying any listener.
        /// </summary>
        public void SetType(FormationType type)
        {
            _type = type;
            Refresh(type, DragType.No);
        }

        protected enum DragType
        {
            No,
            Yes,
            NotMove,
        }
        /// <summary>
        /// The FormationType value is used directly as an index into the info arrays, so those
        /// arrays must follow the enum's order.
        /// </summary>
        protected void Refresh(FormationType type, DragType drag)
        {
            if (drag == DragType.Yes)
            {
                _info.chuShi.SetActiveIfNot(false);
                _info.tanChu.SetActiveIfNot(true);

                var shows = _info.tanChuShow;
                var hides = _info.tanChuHide;
                var centers = _info.tanChuCenterIcon;
                for (int i = 0; i < shows.Length; i++)
                {
                    // For example, with Yes and type Left, the Left slot shows its hide object and
                    // center icon, while every other slot shows its show object.
                    shows[i].SetActiveIfNot(i != (int)type);
                    hides[i].SetActiveIfNot(i == (int)type);
                    centers[i].SetActiveIfNot(i == (int)type);
                }
            }
            else if (drag == DragType.NotMove)
            {
                _info.chuShi.SetActiveIfNot(false);
                _info.tanChu.SetActiveIfNot(true);

                var shows = _info.tanChuShow;
                var hides = _info.tanChuHide;
                var centers = _info.tanChuCenterIcon;
                for (int i = 0; i < shows.Length; i++)
                {
                    // With NotMove, every slot shows its show object and only the current type's
                    // center icon is visible.
                    shows[i].SetActiveIfNot(true);
                    hides[i].SetActiveIfNot(false);
                    centers[i].SetActiveIfNot(i == (int)type);
                }
            }
            else
            {
                _info.chuShi.SetActiveIfNot(true);
                _info.tanChu.SetActiveIfNot(false);

                var icons = _info.chuShiIcons;
                for (int i = 0; i < icons.Length; i++)
                {
                    // In the collapsed layout, only the current type's icon is visible.
                    icons[i].SetActiveIfNot(i == (int)type);
                }
            }
        }

        void Update()
        {
            if (_dragStart)
            {
                // While a drag is active, the position is re-evaluated every frame.
                OnPanelDrag(false);
            }
        }

        int _lastTouchId = TouchNone;
        int _dragTouchID = TouchNone;
        void OnPress(bool isPressed)
        {
            int theTouchId = UICamera.currentTouchID;
            // Acts only when no touch is tracked or when the event comes from the tracked touch.
            // Presses from any other touch are ignored.
            if (_lastTouchId == TouchNone || _lastTouchId == theTouchId)
            {
                if (isPressed)
                {
                    _dragStartPos = UICamera.lastEventPosition;
                    _dragTouchID = theTouchId;
                    // A press starts the drag state at once and opens the expanded NotMove layout.
                    OnPanelDragStartFromDelayTime();
                }
                else if (_dragStart)
                {
                    // A release during a drag runs one final evaluation with finish set before the
                    // drag state is cleared.
                    OnPanelDrag(true);
                    _dragStart = false;
                    _dragTouchID = TouchNone;
                }
                else
                {
                    OnUIPanelClick();
                    _hasClick = true;
                    _lastClickTime = RealTime.time;
                    _lastClickPosition = UICamera.lastEventPosition;
                }
                // Tracks the touch while it is held and clears it on release.
                if (isPressed)
                {
                    _lastTouchId = UICamera.currentTouchID;
                }
                else
                {
                    _lastTouchId = TouchNone;
                }
            }
            else if (_lastTouchId != TouchNone)
            {
            }
        }

        void OnDragStart()
        {
            // Responds only to the tracked touch. It keeps an existing start position if a drag is
            // already running.
            if (_lastTouchId == UICamera.currentTouchID)
            {
                if (!_dragStart)
                {
                    _dragStartPos = UICamera.GetTouch(_lastTouchId, false).pos;
                }
                _dragStart = true;
                _dragOut = false;
                _touchSend = false;
            }
        }

        private bool _hasDrag;
        public void OnPanelDragStartFromDelayTime()
        {
            if (!_dragStart)
            {
                _dragStartPos = UICamera.GetTouch(_dragTouchID, false).pos;
                Refresh(_type, DragType.NotMove);
            }
            _dragStart = true;
            _dragOut = false;
            _touchSend = false;
        }

        /// <summary>
        /// Uses the tracked touch's position when there is one, otherwise the last event position.
        /// </summary>
        public void OnPanelDrag(bool finish)
        {
            var pos = UICamera.lastEventPosition;
            if (_lastTouchId != TouchNone)
            {
                var touch = UICamera.GetTouch(_lastTouchId, false);
                pos = touch.pos;
            }

            var guideEffect = _root.info.guideShouzhiTip;
            if (guideEffect && guideEffect.gameObject.activeSelf)
            {
                // Hides the guide finger tip 1.5 seconds after the first drag frame in which it
                // was visible.
                if (_guideFormationShouzhiTipTime == 0)
                {
                    _guideFormationShouzhiTipTime = Time.realtimeSinceStartup + 1.5f;
                }
                else if (Time.realtimeSinceStartup > _guideFormationShouzhiTipTime)
                {
                    guideEffect.gameObject.SetActive(false);
                }
            }

            if (!_dragOut)
            {
                var cam = Manager.GetUI<BattleLSUI>().camera;
                Vector3 worldPosition = cam.ScreenToWorldPoint(pos);
                Vector3 localPos = _info.touch.transform.InverseTransformPoint(worldPosition);
                // Inside a square of ±59 local units around the touch object, no direction is
                // picked. Releasing there commits the current type and collapses the panel, while
                // holding there notifies listeners only once.
                if (localPos.x <= 59 && localPos.x >= -59 && localPos.y <= 59 && localPos.y >= -59 )
                {
                    if (finish)
                    {
                        if (onUIPanelDrag != null)
                            onUIPanelDrag(_type, finish);
                        Refresh(_type, DragType.No);
                    }
                    else
                    {
                        if (!_touchSend)
                        {
                            if (onUIPanelDrag != null)
                                onUIPanelDrag(_type, finish);
                            _touchSend = true;
                        }
                    }
                    return;
                }
                else
                {
                    // Once the pointer leaves the square, _dragOut stays set for the rest of this
                    // drag, so a direction keeps being picked even if the pointer comes back.
                    _dragOut = true;
                }
            }

            OnUIPanelDrag(pos, finish);
        }

        public void OnUIPanelClick()
        {
            if (onUIPanelClick != null)
                onUIPanelClick(_type);
        }

        /// <summary>
        /// Converts the screen position into this panel's local space and picks a direction from
        /// its angle around the panel's origin.
        /// </summary>
        public void OnUIPanelDrag(Vector3 pos, bool finish)
        {
            pos = _camera.ScreenToWorldPoint(pos);
            pos = transform.InverseTransformPoint(pos);

            float angle = Mathf.Atan2(pos.y, pos.x) * Mathf.Rad2Deg;
            FormationType type;
            // At the boundaries, 45 and 135 go to Top, -45 goes to Right, and -135 goes to Left.
            // For example, (10,10) gives 45 and Top, and (0,-10) gives -90 and Bottom.
            if (angle >= 45 && angle <= 135)
            {
                type = FormationType.Top;
            }
            else if (angle >= 135 || angle <= -135)
            {
                type = FormationType.Left;
            }
            else if (angle <= 45 && angle >= -45)
            {
                type = FormationType.Right;
            }
            else
            {
                type = FormationType.Bottom;
            }

            // On release, the chosen type is stored, the panel collapses, and listeners are told
            // with finish set.
            if (finish)
            {
                _hasDrag = false;
                _type = type;
                Refresh(type, DragType.No);
                if (onUIPanelDrag != null)
                {
                    onUIPanelDrag(type, finish);
                }
            }
            else
            {
                // During a drag, listeners are notified on the first direction picked and
                // afterwards only when the direction changes.
                if (_hasDrag)
                {
                    if (_type != type)
                    {
                        _type = type;
                        Refresh(type, DragType.Yes);

                        if (onUIPanelDrag != null)
                        {
                            onUIPanelDrag(type, finish);
                        }
                    }
                }
                else
                {
                    _hasDrag = true;

                    _type = type;
                    Refresh(type, DragType.Yes);
                    if (onUIPanelDrag != null)
                    {
                        onUIPanelDrag(type, finish);
                    }
                }
            }
        }
    }
}
