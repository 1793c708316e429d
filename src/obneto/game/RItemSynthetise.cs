/*
 * Request carrying itemId and depletePItemId strings, both started empty by the constructor so
 * neither begins as null.
 */
namespace obneto.game
{
    public class RItemSynthetise : AbstractRequest
    {
        #region FIELD
        public RItemSynthetise()
        {
                itemId = string.Empty;
                depletePItemId = string.Empty;
        }
        public string itemId { get; set; }
        public string depletePItemId { get; set; }
        #endregion
    }
}
