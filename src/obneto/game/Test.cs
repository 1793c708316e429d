/*
 * Exercises the confirm dialog, message popup and waiting indicator through Manager with fixed
 * test values, and the confirm callback logs the chosen value. These are public instance methods
 * on a MonoBehaviour, so they can be invoked from a scene object.
 */
using UnityEngine;

namespace obneto.game
{
    public class Test : MonoBehaviour
    {
        #region 弹窗测试

        public void UIConfirm()
        {
            Manager.ShowConfirmOld("afdafadsf", v =>
                                                    {
                                                        Debug.Log("abc" + v);
                                                    });
        }

        public void UIMessage()
        {
            Manager.ShowMessage("abcc");
        }

        public void UIWaiting()
        {
            Manager.ShowWaiting(1);
        }

        #endregion
    }
}
