/*
 * Unit record with lock and active flags, a unitId, a runes list and numeric stats. The
 * constructor starts strings empty, numbers at zero and flags false, gives runes a new list, then
 * sets ownerProperty to pUnits.
 */
using System.Collections.Generic;
namespace obneto.game
{
    public class PUnit : AbstractPItem
    {
        #region FIELD
        public PUnit()
        {
                isLock = default(bool);
                isActive = default(bool);
                unitId = string.Empty;
                // Each instance gets its own list, so adding runes to one unit leaves every other
                // unit's list unchanged.
                runes = new List<string>();
                level = default(int);
                attack = default(int);
                armor = default(int);
                // atkInterval is the only float property here, and default(float) gives 0.
                atkInterval = default(float);
                atkRange = default(int);
                hp = default(int);
                colorMaterial = default(int);
            this.ownerProperty = "pUnits";
        }
        public bool isLock { get; set; }
        public bool isActive { get; set; }
        public string unitId { get; set; }
        public List<string> runes { get; set; }
        public int level { get; set; }
        public int attack { get; set; }
        public int armor { get; set; }
        public float atkInterval { get; set; }
        public int atkRange { get; set; }
        public int hp { get; set; }
        public int colorMaterial { get; set; }
        #endregion
    }
}
