/*
 * Older confirm popup that shows a text and up to three buttons in a grid. The callback receives
 * the index of the pressed button, or 0 for a touch outside, and then the popup hides.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace obneto.game
{
    /// <summary>
    /// alert ui.
    /// </summary>
    public class UIConfirmOld : UICtrl
    {
        /// <summary>
        /// create new UIConfirmOld UI.
        /// </summary>
        public static UIConfirmOld Create()
        {
            return UICtrl.Create<UIConfirmOld>( Const.commonRes["ui_confirm"] );
        }

        /// <summary>
        /// the confirm tip text.
        /// </summary>
        public string text { get; set; }
        /// <summary>
        /// the button name used in confirm ui.
        /// </summary>
        public List<string> buttons { get; set; }

        public Action<int> callback { get; set; }

        public List<Transform> buttonsGo { get; set; }

        public override void OnCtor(string path)
        {
            base.OnCtor(path);

            touchSideRemoveSelf = true;

            // The default labels are localized. Callers replace buttons before ViewDidLoad to
            // change them, and with the defaults the first button reports 0 and the second 1.
            buttons = new List<string>() { ls.LSData.Local("取消"), ls.LSData.Local("确定") };
            text = ls.LSData.Local("暂无内容");
        }

        public override void ViewDidLoad ()
        {
            UILabelEmoji labelEmoji = transform.Find("node/text").GetComponent<UILabelEmoji>();
            labelEmoji.text = text;

            UIGrid buttonGrid = transform.Find("node/grid").GetComponent<UIGrid>();
            List<Transform> ls = new List<Transform>() { buttonGrid.transform.Find("button1"), buttonGrid.transform.Find("button2"), buttonGrid.transform.Find("button3") };
            int countC = 3;
            int countShowC = 0;
            List<string> buttonsC = buttons;
            // Only the first three labels are used; any extra entries are ignored and unused slots
            // are hidden.
            for (int i = 0; i < countC; i++)
            {
                Transform buttonTrans = ls[i];
                if (i >= buttonsC.Count)
                {
                    buttonTrans.gameObject.SetActive(false);
                }
                else
                {

                    string name = buttonsC[i];
                    buttonTrans.gameObject.SetActive(true);

                    buttonTrans.GetComponentInChildren<UILabel>().text = name;
                    UIEventListener.Get(buttonTrans.gameObject,true).onClick = ButtonClick;

                    countShowC++;
                }
            }


            // Sets the grid cell width for the number of visible buttons; other counts keep the
            // prefab's width.
            if (countShowC == 1)
            {
                buttonGrid.cellWidth = 100f;
            }
            else if (countShowC == 2)
            {
                buttonGrid.cellWidth = 300f;
            }
            else if (countShowC == 3)
            {
                buttonGrid.cellWidth = 170f;
            }
            buttonGrid.Reposition();

            // Keeps the slot transforms so ButtonClick can map a clicked object to its index.
            this.buttonsGo = ls;
        }

        /// <summary>
        /// A touch outside reports 0, the same value as the first button.
        /// </summary>
        public override void ButtonSideClick(GameObject go)
        {
            //触摸外部关闭弹窗
            Finish(0);
        }

        public void ButtonClick(GameObject go)
        {
            // IndexOf gives the slot position, so clicking button2 yields 1; the listener sits on
            // the slot object itself, so its transform is in the list.
            Finish(buttonsGo.IndexOf(go.transform));
        }

        /// <summary>
        /// The callback is optional, and the popup hides either way.
        /// </summary>
        public void Finish(int value)
        {
            if (callback != null)
                callback(value);

            Hide();
        }
    }

}
