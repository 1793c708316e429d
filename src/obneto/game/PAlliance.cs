/*
 * Record of one membership in an alliance, holding its uid, two long time stamps, two help strings
 * and a point count. The constructor clears every field and, through the base class, tags the
 * instance with the owner property name "pAlliances".
 */
namespace obneto.game
{
    public class PAlliance : AbstractPItem
    {
        public PAlliance()
        {
            this.allianceUid = string.Empty;
            this.jionTime = 0L;
            this.getHelp = string.Empty;
            this.helpOhter = string.Empty;
            this.lastActiveTime = 0L;
            this.donatePonit = 0;
            base.ownerProperty = "pAlliances";
        }

        public string allianceUid { get; set; }

        public long jionTime { get; set; }

        public string getHelp { get; set; }

        public string helpOhter { get; set; }

        public long lastActiveTime { get; set; }

        public int donatePonit { get; set; }
    }
}
