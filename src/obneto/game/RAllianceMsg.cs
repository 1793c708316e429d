/*
 * Declares nothing of its own and relies on the opUid inherited from RAlliance.
 */
namespace obneto.game
{
    public class RAllianceMsg : obneto.game.RAlliance
    {
        #region FIELD
        public RAllianceMsg()
        {
        }
        #endregion
    }
}
