/*
 * Request with a targetUid and content, both started as empty strings so neither is null after
 * construction.
 */
namespace obneto.game
{
    public class RChatOneToOne : AbstractRequest
    {
        #region FIELD
        public RChatOneToOne()
        {
                targetUid = string.Empty;
                content = string.Empty;
        }
        public string targetUid { get; set; }
        public string content { get; set; }
        #endregion
    }
}
