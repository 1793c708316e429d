/*
 * Request that declares no properties beyond those of AbstractRequest.
 */
namespace obneto.game
{
    public class RFriendList : AbstractRequest
    {
        #region FIELD
        public RFriendList()
        {
        }
        #endregion
    }
}
