/*
 * Request that declares no properties beyond those of AbstractRequest.
 */
namespace obneto.game
{
    public class RPrizeBasic : AbstractRequest
    {
        #region FIELD
        public RPrizeBasic()
        {
        }
        #endregion
    }
}
