/*
 * Request carrying a description string, which starts empty so it is not null after construction.
 */
namespace obneto.game
{
    public class RDescriptionChange : AbstractRequest
    {
        #region FIELD
        public RDescriptionChange()
        {
                description = string.Empty;
        }
        public string description { get; set; }
        #endregion
    }
}
