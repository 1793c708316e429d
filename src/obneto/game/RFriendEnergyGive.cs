/*
 * Extends RItemBasic with a long giveTime, which the constructor sets to zero.
 */
namespace obneto.game
{
    public class RFriendEnergyGive : obneto.game.RItemBasic
    {
        #region FIELD
        public RFriendEnergyGive()
        {
                giveTime = default(long);
        }
        public long giveTime { get; set; }
        #endregion
    }
}
