/*
 * Alliance request that adds an icon, limitPonits, des and statType to the inherited opUid. The
 * constructor starts the strings empty and the integers at zero.
 */
namespace obneto.game
{
    public class RAllianceUpdateStat : obneto.game.RAlliance
    {
        #region FIELD
        public RAllianceUpdateStat()
        {
                icon = string.Empty;
                limitPonits = default(int);
                des = string.Empty;
                statType = default(int);
        }
        public string icon { get; set; }
        public int limitPonits { get; set; }
        public string des { get; set; }
        public int statType { get; set; }
        #endregion
    }
}
