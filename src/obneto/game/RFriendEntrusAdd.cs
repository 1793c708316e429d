/*
 * Request carrying a friendId string, which the constructor starts as empty.
 */
namespace obneto.game
{
    public class RFriendEntrusAdd : AbstractRequest
    {
        #region FIELD
        public RFriendEntrusAdd()
        {
                friendId = string.Empty;
        }
        public string friendId { get; set; }
        #endregion
    }
}
