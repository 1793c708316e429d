/*
 * Request carrying productId, key and orderId strings. The constructor starts all three empty, so
 * none is null after construction.
 */
namespace obneto.game
{
    public class RIosPayed : AbstractRequest
    {
        #region FIELD
        public RIosPayed()
        {
                productId = string.Empty;
                key = string.Empty;
                orderId = string.Empty;
        }
        public string productId { get; set; }
        public string key { get; set; }
        public string orderId { get; set; }
        #endregion
    }
}
