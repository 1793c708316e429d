/*
 * Request carrying an icon string, which the constructor starts as an empty string.
 */
namespace obneto.game
{
    public class RUserChangeIcon : AbstractRequest
    {
        #region FIELD
        public RUserChangeIcon()
        {
                icon = string.Empty;
        }
        public string icon { get; set; }
        #endregion
    }
}
