/*
 * Declares no properties of its own and relies on the pItemUid inherited from RItemBasic.
 */
namespace obneto.game
{
    public class RFriendRemove : obneto.game.RItemBasic
    {
        #region FIELD
        public RFriendRemove()
        {
        }
        #endregion
    }
}
