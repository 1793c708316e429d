/*
 * Request carrying a pitemId string, which the constructor starts as empty.
 */
namespace obneto.game
{
    public class RItemEdible : AbstractRequest
    {
        #region FIELD
        public RItemEdible()
        {
                pitemId = string.Empty;
        }
        public string pitemId { get; set; }
        #endregion
    }
}
