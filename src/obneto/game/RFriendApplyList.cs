/*
 * Adds nothing to RFriendFindBasic and carries only the inherited coordinate and timestamp values.
 */
namespace obneto.game
{
    public class RFriendApplyList : obneto.game.RFriendFindBasic
    {
        #region FIELD
        public RFriendApplyList()
        {
        }
        #endregion
    }
}
