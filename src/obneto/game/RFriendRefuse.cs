/*
 * Request carrying friendUid, which the constructor starts as an empty string.
 */
namespace obneto.game
{
    public class RFriendRefuse : AbstractRequest
    {
        #region FIELD
        public RFriendRefuse()
        {
                friendUid = string.Empty;
        }
        public string friendUid { get; set; }
        #endregion
    }
}
