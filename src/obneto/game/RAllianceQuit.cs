/*
 * Adds nothing to RAlliance and carries just the inherited opUid.
 */
namespace obneto.game
{
    public class RAllianceQuit : obneto.game.RAlliance
    {
        #region FIELD
        public RAllianceQuit()
        {
        }
        #endregion
    }
}
