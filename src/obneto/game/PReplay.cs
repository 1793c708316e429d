/*
 * Record with a long time and integer type and status, all zero at construction, under
 * ownerProperty pReplays.
 */
namespace obneto.game
{
    public class PReplay : AbstractPItem
    {
        #region FIELD
        public PReplay()
        {
                time = default(long);
                type = default(int);
                status = default(int);
            this.ownerProperty = "pReplays";
        }
        public long time { get; set; }
        public int type { get; set; }
        public int status { get; set; }
        #endregion
    }
}
