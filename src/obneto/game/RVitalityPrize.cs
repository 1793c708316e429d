/*
 * Adds nothing to RItemBasic and carries only the inherited pItemUid.
 */
namespace obneto.game
{
    public class RVitalityPrize : obneto.game.RItemBasic
    {
        #region FIELD
        public RVitalityPrize()
        {
        }
        #endregion
    }
}
