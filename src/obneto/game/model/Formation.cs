/*
 * Groups a formation's heroes into lines, one per distinct formationIndex, and keeps the lines
 * sorted so that each one knows its row, yIndex. Add and Remove keep per-line head counts: a
 * pooled Line is spawned on first use and returned to the pool when it empties. GetPos and
 * ClearPos pass through to the hero's line, which turns a slot into a position. GetPreLinesCount
 * and GetAfterLinesCount let a line turn its own slot into an index counted across the whole
 * formation.
 */
using System.Collections.Generic;
using Lockstep;
using UnityEngine;
using obneto.game.model;
using obneto.game.ls;
using System.Text;


namespace obneto.game.model
{
    public class Formation
    {
        private FormationType _type;
        public GroupCtrl groupCtrl;
        private List<Line> _lines = new List<Line>();
        private Dictionary<int, Line> _linesIndex = new Dictionary<int, Line>();

        public FormationType type
        {
            get { return _type; }
            set { _type = value; }
        }

        public List<Line> lines
        {
            get { return _lines; }
        }

        /// <summary>
        /// Looks up the hero's line by formationIndex; without create it returns null for an
        /// unknown index. A new line takes its iUnit from the hero that creates it, and that unit
        /// decides the line's sort order.
        /// </summary>
        Line GetLine(HeroAgent hero, bool create = false)
        {
            var iUnit = hero.iUnit;
            var index = hero.formationIndex;
            Line line;
            if (!_linesIndex.TryGetValue(index, out line) && create)
            {
                line = Pools.pools.lines.Spawn();
                line.formation = this;
                line.groupCtrl = groupCtrl;
                line.iUnit = iUnit;
                _lines.Add(line);
                // Sorting reassigns yIndex on every line, so existing rows can shift whenever a
                // line is added.
                SortLines();
                line.count = 0;
                _linesIndex[index] = line;
            }
            return line;
        }

        void SortLines()
        {
            _lines.Sort();
            for (int i = 0; i < _lines.Count; i++)
            {
                _lines[i].yIndex = i;
            }
        }

        public void Add(HeroAgent hero)
        {
            var line = GetLine(hero, true);
            line.count++;
        }

        public void Remove(HeroAgent hero)
        {
            var line = GetLine(hero);
            line.ClearPos(hero);
            // When the count reaches zero, the line is dropped from both the list and the index,
            // returned to the pool, and the remaining rows are renumbered.
            line.count--;

            if (line.count <= 0)
            {
                _lines.Remove(line);
                _linesIndex.Remove(hero.formationIndex);
                Pools.pools.lines.Despawn(line);
                SortLines();
            }
        }

        public Vector2d GetPos(HeroAgent hero)
        {
            var line = GetLine(hero);
            if (line != null)
            {
                return line.GetPos(hero);
            }
            return Vector2d.zero;
        }

        public void ClearPos(HeroAgent hero)
        {
            var line = GetLine(hero);
            if (line != null)
            {
                line.ClearPos(hero);
            }
            else
            {
            }
        }

        void PrintLines()
        {
            var sb = new StringBuilder("\n");
            for (int i = 0; i < _lines.Count; i++)
            {
                sb.Append(_lines[i]).Append("\n");
            }
            Debugger.Log(sb.ToString());
        }

        /// <summary>
        /// Sums the members of the rows ahead of yIndex; for example, rows holding 3, 4 and 2
        /// heroes give 7 for yIndex 2.
        /// </summary>
        public int GetPreLinesCount(int yIndex)
        {
            int count = 0;
            for (int i = 0; i < _lines.Count; i++)
            {
                var line = _lines[i];
                if (line.yIndex < yIndex)
                {
                    count += line.count;
                }
            }
            return count;
        }

        /// <summary>
        /// Mirrors GetPreLinesCount by summing the members of the rows after yIndex.
        /// </summary>
        public int GetAfterLinesCount(int yIndex)
        {
            var count = 0;
            for (var i = 0; i < _lines.Count; i++)
            {
                var line = _lines[i];
                if (line.yIndex > yIndex)
                {
                    count += line.count;
                }
            }
            return count;
        }
    }
}
