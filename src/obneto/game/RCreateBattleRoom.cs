/*
 * Request carrying a roomId string, which the constructor starts as empty.
 */
namespace obneto.game
{
    public class RCreateBattleRoom : AbstractRequest
    {
        #region FIELD
        public RCreateBattleRoom()
        {
                roomId = string.Empty;
        }
        public string roomId { get; set; }
        #endregion
    }
}
