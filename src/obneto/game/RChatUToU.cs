/*
 * Request carrying a userId string, which starts empty on construction.
 */
namespace obneto.game
{
    public class RChatUToU : AbstractRequest
    {
        #region FIELD
        public RChatUToU()
        {
                userId = string.Empty;
        }
        public string userId { get; set; }
        #endregion
    }
}
