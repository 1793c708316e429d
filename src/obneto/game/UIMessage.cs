/*
 * Short message popup at Message depth. ViewDidLoad finds the tip's tweens and label and starts
 * the tweens, and by default the popup hides itself when the first tween completes.
 */
namespace obneto.game {
    public class UIMessage : UICtrl {
        public static UIMessage Create () {
            return UICtrl.Create<UIMessage>( Const.commonRes["ui_message"] );
        }

        public EventDelegate.Callback callback { get; set; }
        public string text;
        public UILabelEmoji label { get; set; }
        public UITweener[] tweens { get; set; }

        public override void OnCtor (string path) {
            base.OnCtor(path);
            depthType = DepthType.Message;
            this.swallowTouch = false;
            text = obneto.game.ls.LSData.Local("暂无消息");
            callback = Hide;
        }

        public override void ViewDidLoad () {
            UnityEngine.Transform trans = transform.Find("tip");
            this.tweens = trans.GetComponents<UITweener>();
            this.label = trans.Find("tip").GetComponent<UILabelEmoji>();
            Begin();
        }

        /// <summary>
        /// Reactivates the object and restarts every tween. It needs ViewDidLoad to have filled
        /// tweens, and at least one tween, since the callback goes on the first.
        /// </summary>
        public void Begin () {
            this.gameObject.SetActive(true);
            for (int i = 0; i < tweens.Length; i++) {
                tweens[i].Begin();
            }
            obneto.game.TweenUtils.SetCallback(tweens[0], callback);
        }

        public void SetText (string text) {
            this.text = text;
            // The label exists only after ViewDidLoad; before that, only the field changes.
            if (label) {
                label.text = text;
            }
        }

    }
}
