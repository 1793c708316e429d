/*
 * Adds nothing to RItemBasic, so only the inherited pItemUid is carried.
 */
namespace obneto.game
{
    public class RFriendEntrustSuspend : obneto.game.RItemBasic
    {
        #region FIELD
        public RFriendEntrustSuspend()
        {
        }
        #endregion
    }
}
