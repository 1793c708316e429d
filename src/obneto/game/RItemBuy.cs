/*
 * Request carrying buyItemId, started as an empty string, and an integer buyNum, started at zero.
 */
namespace obneto.game
{
    public class RItemBuy : AbstractRequest
    {
        #region FIELD
        public RItemBuy()
        {
                buyItemId = string.Empty;
                buyNum = default(int);
        }
        public string buyItemId { get; set; }
        public int buyNum { get; set; }
        #endregion
    }
}
