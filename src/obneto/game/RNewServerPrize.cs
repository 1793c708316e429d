/*
 * Request carrying an integer day, which the constructor starts at zero.
 */
namespace obneto.game
{
    public class RNewServerPrize : AbstractRequest
    {
        #region FIELD
        public RNewServerPrize()
        {
                day = default(int);
        }
        public int day { get; set; }
        #endregion
    }
}
