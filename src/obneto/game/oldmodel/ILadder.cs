/*
 * Config row for one ladder tier: an icon, a nextLadder string, a star requirement, a rank
 * condition, free add and reduce counts, and the addTeam and reduceTeam lists. Both lists start
 * empty, and their lengths are not tied to each other.
 */
namespace obneto.game.oldmodel
{
    using System.Collections.Generic;

    public class ILadder : AbstractIItem
    {
        public ILadder()
        {
            this.icon = string.Empty;
            this.nextLadder = string.Empty;
            this.needStar = 0;
            this.rankCond = 0;
            this.addFree = 0;
            this.reduceFree = 0;
            this.addTeam = new List<int>();
            this.reduceTeam = new List<int>();
            base.ownerProperty = "pLadders";
        }

        public string icon { get; set; }

        public string nextLadder { get; set; }

        public int needStar { get; set; }

        public int rankCond { get; set; }

        public int addFree { get; set; }

        public int reduceFree { get; set; }

        public List<int> addTeam { get; set; }

        public List<int> reduceTeam { get; set; }
    }
}
