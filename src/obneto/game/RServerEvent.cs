/*
 * Request carrying an eventId string, which the constructor starts as empty.
 */
namespace obneto.game
{
    public class RServerEvent : AbstractRequest
    {
        #region FIELD
        public RServerEvent()
        {
                eventId = string.Empty;
        }
        public string eventId { get; set; }
        #endregion
    }
}
