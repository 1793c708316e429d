/*
 * Request carrying an id string, started empty, and an integer num, started at zero.
 */
namespace obneto.game
{
    public class RItemRem : AbstractRequest
    {
        #region FIELD
        public RItemRem()
        {
                id = string.Empty;
                num = default(int);
        }
        public string id { get; set; }
        public int num { get; set; }
        #endregion
    }
}
