/*
 * Adds nothing to RItemBasic and carries only the inherited pItemUid.
 */
namespace obneto.game
{
    public class RItemBoxOpen : obneto.game.RItemBasic
    {
        #region FIELD
        public RItemBoxOpen()
        {
        }
        #endregion
    }
}
