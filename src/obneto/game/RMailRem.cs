/*
 * Adds no properties to RItemBasic, so pItemUid is the only value it carries.
 */
namespace obneto.game
{
    public class RMailRem : obneto.game.RItemBasic
    {
        #region FIELD
        public RMailRem()
        {
        }
        #endregion
    }
}
