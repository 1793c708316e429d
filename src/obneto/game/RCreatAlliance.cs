/*
 * Request carrying name, describe and icon strings plus the integers statType and limitPoints. The
 * constructor starts the strings empty and both integers at zero. It derives from AbstractRequest,
 * not RAlliance.
 */
namespace obneto.game
{
    public class RCreatAlliance : AbstractRequest
    {
        #region FIELD
        public RCreatAlliance()
        {
                name = string.Empty;
                describe = string.Empty;
                icon = string.Empty;
                statType = default(int);
                limitPoints = default(int);
        }
        public string name { get; set; }
        public string describe { get; set; }
        public string icon { get; set; }
        public int statType { get; set; }
        public int limitPoints { get; set; }
        #endregion
    }
}
