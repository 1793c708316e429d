/*
 * Request carrying a chargeId string that the constructor starts as empty.
 */
namespace obneto.game
{
    public class RClownRecord : AbstractRequest
    {
        #region FIELD
        public RClownRecord()
        {
                chargeId = string.Empty;
        }
        public string chargeId { get; set; }
        #endregion
    }
}
