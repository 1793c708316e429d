/*
 * Request carrying a chargeId string, which the constructor starts as empty.
 */
namespace obneto.game
{
    public class RIosOrder : AbstractRequest
    {
        #region FIELD
        public RIosOrder()
        {
                chargeId = string.Empty;
        }
        public string chargeId { get; set; }
        #endregion
    }
}
