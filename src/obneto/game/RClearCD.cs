/*
 * Request carrying an integer cdType, which stays zero until a caller sets it.
 */
namespace obneto.game
{
    public class RClearCD : AbstractRequest
    {
        #region FIELD
        public RClearCD()
        {
                cdType = default(int);
        }
        public int cdType { get; set; }
        #endregion
    }
}
