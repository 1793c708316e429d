/*
 * Request carrying an integer vipLevel, which the constructor starts at zero.
 */
namespace obneto.game
{
    public class RVipGiftBuy : AbstractRequest
    {
        #region FIELD
        public RVipGiftBuy()
        {
                vipLevel = default(int);
        }
        public int vipLevel { get; set; }
        #endregion
    }
}
