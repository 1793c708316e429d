/*
 * Hands out copies of box icons. A template view, created on first use and then reused, holds one
 * child per box color; GetBoxIcon clones the matching child under the caller's parent and
 * activates it.
 */
using UnityEngine;
using obneto.game.model;

namespace obneto.game {
    public class UIBoxIcon : UICtrl {

        private static UIBoxIcon _instance;

        public static Transform GetBoxIcon(BoxColor color, Transform parent) {
            UIBoxIcon tmpins = GetInstance;
            Transform c_obj = null;
            string boxGoName = BoxUtil.GetBoxGoName(color);
            // The child is found by the name BoxUtil gives for the color.
            c_obj = tmpins.transform.Find(boxGoName); 
            Transform boxGo = Pools.InstantiateUI(c_obj, parent);
            boxGo.gameObject.SetActive(true);

            return boxGo;
        }

        private static UIBoxIcon GetInstance {
            get {
                if (_instance == null) {
                    _instance = Create<UIBoxIcon>(MainUI.ui_store_boxIcon);
                }
                return _instance;
            }
        }

    }

}
