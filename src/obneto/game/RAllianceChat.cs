/*
 * Extends RAlliance with a content string, started empty after the base constructor empties opUid.
 */
namespace obneto.game
{
    public class RAllianceChat : obneto.game.RAlliance
    {
        #region FIELD
        public RAllianceChat()
        {
                content = string.Empty;
        }
        public string content { get; set; }
        #endregion
    }
}
