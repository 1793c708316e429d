/*
 * Extends RAlliance, so the inherited opUid is set empty first and applyUid then starts empty too.
 */
namespace obneto.game
{
    public class RAllianceApply : obneto.game.RAlliance
    {
        #region FIELD
        public RAllianceApply()
        {
                applyUid = string.Empty;
        }
        public string applyUid { get; set; }
        #endregion
    }
}
