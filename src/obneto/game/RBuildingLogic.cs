/*
 * Request that declares no properties of its own beyond those of AbstractRequest.
 */
namespace obneto.game
{
    public class RBuildingLogic : AbstractRequest
    {
        #region FIELD
        public RBuildingLogic()
        {
        }
        #endregion
    }
}
