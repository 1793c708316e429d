/*
 * Adds nothing to RBuilding and carries only the inherited buildingUid.
 */
namespace obneto.game
{
    public class RBuildingLevelUp : obneto.game.RBuilding
    {
        #region FIELD
        public RBuildingLevelUp()
        {
        }
        #endregion
    }
}
