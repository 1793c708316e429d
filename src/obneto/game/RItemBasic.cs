/*
 * Request base carrying pItemUid, started empty. Many of the requests here extend it.
 */
namespace obneto.game
{
    public class RItemBasic : AbstractRequest
    {
        #region FIELD
        public RItemBasic()
        {
                pItemUid = string.Empty;
        }
        public string pItemUid { get; set; }
        #endregion
    }
}
