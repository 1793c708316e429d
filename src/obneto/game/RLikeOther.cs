/*
 * Request carrying a uid string, which starts empty on construction.
 */
namespace obneto.game
{
    public class RLikeOther : AbstractRequest
    {
        #region FIELD
        public RLikeOther()
        {
                uid = string.Empty;
        }
        public string uid { get; set; }
        #endregion
    }
}
