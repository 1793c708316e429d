/*
 * Request carrying formation, a list of strings that the constructor starts as its own empty list.
 */
using System.Collections.Generic;
namespace obneto.game
{
    public class RUpdateFormation : AbstractRequest
    {
        #region FIELD
        public RUpdateFormation()
        {
                formation = new List<string>();
        }
        public List<string> formation { get; set; }
        #endregion
    }
}
