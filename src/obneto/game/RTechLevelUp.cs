/*
 * Request carrying techUid, which the constructor starts as an empty string.
 */
namespace obneto.game
{
    public class RTechLevelUp : AbstractRequest
    {
        #region FIELD
        public RTechLevelUp()
        {
                techUid = string.Empty;
        }
        public string techUid { get; set; }
        #endregion
    }
}
