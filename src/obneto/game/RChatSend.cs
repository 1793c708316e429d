/*
 * Extends RItemBasic with an integer typeId, starting at zero, and a content string, starting
 * empty.
 */
namespace obneto.game
{
    public class RChatSend : obneto.game.RItemBasic
    {
        #region FIELD
        public RChatSend()
        {
                typeId = default(int);
                content = string.Empty;
        }
        public int typeId { get; set; }
        public string content { get; set; }
        #endregion
    }
}
