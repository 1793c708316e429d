/*
 * Request with no properties of its own beyond those of AbstractRequest.
 */
namespace obneto.game
{
    public class RNoticeRequest : AbstractRequest
    {
        #region FIELD
        public RNoticeRequest()
        {
        }
        #endregion
    }
}
