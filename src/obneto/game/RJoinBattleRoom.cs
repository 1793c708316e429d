/*
 * Request carrying a roomId string, which the constructor starts as empty.
 */
namespace obneto.game
{
    public class RJoinBattleRoom : AbstractRequest
    {
        #region FIELD
        public RJoinBattleRoom()
        {
                roomId = string.Empty;
        }
        public string roomId { get; set; }
        #endregion
    }
}
