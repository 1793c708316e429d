/*
 * NGUI scene part. On construction it picks the first UIRoot on layer 0, takes that root's child
 * camera and panel, and attaches a component of type T to the root for per-scene data; Find
 * searches under that root.
 */
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game
{
    public class SceneNGUI<T> : Scene where T : Component
    {
        public UIRoot uiroot { get; protected set; }
        public Transform uitrans { get; protected set; }
        public UIPanel panel { get; protected set; }
        public T sceneInfo { get; protected set; }

        public override void OnCtor()
        {
            base.OnCtor();
            List<UIRoot> ls = UIRoot.list;
            for (int i = 0; i < ls.Count; i++)
            {
                UIRoot r = ls[i];
                // Layer 0 is Unity's Default layer, which keeps this root apart from the layer 5
                // root that UI.OnCtor picks.
                if (r.gameObject.layer != 0)
                    continue;
                uiroot = r;
                break;
            }
            uitrans = uiroot.transform;
            camera = uiroot.GetComponentInChildren<Camera>();
            if (camera)
            {
                // A mask of 1 renders only layer 0.
                camera.cullingMask = 1;
            }
            panel = uiroot.GetComponent<UIPanel>();

            // Reuses a T already on the root when there is one, or else adds one.
            sceneInfo = NGUITools.AddMissingComponent<T>(uiroot.gameObject);
        }

        public Transform Find(string name)
        {
            return uitrans.Find(name);
        }

    }

}
