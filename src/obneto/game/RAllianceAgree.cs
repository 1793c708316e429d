/*
 * Extends RAlliance, so the base constructor sets opUid empty first and agreeUid then starts empty
 * as well.
 */
namespace obneto.game
{
    public class RAllianceAgree : obneto.game.RAlliance
    {
        #region FIELD
        public RAllianceAgree()
        {
                agreeUid = string.Empty;
        }
        public string agreeUid { get; set; }
        #endregion
    }
}
