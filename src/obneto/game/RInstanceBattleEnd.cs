/*
 * Extends RBattle with an integer star, zero at construction, beside the inherited itemId.
 */
namespace obneto.game
{
    public class RInstanceBattleEnd : obneto.game.RBattle
    {
        #region FIELD
        public RInstanceBattleEnd()
        {
                star = default(int);
        }
        public int star { get; set; }
        #endregion
    }
}
