/*
 * Declares nothing of its own and relies on the pItemUid inherited from RItemBasic.
 */
namespace obneto.game
{
    public class RMailPrize : obneto.game.RItemBasic
    {
        #region FIELD
        public RMailPrize()
        {
        }
        #endregion
    }
}
