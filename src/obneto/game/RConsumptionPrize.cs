/*
 * Request carrying an integer consumptionNum, which the constructor sets to zero until it is
 * assigned.
 */
namespace obneto.game
{
    public class RConsumptionPrize : AbstractRequest
    {
        #region FIELD
        public RConsumptionPrize()
        {
                consumptionNum = default(int);
        }
        public int consumptionNum { get; set; }
        #endregion
    }
}
