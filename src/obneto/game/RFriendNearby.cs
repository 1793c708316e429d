/*
 * Adds nothing to RFriendFindBasic and carries only the inherited coordinates and timestamp.
 */
namespace obneto.game
{
    public class RFriendNearby : obneto.game.RFriendFindBasic
    {
        #region FIELD
        public RFriendNearby()
        {
        }
        #endregion
    }
}
