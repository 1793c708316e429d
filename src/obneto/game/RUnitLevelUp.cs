/*
 * Declares no properties of its own and relies on the unitUid inherited from RUnit.
 */
namespace obneto.game
{
    public class RUnitLevelUp : obneto.game.RUnit
    {
        #region FIELD
        public RUnitLevelUp()
        {
        }
        #endregion
    }
}
