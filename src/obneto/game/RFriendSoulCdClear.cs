/*
 * Declares no properties and inherits pItemUid from RItemBasic.
 */
namespace obneto.game
{
    public class RFriendSoulCdClear : obneto.game.RItemBasic
    {
        #region FIELD
        public RFriendSoulCdClear()
        {
        }
        #endregion
    }
}
