/*
 * Request base carrying unitUid, started empty. RUnitColorUp and RUnitLevelUp extend it.
 */
namespace obneto.game
{
    public class RUnit : AbstractRequest
    {
        #region FIELD
        public RUnit()
        {
                unitUid = string.Empty;
        }
        public string unitUid { get; set; }
        #endregion
    }
}
