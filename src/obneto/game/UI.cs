/*
 * UI part built on the NGUI root on layer 5. OnCtor finds that root, its camera and panel, stores
 * the screen size in static fields and starts an empty control list. AddChild and RemoveChild keep
 * that list and each control's parent in step, and the RemoveAllChildren overloads empty it.
 * getLastUICtrl picks the newest control that handles the Android escape key, and TranformWorldPos
 * maps scene positions onto the UI camera through the scene reference set by SetRef.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace obneto.game
{
    public class UI : Logic
    {
        public static int screenWidth { get; protected set; }
        public static int screenHeight { get; protected set; }
        public static int screenWidthHalf { get; protected set; }
        public static int screenHeightHalf { get; protected set; }
        public UIRoot uiroot { get; protected set; }
        public Transform uitrans { get; protected set; }
        public Camera camera { get; protected set; }
        public UIPanel panel { get; protected set; }

        public List<UICtrl> ctrls { get; protected set; }

        public override void OnCtor()
        {
            base.OnCtor();

            List<UIRoot> ls = UIRoot.list;
            for (int i = 0; i < ls.Count; i++)
            {
                UIRoot r = ls[i];
                // Layer 5 is Unity's built-in UI layer, and the first root found there is used.
                if (r.gameObject.layer != 5)
                    continue;
                uiroot = r;
                break;
            }
            uitrans = uiroot.transform;
            camera = uiroot.GetComponentInChildren<Camera>();
            if(camera)
            {
                camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
            }
            panel = uiroot.GetComponent<UIPanel>();

            // The size comes from the panel: 1334 by 750 gives halves of 667 and 375, and integer
            // division floors odd sizes, so 1335 also gives 667.
            Vector2 p = panel.GetWindowSize();
            screenWidth = (int)p.x;
            screenHeight = (int)p.y;
            screenWidthHalf = screenWidth / 2;
            screenHeightHalf = screenHeight / 2;

            ctrls = new List<UICtrl>();
        }

        public Action<float, float> setProgress { get; set; }

        /// <summary>
        /// Scans from the end so the most recently added control with an escape handler wins. It
        /// returns null when the list is empty or no control has a handler.
        /// </summary>
        public UICtrl getLastUICtrl()
        {
            if (ctrls != null && ctrls.Count > 0)
            {
                for (int i = ctrls.Count - 1; i >= 0; i--)
                {
                    if (ctrls[i].doAndroidKeyEscape != null)
                    {
                        return ctrls[i];
                    }
                }
            }
            return null;
        }

        public void AddChild(UICtrl ctrl)
        {
            ctrl.parent = this;
            ctrls.Add(ctrl);
        }

        /// <summary>
        /// Cleanup runs before the GameObject is destroyed, and the control leaves the list so
        /// later scans no longer see it.
        /// </summary>
        public void RemoveChild(UICtrl ctrl)
        {
            ctrl.Cleanup();
            ctrls.Remove(ctrl);
            UnityEngine.Object.Destroy(ctrl.gameObject);
        }

        public void RemoveAllChildren(List<UICtrl> except = null)
        {
            // The index only moves past controls that are kept, because RemoveChild and RemoveAt
            // shrink the list and the next item slides into slot i. Entries whose objects are
            // already destroyed test false and are simply dropped.
            for (int i = 0; i < ctrls.Count;)
            {
                UICtrl ctrl = ctrls[i];
                if (ctrl)
                {
                    if (except != null && except.Contains(ctrl))
                    {
                        i++;
                        continue;
                    }
                    RemoveChild(ctrl);
                }
                else
                {
                    ctrls.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Same sweep as the list overload, but keeps at most the one given control.
        /// </summary>
        public void RemoveAllChildren(UICtrl except = null)
        {
            for (int i = 0; i < ctrls.Count;)
            {
                UICtrl ctrl = ctrls[i];
                if (ctrl)
                {
                    if (except == ctrl)
                    {
                        i++;
                        continue;
                    }
                    RemoveChild(ctrl);
                }
                else
                {
                    ctrls.RemoveAt(i);
                }
            }
        }

        public Transform Find(string name)
        {
            return uitrans.Find(name);
        }

        /// <summary>
        /// Projects the point through the scene camera to screen space and back through the UI
        /// camera, then sets z to 0 so the point lies on the UI plane.
        /// </summary>
        public Vector3 TranformWorldPos(Vector3 pos)
        {
            pos = scene.camera.WorldToScreenPoint(pos);
            pos = this.camera.ScreenToWorldPoint(pos);
            pos.z = 0;

            return pos;
        }
    }
}
