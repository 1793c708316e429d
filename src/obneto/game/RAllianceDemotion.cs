/*
 * Adds no properties and carries only the opUid inherited from RAlliance.
 */
namespace obneto.game
{
    public class RAllianceDemotion : obneto.game.RAlliance
    {
        #region FIELD
        public RAllianceDemotion()
        {
        }
        #endregion
    }
}
