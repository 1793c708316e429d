/*
 * Request carrying gold as a long, which starts at zero.
 */
namespace obneto.game
{
    public class RRecharge : AbstractRequest
    {
        #region FIELD
        public RRecharge()
        {
                gold = default(long);
        }
        public long gold { get; set; }
        #endregion
    }
}
