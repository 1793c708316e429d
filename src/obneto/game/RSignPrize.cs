/*
 * Request with no properties of its own beyond those of AbstractRequest.
 */
namespace obneto.game
{
    public class RSignPrize : AbstractRequest
    {
        #region FIELD
        public RSignPrize()
        {
        }
        #endregion
    }
}
