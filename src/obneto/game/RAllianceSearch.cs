/*
 * Request carrying a name string, started empty. It derives from AbstractRequest, not RAlliance,
 * so it has no opUid.
 */
namespace obneto.game
{
    public class RAllianceSearch : AbstractRequest
    {
        #region FIELD
        public RAllianceSearch()
        {
                name = string.Empty;
        }
        public string name { get; set; }
        #endregion
    }
}
