/*
 * Request that declares no properties beyond those of AbstractRequest.
 */
namespace obneto.game
{
    public class RSpecieCoin : AbstractRequest
    {
        #region FIELD
        public RSpecieCoin()
        {
        }
        #endregion
    }
}
