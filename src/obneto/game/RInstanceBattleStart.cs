/*
 * Adds nothing to RBattle and carries only the inherited itemId.
 */
namespace obneto.game
{
    public class RInstanceBattleStart : obneto.game.RBattle
    {
        #region FIELD
        public RInstanceBattleStart()
        {
        }
        #endregion
    }
}
