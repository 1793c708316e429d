/*
 * Confirm popup made by the same generic UIConfirm factory, which sets its depth type to Message
 * after the base construction.
 */
using System;

namespace obneto.game
{
    public class UIConfirmFront : UIConfirm
    {
        public static UIConfirmFront Create(string text, string buttonText, params Action[] callback)
        {
            return UIConfirm.Create<UIConfirmFront>(text,buttonText,callback);
        }

        public override void OnCtor(string path)
        {
            base.OnCtor(path);

            depthType = DepthType.Message;
        }
    }
}
