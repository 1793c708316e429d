/*
 * Record of one building: a level, a long time stamp opeTime and an active flag, all zeroed, with
 * ownerProperty set to "pBuildings".
 */
namespace obneto.game
{
    public class PBuilding : AbstractPItem
    {
        public PBuilding()
        {
            this.level = 0;
            this.opeTime = 0L;
            this.isActive = false;
            base.ownerProperty = "pBuildings";
        }

        public int level { get; set; }

        public long opeTime { get; set; }

        public bool isActive { get; set; }
    }
}
