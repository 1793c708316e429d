/*
 * Extends RItemBasic with a long drawTime, which the constructor starts at zero.
 */
namespace obneto.game
{
    public class RFriendEnergyDraw : obneto.game.RItemBasic
    {
        #region FIELD
        public RFriendEnergyDraw()
        {
                drawTime = default(long);
        }
        public long drawTime { get; set; }
        #endregion
    }
}
