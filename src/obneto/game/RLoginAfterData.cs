/*
 * Request that declares no properties beyond those of AbstractRequest.
 */
namespace obneto.game
{
    public class RLoginAfterData : AbstractRequest
    {
        #region FIELD
        public RLoginAfterData()
        {
        }
        #endregion
    }
}
