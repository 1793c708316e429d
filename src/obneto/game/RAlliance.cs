/*
 * Request base carrying opUid, which the constructor starts as an empty string.
 */
namespace obneto.game
{
    public class RAlliance : AbstractRequest
    {
        #region FIELD
        public RAlliance()
        {
                opUid = string.Empty;
        }
        public string opUid { get; set; }
        #endregion
    }
}
