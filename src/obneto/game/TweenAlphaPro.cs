// The game's own NGUI tween (missing from the first commit, written from its callers): fades the UIRect on its
// GameObject (a widget or a panel) from `from` to `to` over `duration`, then runs `callback` once.
using UnityEngine;

namespace obneto.game
{
    public class TweenAlphaPro : UITweener
    {
        public float from = 1f;
        public float to = 1f;
        public EventDelegate.Callback callback;

        UIRect _rect;

        public float value
        {
            get { return rect.alpha; }
            set { rect.alpha = value; }
        }

        UIRect rect
        {
            get
            {
                // The UIRect is looked up on first use and then cached.
                if (_rect == null) _rect = GetComponent<UIRect>();
                return _rect;
            }
        }

        public void Begin(float duration, float from, float to)
        {
            this.from = from;
            this.to = to;
            BeginReset(duration);
        }

        protected override void OnUpdate(float factor, bool isFinished)
        {
            // Example: fading from 0 to 1 at factor 0.25 sets alpha to 0.25.
            value = Mathf.Lerp(from, to, factor);
            if (isFinished && callback != null)
            {
                // The callback is cleared before it is called. It runs once per run, and it may
                // set a new callback or restart the tween without being run again.
                EventDelegate.Callback call = callback;
                callback = null;
                call();
            }
        }
    }
}
