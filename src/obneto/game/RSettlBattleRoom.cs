/*
 * Request carrying a roomId string and six integer counters: killSoldiers, killUsers, deadTimes,
 * rank, settlNum and totalSoldiers. The constructor starts roomId empty and every counter at zero,
 * so an unassigned counter reads as zero rather than failing.
 */
namespace obneto.game
{
    public class RSettlBattleRoom : AbstractRequest
    {
        #region FIELD
        public RSettlBattleRoom()
        {
                roomId = string.Empty;
                killSoldiers = default(int);
                killUsers = default(int);
                deadTimes = default(int);
                rank = default(int);
                settlNum = default(int);
                totalSoldiers = default(int);
        }
        public string roomId { get; set; }
        public int killSoldiers { get; set; }
        public int killUsers { get; set; }
        public int deadTimes { get; set; }
        public int rank { get; set; }
        public int settlNum { get; set; }
        public int totalSoldiers { get; set; }
        #endregion
    }
}
