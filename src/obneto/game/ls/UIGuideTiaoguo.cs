/*
 * Wraps a guide skip button in a UI controller built from the battle scene's skip-guide prefab.
 * Touches pass through it, and the button's clicks go to a delegate the caller supplies.
 */
using UnityEngine;

namespace obneto.game.ls
{
    public class UIGuideTiaoguo : UICtrl<UIGuideTiaoguoInfo>
    {
        public UIEventListener.VoidDelegate onButtonTiaoguoClick;

        public UIGuideTiaoguo()
        {
        }

        public static UIGuideTiaoguo Create()
        {
            return Create<UIGuideTiaoguo>(BattleLSScene.ui_guide_tiaoqguo);
        }

        public override void OnCtor(string path)
        {
            base.OnCtor(path);
            swallowTouch = false;
        }

        public override void ViewDidLoad()
        {
            // The delegate's value is copied here, so onButtonTiaoguoClick must be set before the
            // view loads; assigning the field later does not change the listener.
            UIEventListener.Get(_info.buttonTiaoguo.gameObject).onClick = onButtonTiaoguoClick;
        }
    }

    public class UIGuideTiaoguoInfo : MonoBehaviour
    {
        public Transform buttonTiaoguo;
    }
}
