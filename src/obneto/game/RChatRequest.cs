/*
 * Adds nothing to RItemBasic and carries only the inherited pItemUid.
 */
namespace obneto.game
{
    public class RChatRequest : obneto.game.RItemBasic
    {
        #region FIELD
        public RChatRequest()
        {
        }
        #endregion
    }
}
