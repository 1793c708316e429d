/*
 * Extends RItemBasic with a friendId string, started empty alongside the inherited pItemUid.
 */
namespace obneto.game
{
    public class RFriendApply : obneto.game.RItemBasic
    {
        #region FIELD
        public RFriendApply()
        {
                friendId = string.Empty;
        }
        public string friendId { get; set; }
        #endregion
    }
}
