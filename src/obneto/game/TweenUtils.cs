/*
 * Replaces a tween's finish listeners with a single callback.
 */
namespace obneto.game
{
	public static class TweenUtils
	{
		// 动画结束时只调用 callback(替换原有的结束回调)
		public static void SetCallback(UITweener tween, EventDelegate.Callback callback)
		{
			EventDelegate.Set(tween.onFinished, callback);
		}
	}
}
