/*
 * Extends RItemBasic with herosId, a list of strings that starts empty so callers can add to it
 * directly.
 */
using System.Collections.Generic;
namespace obneto.game
{
    public class RFriendEntrustBegin : obneto.game.RItemBasic
    {
        #region FIELD
        public RFriendEntrustBegin()
        {
                herosId = new List<string>();
        }
        public List<string> herosId { get; set; }
        #endregion
    }
}
