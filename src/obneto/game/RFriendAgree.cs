/*
 * Request carrying friendUid, which the constructor starts as an empty string.
 */
namespace obneto.game
{
    public class RFriendAgree : AbstractRequest
    {
        #region FIELD
        public RFriendAgree()
        {
                friendUid = string.Empty;
        }
        public string friendUid { get; set; }
        #endregion
    }
}
