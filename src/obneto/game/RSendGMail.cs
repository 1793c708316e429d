/*
 * Extends RItemBasic with a content string, started empty beside the inherited pItemUid.
 */
namespace obneto.game
{
    public class RSendGMail : obneto.game.RItemBasic
    {
        #region FIELD
        public RSendGMail()
        {
                content = string.Empty;
        }
        public string content { get; set; }
        #endregion
    }
}
