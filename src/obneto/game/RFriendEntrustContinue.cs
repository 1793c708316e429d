/*
 * Extends RItemBasic with herosId, a string list that each instance gets fresh and empty at
 * construction.
 */
using System.Collections.Generic;
namespace obneto.game
{
    public class RFriendEntrustContinue : obneto.game.RItemBasic
    {
        #region FIELD
        public RFriendEntrustContinue()
        {
                herosId = new List<string>();
        }
        public List<string> herosId { get; set; }
        #endregion
    }
}
