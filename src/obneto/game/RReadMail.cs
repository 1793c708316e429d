/*
 * Request carrying pmailUid, which the constructor starts as an empty string.
 */
namespace obneto.game
{
    public class RReadMail : AbstractRequest
    {
        #region FIELD
        public RReadMail()
        {
                pmailUid = string.Empty;
        }
        public string pmailUid { get; set; }
        #endregion
    }
}
