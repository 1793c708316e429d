/*
 * Request carrying newName, which the constructor starts as an empty string.
 */
namespace obneto.game
{
    public class RChangeName : AbstractRequest
    {
        #region FIELD
        public RChangeName()
        {
                newName = string.Empty;
        }
        public string newName { get; set; }
        #endregion
    }
}
