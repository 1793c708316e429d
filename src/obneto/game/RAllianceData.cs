/*
 * Extends RAlliance with an auid string, started empty alongside the inherited, empty opUid.
 */
namespace obneto.game
{
    public class RAllianceData : obneto.game.RAlliance
    {
        #region FIELD
        public RAllianceData()
        {
                auid = string.Empty;
        }
        public string auid { get; set; }
        #endregion
    }
}
