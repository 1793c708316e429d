/*
 * Base for a controller attached to a pooled UI prefab. Create instantiates the prefab, adds the
 * controller and captures Manager's current scene, UI and logic. Show loads once, adding an
 * optional full-screen touch blocker, assigning panel depths and registering with the UI, then
 * runs the show hooks. Hide runs the hide hooks once and detaches from the parent. Each Do* step
 * calls the virtual hook before the matching public Action, and depthType bands stack later
 * controllers in a band above earlier ones.
 */
using System;
using System.Collections.Generic;
using obneto.game.tcp.pro;
using UnityEngine;


namespace obneto.game
{
    public class UICtrl : MonoBehaviour
    {
        public Action doAndroidKeyEscape = null;

        /// <summary>
        /// Depth bands: a controller's panels start at or above its band value, so higher bands
        /// draw on top.
        /// </summary>
        public const int Default = 500;
        public const int Lock = 2000;
        public const int Script = 3000;
        public const int Notice = 4000;
        public const int Waiting = 5000;
        public const int Message = 6000;

        // 展示与隐藏的回调函数 / Actions for Showing & Hiding Animations
        public Action onAnimShowStart = null;
        public Action onAnimShowFinish = null;
        public Action onAnimHideStart = null;
        public Action onAnimHideFinish = null;

        /// <summary>
        /// Full-screen collider object, created in LoadView only when the controller has a UIPanel
        /// and swallowTouch is set.
        /// </summary>
        protected GameObject _swallowGo = null;

        /// <summary>
        /// Returns null when the pool yields no object. AddMissingComponent reuses a T that is
        /// already on the prefab.
        /// </summary>
        public static T Create<T>(string path) where T : UICtrl
        {
            var go = Pools.InstantiateUI(path);
            if (!go) return null;

            var p = NGUITools.AddMissingComponent<T>(go.gameObject);
            p.OnCtor(path);

            return p;
        }

        public static T Create<T>(AssetName path) where T : UICtrl
        {
            var go = Pools.InstantiateUI(path);
            if (!go) return null;

            var p = NGUITools.AddMissingComponent<T>(go.gameObject);
            // This overload passes the name produced by Bundle.ToAssetName to OnCtor.
            p.OnCtor(Bundle.ToAssetName(null, path));

            return p;
        }


        // 属性
        public string path { get; set; } // 异步加载路径 / Asynchronous Loading Path
        public string go { get; set; } // 控件的名称.

        public UIPanel panel { get; set; }

        public bool hasHide { get; set; }
        public bool hasLoad { get; set; }
        public int depthType { get; set; }
        public bool swallowTouch { get; set; }
        public bool touchSideRemoveSelf { get; set; }

        /// <summary>
        /// Written by DoUpdateDepth; later controllers in the same band read _depthEnd to place
        /// their panels above this range.
        /// </summary>
        public int _depthStart { get; set; }
        public int _depthEnd { get; set; }

        // 系统对象
        public UI parent { get; set; }

        public UI ui { get; set; }

        public Scene scene { get; set; }

        public Logic logic { get; set; }

        /// <summary>
        /// Applies the defaults here, so depthType, swallowTouch and touchSideRemoveSelf must be
        /// changed after Create and before Show. The UI that DoLoadView registers with is the one
        /// current at creation, not at Show.
        /// </summary>
        public virtual void OnCtor(string path)
        {
            depthType = Default;
            swallowTouch = true;
            scene = Manager.curScene;
            ui = Manager.curUI;
            logic = Manager.curLogic;
        }

        public virtual Transform Find(string name)
        {
            return transform.Find(name);
        }

        public virtual T Find<T>(string name)
        {
            var childTransform = transform.Find(name);
            // Returns default(T) when the named child is missing.
            return childTransform ? childTransform.GetComponent<T>() : default(T);
        }

        public virtual bool active
        {
            get
            {
                return gameObject.activeSelf;
            }
            set
            {
                gameObject.SetActive(value);
            }
        }

        // 控制器的过程回调 / Active Callbacks of the Ctrls
        public virtual void ViewDidLoad()
        {
        }

        public virtual void ViewWillLoad()
        {
        }

        public virtual void AnimShowStart()
        {
        }

        public virtual void AnimShowFinish()
        {
        }

        public virtual void AnimHideStart()
        {
        }

        public virtual void AnimHideFinish()
        {
        }

        public virtual void Cleanup()
        {
        }


        public virtual void ButtonCloseClick()
        {
            Hide();
        } // Close

        public virtual void ButtonSideClick(GameObject go)
        {
            Hide();
        }

        //展示与隐藏 / Show & Hide
        public virtual void Show()
        {
            ShowByAnim();
        }

        public virtual void ShowByAnim()
        {
            ShowWithoutAnim();
        }

        /// <summary>
        /// The base Show and ShowByAnim forward here, so by default loading and both show hooks run
        /// synchronously inside Show. A second Show reruns the hooks but skips loading.
        /// </summary>
        public virtual void ShowWithoutAnim()
        {
            DoLoadView();
            DoAnimShowStart();
            DoAnimShowFinish();
        }

        public virtual void Hide()
        {
            HideByAnim();
        }

        public virtual void HideByAnim()
        {
            HideWithoutAnim();
        }

        /// <summary>
        /// hasHide makes hiding one-shot; it is never reset here, so later Hide calls do nothing.
        /// </summary>
        public virtual void HideWithoutAnim()
        {
            if (hasHide) return;
            hasHide = true;
            DoAnimHideStart();
            DoAnimHideFinish();
            RemoveFromParent();
        }

        /// <summary>
        /// Clears parent after removal, so a repeated call does nothing.
        /// </summary>
        public virtual void RemoveFromParent()
        {
            if (parent)
            {
                parent.RemoveChild(this);
                parent = null;
            }
        }

        /// <summary>
        /// hasLoad limits loading to once per controller. Depth is computed from the controllers
        /// already registered in the UI before this one is added.
        /// </summary>
        protected virtual void DoLoadView()
        {
            if (hasLoad) return;
            hasLoad = true;
            DoViewWillLoad();
            LoadView();
            DoUpdateDepth();
            ui.AddChild(this);
            DoViewDidLoad();
        }

        protected virtual void LoadView()
        {
            panel = gameObject.GetComponent<UIPanel>();
            if (panel && swallowTouch)
            {
                // The blocker is sized 20 units larger than the screen on each axis and drawn at
                // depth -20, below the panel's own widgets.
                int sw = UI.screenWidth + 20;
                int sh = UI.screenHeight + 20;
                GameObject swtch = new GameObject("swallowTouch");
                Transform swTrans = swtch.transform;
                swtch.layer = (int)PhysicsLayer.UI;
                swTrans.SetParent(transform, false);
                swTrans.localPosition = Vector3.zero;
                swTrans.localScale = Vector3.one;

                UIWidget widget = swtch.AddComponent<UIWidget>();
                widget.SetDimensions(sw, sh);
                widget.depth = -20;

                BoxCollider collider = swtch.AddComponent<BoxCollider>();
                collider.isTrigger = true;
                collider.size = new Vector3(sw, sh);

                _swallowGo = swtch;

                // With touchSideRemoveSelf set, a tap on the blocker calls ButtonSideClick, which
                // hides the controller by default.
                if (touchSideRemoveSelf)
                {
                    UIEventListener.Get(swtch).onClick = ButtonSideClick;
                }
            }
        }

        protected virtual void DoViewWillLoad()
        {
            ViewWillLoad();
        }

        protected virtual void DoViewDidLoad()
        {
            ViewDidLoad();
        }

        protected virtual void DoAnimShowStart()
        {
            AnimShowStart();
            if (onAnimShowStart != null) onAnimShowStart();
        }

        protected virtual void DoAnimShowFinish()
        {
            AnimShowFinish();
            if (onAnimShowFinish != null) onAnimShowFinish();
        }

        protected virtual void DoAnimHideStart()
        {
            AnimHideStart();
            if (onAnimHideStart != null) onAnimHideStart();
        }

        protected virtual void DoAnimHideFinish()
        {
            AnimHideFinish();
            if (onAnimHideFinish != null) onAnimHideFinish();
        }

        /// <summary>
        /// Moves every panel under this controller by one offset so the lowest starts at the band
        /// value, or 5 above the highest _depthEnd among registered controllers in the same band.
        /// The gaps between panels stay the same, and sortingOrder is set to match. Example: band
        /// 500, an earlier controller ending at 512, and panels at 0 and 3 give 517 and 520.
        /// </summary>
        protected virtual void DoUpdateDepth()
        {
            if (!panel)
                return;

            var ctrls = ui.ctrls;
            var go = gameObject;

            var minDepth = depthType;
            var depth = minDepth;

            for (int i = 0; i < ctrls.Count; i++)
            {
                var ctrl = ctrls[i];
                if (ctrl.depthType == minDepth)
                {
                    depth = Mathf.Max(ctrl._depthEnd + 5, depth);
                }
            }

            // Refills the shared static list with every UIPanel below this object, including
            // panels on inactive children.
            go.GetComponentsInChildren(true, _panelCache);
            var panels = _panelCache;

            var depthMinAllPanels = int.MaxValue;
            var depthMaxAllPanels = int.MinValue;
            for (int i = 0; i < panels.Count; i++)
            {
                var panel2 = panels[i];
                depthMinAllPanels = Mathf.Min(panel2.depth, depthMinAllPanels);
            }

            var deltaDepth = -depthMinAllPanels + depth;

            depthMinAllPanels = int.MaxValue;
            for (int i = 0; i < panels.Count; i++)
            {
                var panel2 = panels[i];
                var panelDepth = panel2.depth;
                panelDepth += deltaDepth;
                depthMinAllPanels = Mathf.Min(panelDepth, depthMinAllPanels);
                depthMaxAllPanels = Mathf.Max(panelDepth, depthMaxAllPanels);
                panel2.depth = panelDepth;
                panel2.useSortingOrder = true;
                panel2.sortingOrder = panelDepth;
            }

            _depthStart = depthMinAllPanels;
            _depthEnd = depthMaxAllPanels;
        }

        /// <summary>
        /// The named child must exist; otherwise reading gameObject from the missing Transform
        /// throws.
        /// </summary>
        protected GameObject UpdateActive(GameObject parent, string child, bool isActive)
        {
            var node = parent.transform.Find(child).gameObject;
            node.SetActive(isActive);
            return node;
        }

        private static List<UIPanel> _panelCache = new List<UIPanel>();
    }

    /// <summary>
    /// Adds a typed handle to a component of type T on the same GameObject. It is fetched during
    /// LoadView, so info stays null until the controller has loaded, or if no T is present.
    /// </summary>
    public class UICtrl<T> : UICtrl where T : MonoBehaviour
    {
        protected T _info;

        public T info
        {
            get
            {
                return _info;
            }
        }

        protected override void LoadView()
        {
            base.LoadView();
            _info = gameObject.GetComponent<T>();
        }
    }
}
