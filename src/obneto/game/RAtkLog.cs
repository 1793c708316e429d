/*
 * Request carrying a single integer type, which starts at zero.
 */
namespace obneto.game
{
    public class RAtkLog : AbstractRequest
    {
        #region FIELD
        public RAtkLog()
        {
                type = default(int);
        }
        public int type { get; set; }
        #endregion
    }
}
