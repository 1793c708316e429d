/*
 * Extends RFriendFindBasic with a location flag, starting false, and a name string, starting
 * empty, beside the inherited coordinates.
 */
namespace obneto.game
{
    public class RFriendSearch : obneto.game.RFriendFindBasic
    {
        #region FIELD
        public RFriendSearch()
        {
                location = default(bool);
                name = string.Empty;
        }
        public bool location { get; set; }
        public string name { get; set; }
        #endregion
    }
}
