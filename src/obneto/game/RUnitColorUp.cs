/*
 * Adds nothing to RUnit and carries only the inherited unitUid.
 */
namespace obneto.game
{
    public class RUnitColorUp : obneto.game.RUnit
    {
        #region FIELD
        public RUnitColorUp()
        {
        }
        #endregion
    }
}
