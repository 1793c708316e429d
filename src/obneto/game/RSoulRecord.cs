/*
 * Request carrying a single integer type, which is zero until a caller sets it.
 */
namespace obneto.game
{
    public class RSoulRecord : AbstractRequest
    {
        #region FIELD
        public RSoulRecord()
        {
                type = default(int);
        }
        public int type { get; set; }
        #endregion
    }
}
