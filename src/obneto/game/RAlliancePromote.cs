/*
 * Adds no properties to RAlliance, so opUid is the only value it carries.
 */
namespace obneto.game
{
    public class RAlliancePromote : obneto.game.RAlliance
    {
        #region FIELD
        public RAlliancePromote()
        {
        }
        #endregion
    }
}
