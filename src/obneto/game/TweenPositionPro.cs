// The game's own NGUI tween (missing from the first commit, written from its callers): moves its GameObject (local
// position) from `from` to `to` over `duration`, then runs `callback` once. Each Begin is a run of its own: the
// onFinished listeners of the run before go (its caller, the hub's scroll, adds one at each Begin).
using UnityEngine;

namespace obneto.game
{
    public class TweenPositionPro : UITweener
    {
        public Vector3 from;
        public Vector3 to;
        public EventDelegate.Callback callback;

        public Vector3 value
        {
            get { return transform.localPosition; }
            set { transform.localPosition = value; }
        }

        public override void Begin()
        {
            // Every onFinished listener is removed on each run, including ones set by
            // TweenUtils.SetCallback. Listeners must be added after Begin.
            onFinished.Clear();
            base.Begin();
        }

        // 从当前位置开始
        public void Begin(float duration, Vector3 to)
        {
            // Starts from the current local position, so a move that is interrupted and restarted
            // does not jump.
            from = value;
            this.to = to;
            BeginReset(duration);
        }

        protected override void OnUpdate(float factor, bool isFinished)
        {
            value = Vector3.Lerp(from, to, factor);
            if (isFinished && callback != null)
            {
                // The callback is cleared before it is called, so it runs once per run, even if it
                // restarts the tween.
                EventDelegate.Callback call = callback;
                callback = null;
                call();
            }
        }
    }
}
