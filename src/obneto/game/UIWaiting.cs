/*
 * Waiting indicator at Waiting depth. When started, it shows its spinner node either at once or
 * after a delay run by a time tween.
 */
namespace obneto.game
{
    public class UIWaiting : UICtrl
    {
        public static UIWaiting Create()
        {
            return UICtrl.Create<UIWaiting>( Const.commonRes["ui_waiting"] );
        }

        public override void OnCtor(string path)
        {
            base.OnCtor(path);
            depthType = DepthType.Waiting;
            this.swallowTouch = true;
        }

        public UnityEngine.Transform waiting { get; set; }
        public TweenAlphaPro waitingTween { get; set; }
        public TweenTimePro callbakTween { get; set; }

        public override void ViewDidLoad()
        {
            waiting = Find("node");
            waitingTween = waiting.GetComponent<TweenAlphaPro>();
            callbakTween = Find<TweenTimePro>("callback");
        }


        /// <summary>
        /// The default delay is one second. A zero or negative time shows the node and starts its
        /// alpha tween at once; otherwise the node stays hidden until the time tween's callback
        /// fires.
        /// </summary>
        public void Begin(float time = 1.0f)
        {
            active = true;
            if(time <= 0.0f)
            {
                waiting.gameObject.SetActive(true);
                waitingTween.Begin();
                return;
            }

            waiting.gameObject.SetActive(false);
            callbakTween.Begin(time);
            callbakTween.callback = () =>
            {
                waiting.gameObject.SetActive(true);
                waitingTween.Begin();
            };
        }
    }

}
