/*
 * Adds nothing to RItemBasic and carries only the inherited pItemUid.
 */
namespace obneto.game
{
    public class RMailList : obneto.game.RItemBasic
    {
        #region FIELD
        public RMailList()
        {
        }
        #endregion
    }
}
