/*
 * Request carrying an integer shopType, which the constructor starts at zero.
 */
namespace obneto.game
{
    public class RItemShopRefresh : AbstractRequest
    {
        #region FIELD
        public RItemShopRefresh()
        {
                shopType = default(int);
        }
        public int shopType { get; set; }
        #endregion
    }
}
