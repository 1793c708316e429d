/*
 * Confirm popup built from a common prefab. The Create overloads store the message, an optional
 * title and button text, and one or two callbacks. ViewDidLoad then shows the one-button or
 * two-button layout, depending on whether a cancel callback exists, and writes the labels and
 * wires the buttons. Each button press, and the Android escape key, runs the matching callback if
 * there is one and then hides the popup.
 */
using UnityEngine;
using System;

namespace obneto.game
{
    public class UIConfirm : UICtrl
    {
        private string _text;
        private string _title;
        private Action _confirmOKCB;
        private Action _confirmNOCB;
        private string _buttonText;


        /// <summary>
        /// Works like the untitled overload and also sets the title, which ViewDidLoad writes only
        /// when it is non-empty.
        /// </summary>
        public static UIConfirm Create(string content,string title,string buttonTxt,params Action[] callback)
        {
            UIConfirm tips = Create<UIConfirm>(content,buttonTxt,callback);
            tips._title = title;
            return tips;
        }
        public static UIConfirm Create(string text, string buttonText, params Action[] callback)
        {
            return Create<UIConfirm>(text, buttonText, callback);
        }

        /// <summary>
        /// Generic so subclasses such as UIConfirmFront reuse the same setup.
        /// </summary>
        public static T Create<T>(string text, string buttonText, params Action[] callback) where T : UIConfirm
        {
            T ctrl = UICtrl.Create<T>(Const.commonRes["ui_tanchuang"] );
            if(ctrl)
            {
                ctrl._text = text;
                // The first callback is the OK action. The second becomes the cancel action only
                // when exactly two are passed, so three or more callbacks give a one-button
                // dialog.
                ctrl._confirmOKCB = callback.Length > 0 ? callback[0] : null;
                if (!string.IsNullOrEmpty(buttonText))
                {
                    ctrl._buttonText = buttonText;
                }
                if (callback.Length == 2)
                {
                    ctrl._confirmNOCB = callback[1];
                }
            }
            // Escape goes through the cancel path, so it runs the cancel callback when one exists
            // and hides the popup either way.
            ctrl.doAndroidKeyEscape = () => 
            {
                ctrl.ButtonCancleClick(null);
            };
            return ctrl;
        }

        // 在 ViewDidLoad 里面写逻辑
        public override void ViewDidLoad()
        {
            Find("anim/ban/neirong").GetComponent<UILabel>().text = _text;

            ///<summary>
            ///注释翻译
            /// anniu_1		  只有一个确定按钮的弹出框界面
            ///anniu_2        两个按钮的弹出界面     
            ///anniu_3        两个按钮的弹出界面
            ///</summary>

            GameObject go = Find("anim/ban/anniu_1").gameObject;
            GameObject go2 = Find("anim/ban/anniu_2").gameObject;
            GameObject go3 = Find("anim/ban/anniu_3").gameObject;

            //this._confirmNOCB == null        this._confirmNOCB为null则为一个按钮，否则为两个按钮    
            go.SetActive(this._confirmNOCB == null);
            go2.SetActive(this._confirmNOCB != null);
            go3.SetActive(this._confirmNOCB != null);

            if (!string.IsNullOrEmpty(this._title))
            {
                //改变弹出框的内容
                Find("anim/ban/txt").GetComponent<UILabel>().text = _title;
            }

            //<summary>
            //绑定点击按钮事件
            //</summary>
            if (this._confirmNOCB == null)
            {

                //<summary>
                //这个属性用于设置Popbox的按钮显示的内容,用于一个按钮显示
                //</summary>
                if (!string.IsNullOrEmpty(this.buttonText))
                {
                    // Custom text replaces the single button's label; an empty value keeps the
                    // prefab's own label.
                    go.transform.Find("text").GetComponent<UILabel>().text = this.buttonText;
                }
                
                //给anniu_1按钮添加ButtonConfrimClick方法
                UIEventListener.Get(go.transform.Find("anniu_queren").gameObject,true).onClick = new UIEventListener.VoidDelegate(ButtonConfrimClick);
            }
            else
            {
                //<summary>
                //这个属性用于设置Popbox的按钮显示的内容,用于两个按钮显示
                //</summary>
                if (!string.IsNullOrEmpty(this.buttonText))
                {
                    // In the two-button layout the text goes on the confirm button in anniu_2, and
                    // the cancel button in anniu_3 keeps its prefab label.
                    go2.transform.Find("text").GetComponent<UILabel>().text = this.buttonText;
                }
                
                //给anniu_2里面按钮添加ButtonConfrimClick方法
                UIEventListener.Get(go2.transform.Find("anniu_queren").gameObject, true).onClick = new UIEventListener.VoidDelegate(ButtonConfrimClick);

                //给anniu_3里面按钮添加ButtonCancleClick方法
                UIEventListener.Get(go3.transform.Find("anniu_quxiao").gameObject, true).onClick = new UIEventListener.VoidDelegate(ButtonCancleClick);
            }

        }

        /// <summary>
        /// Used by the cancel button and by the escape handler; the go argument is not read, which
        /// lets the escape lambda pass null.
        /// </summary>
        void ButtonCancleClick(GameObject go)
        {
            if (this._confirmNOCB != null)
            {
                this._confirmNOCB();
            }
            this.Hide();
        }

        /// <summary>
        /// Runs the OK callback if one is set and then hides, so the popup hides even with no
        /// callback.
        /// </summary>
        void ButtonConfrimClick(GameObject go)
        {
            if (this._confirmOKCB != null)
            {
                this._confirmOKCB();
            }
            this.Hide();

        }

        /// <summary>
        /// alert的文本内容
        /// </summary>
        public string text
        {
            get { return _text; }
            set { this._text = value; }
        }

        /// <summary>
        /// 点击确认后的回调
        /// </summary>
        public Action confirmCallback
        {
            // Setting this before ViewDidLoad changes the OK action. It does not change the
            // one-or-two button choice, which depends only on the cancel callback.
            get { return _confirmOKCB; }
            set { this._confirmOKCB = value; }
        }

        /// <summary>
        /// 只显示一个按钮时这个按钮上的文本内容
        /// </summary>
        public string buttonText
        {
            get { return _buttonText; }
            set { this._buttonText = value; }
        }
    }

}
