/*
 * Record whose constructor gives both strings an empty value and reward an empty dictionary, then
 * sets ownerProperty to pInstances.
 */
using System.Collections.Generic;
namespace obneto.game
{
    public class PInstance : AbstractPItem
    {
        #region FIELD
        public PInstance()
        {
                currentId = string.Empty;
                challengeId = string.Empty;
                // A fresh map, so entries can be added right after construction without a null
                // check.
                reward = new Dictionary<string, int>();
            this.ownerProperty = "pInstances";
        }
        public string currentId { get; set; }
        public string challengeId { get; set; }
        public Dictionary<string,int> reward { get; set; }
        #endregion
    }
}
