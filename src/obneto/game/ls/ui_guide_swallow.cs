/*
 * Creates the main-guide overlay from ui/main/ui_main_guide with swallowTouch off. UIGuide.ShowBg
 * creates it, and ShowButtonLimit places the copied buttons and the finger on it.
 */
using UnityEngine;

namespace obneto.game.ls
{
    public class UIGuideSwallow : UICtrl<UIMainGuideInfo>
    {
        #region OnCtor
        // 生成
        public static UIGuideSwallow Create()
        {
            return Create<UIGuideSwallow>("ui/main/ui_main_guide");
        }

        public override void OnCtor(string path)
        {
            base.OnCtor(path);
            swallowTouch = false;
        }
        #endregion
        #region ViewDidLoad

        public override void ViewDidLoad()
        {
        }
        #endregion
   }
}
