/*
 * Request base carrying itemId, started empty. RInstanceBattleStart and RInstanceBattleEnd derive
 * from it.
 */
namespace obneto.game
{
    public class RBattle : AbstractRequest
    {
        #region FIELD
        public RBattle()
        {
                itemId = string.Empty;
        }
        public string itemId { get; set; }
        #endregion
    }
}
