// The game's own NGUI tween (missing from the first commit, written from its callers): a timer that runs `callback`
// once `duration` seconds of frames have passed.
namespace obneto.game
{
    public class TweenTimePro : UITweener
    {
        public EventDelegate.Callback callback;

        public void Begin(float duration)
        {
            BeginReset(duration);
        }

        /// <summary>
        /// Nothing is animated; only the end of the run matters. The callback runs once and is then
        /// cleared.
        /// </summary>
        protected override void OnUpdate(float factor, bool isFinished)
        {
            if (isFinished && callback != null)
            {
                EventDelegate.Callback call = callback;
                callback = null;
                call();
            }
        }
    }
}
