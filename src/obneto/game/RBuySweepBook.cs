/*
 * Request carrying an integer buyCount, which the constructor starts at zero.
 */
namespace obneto.game
{
    public class RBuySweepBook : AbstractRequest
    {
        #region FIELD
        public RBuySweepBook()
        {
                buyCount = default(int);
        }
        public int buyCount { get; set; }
        #endregion
    }
}
