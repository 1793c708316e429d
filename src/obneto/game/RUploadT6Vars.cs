/*
 * Request carrying vars, a list of integers that each instance gets as a new empty list.
 */
using System.Collections.Generic;
namespace obneto.game
{
    public class RUploadT6Vars : AbstractRequest
    {
        #region FIELD
        public RUploadT6Vars()
        {
                vars = new List<int>();
        }
        public List<int> vars { get; set; }
        #endregion
    }
}
