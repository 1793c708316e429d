/*
 * Request carrying a code string, which starts empty on construction.
 */
namespace obneto.game
{
    public class RUseCode : AbstractRequest
    {
        #region FIELD
        public RUseCode()
        {
                code = string.Empty;
        }
        public string code { get; set; }
        #endregion
    }
}
