/*
 * Request carrying an integer syncType, which stays zero unless a caller assigns it.
 */
namespace obneto.game
{
    public class RClientSynchronization : AbstractRequest
    {
        #region FIELD
        public RClientSynchronization()
        {
                syncType = default(int);
        }
        public int syncType { get; set; }
        #endregion
    }
}
