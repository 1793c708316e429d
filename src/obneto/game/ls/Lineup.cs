/*
 * Groups a leveled king with the leveled units it brings; the unit list starts empty.
 */
using System.Collections.Generic;

namespace obneto.game.ls
{
    /// <summary>
    /// 一套阵容: 一个国王和他带的兵
    /// </summary>
    public class Lineup
    {
        public IKingLv iKingLv;
        public List<IUnitLv> iUnitsLv = new List<IUnitLv>();
    }
}
