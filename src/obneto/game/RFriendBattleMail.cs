/*
 * Request with puid and content strings, both started empty by the constructor. It derives
 * directly from AbstractRequest.
 */
namespace obneto.game
{
    public class RFriendBattleMail : AbstractRequest
    {
        #region FIELD
        public RFriendBattleMail()
        {
                puid = string.Empty;
                content = string.Empty;
        }
        public string puid { get; set; }
        public string content { get; set; }
        #endregion
    }
}
