/*
 * Request carrying an integer shopType, starting at zero, and a shopItemId string, starting empty.
 */
namespace obneto.game
{
    public class RItemShopBuy : AbstractRequest
    {
        #region FIELD
        public RItemShopBuy()
        {
                shopType = default(int);
                shopItemId = string.Empty;
        }
        public int shopType { get; set; }
        public string shopItemId { get; set; }
        #endregion
    }
}
