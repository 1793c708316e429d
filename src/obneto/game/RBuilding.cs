/*
 * Request base carrying buildingUid, started as an empty string. RBuildingLevelUp extends it.
 */
namespace obneto.game
{
    public class RBuilding : AbstractRequest
    {
        #region FIELD
        public RBuilding()
        {
                buildingUid = string.Empty;
        }
        public string buildingUid { get; set; }
        #endregion
    }
}
