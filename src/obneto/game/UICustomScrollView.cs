// The game's own NGUI scroll view (missing from the first commit, written from its callers): a UIScrollView with a
// vertical scroll bar; setting the bar to 0 takes the list back to its top.
namespace obneto.game
{
    /// <summary>
    /// The bar is a UIProgressBar on this same GameObject, added on first access with its change
    /// handler hooked once.
    /// </summary>
    public class UICustomScrollView : UIScrollView
    {
        UIProgressBar _bar;

        public UIProgressBar verticalScrollBar
        {
            get
            {
                if (_bar == null)
                {
                    _bar = NGUITools.AddMissingComponent<UIProgressBar>(gameObject);
                    _bar.onChange.Add(new EventDelegate(OnScrollBar));
                }
                return _bar;
            }
        }

        void OnScrollBar()
        {
            // Only a value of 0 or below moves the list; other values do nothing here.
            if (_bar.value <= 0f) ResetPosition();
        }
    }
}
