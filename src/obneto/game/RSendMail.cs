/*
 * Request carrying receiverNick and content strings, both set to empty by the constructor so
 * neither starts as null.
 */
namespace obneto.game
{
    public class RSendMail : AbstractRequest
    {
        #region FIELD
        public RSendMail()
        {
            receiverNick = string.Empty;
            content = string.Empty;
        }
        public string receiverNick { get; set; }
        public string content { get; set; }
        #endregion
    }
}
