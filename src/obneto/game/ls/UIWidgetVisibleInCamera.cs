// The game's own NGUI helper (missing from the first commit, written from its callers): shows the widgets of a
// battle object (a hun) only while the main camera sees it; disabled, it leaves them as SetAcitve put them.
using UnityEngine;

namespace obneto.game.ls
{
    public class UIWidgetVisibleInCamera : MonoBehaviour
    {
        Bounds _bounds;
        /// <summary>
        /// Starts true to match widgets that begin enabled; the first LateUpdate turns them off if
        /// the object is off screen.
        /// </summary>
        bool _visible = true;

        // 物体摆好后记下它的位置
        public void ResetBounds()
        {
            // Zero-size bounds at the current position. Until this is called, the test uses the
            // world origin.
            _bounds = new Bounds(transform.position, Vector3.zero);
        }

        public void SetAcitve(bool value)
        {
            _visible = value;
            // The true argument includes inactive children.
            foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
            {
                w.enabled = value;
            }
        }

        void LateUpdate()
        {
            bool visible = TestPlanesAABB(ref _bounds);
            if (visible != _visible) SetAcitve(visible);
        }

        // 主摄像机看得见 bounds 的中心
        public static bool TestPlanesAABB(ref Bounds bounds)
        {
            // Only the center point is tested. With no main camera, everything counts as visible.
            Camera camera = Camera.main;
            if (camera == null) return true;
            Vector3 p = camera.WorldToScreenPoint(bounds.center);
            return p.x >= 0f && p.x <= Screen.width && p.y >= 0f && p.y <= Screen.height;
        }
    }
}
