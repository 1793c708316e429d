/*
 * Models one formation row that holds the heroes sharing a formationIndex, gives each hero the
 * free slot nearest to it, and turns a slot into a world position. GetIndexPos reads the group's
 * center and facing and picks a layout method by formation type to get a local offset. It then
 * rotates and translates that offset. The layout methods read yIndex, count and the formation's
 * totals of heroes in other rows, so they depend on Formation keeping those values current.
 */
using System;
using System.Collections.Generic;
using Lockstep;
using obneto.game.ls;
using PathologicalGames;
using UnityEngine;
using obneto.game.model;
using Debug = obneto.Debugger;

namespace obneto.game.model
{
    public class Line : ISpawnable, IComparable<Line>
    {
        public Formation formation;
        public GroupCtrl groupCtrl;
        public IUnit iUnit;

        public int yIndex;
        public int count;
        /// <summary>
        /// This is the slot table, where entry i holds the hero in slot i; GetPos hands out only
        /// the first count slots.
        /// </summary>
        protected HeroAgent[] heroes = new HeroAgent[32];

        public void OnSpawned()
        {
        }

        /// <summary>
        /// Clears every reference and counter so that a reused line starts empty and has no owner.
        /// </summary>
        public void OnDespawned()
        {
            Array.Clear(heroes, 0, heroes.Length);
            groupCtrl = null;
            formation = null;

            iUnit = null;

            yIndex = 0;
            count = 0;
        }


        /// <summary>
        /// Frees the hero's old slot first, then claims the empty slot among 0 to count-1 whose
        /// position is nearest the hero's body. If every slot is taken, it returns the zero vector
        /// and claims nothing.
        /// </summary>
        public Vector2d GetPos(HeroAgent hero)
        {
            Vector2d basePos = hero.Body.Position;
            var minDis = long.MaxValue;
            var minI = -1;

            var pos = Vector2d.zero;
            var indexPos = Vector2d.zero;
            var dis = long.MaxValue;

            ClearPos(hero);

            for (int i = 0; i < count; i++)
            {
                var item = heroes[i];
                if (item != null) continue;
                GetIndexPos(i, ref indexPos);
                dis = indexPos.FastDistance(basePos);
                // Only a strictly smaller distance replaces the best, so on a tie the lower slot
                // wins.
                if (dis < minDis)
                {
                    minI = i;
                    pos = indexPos;
                    minDis = dis;
                }
            }

            if (minI != -1)
            {
                heroes[minI] = hero;
                return pos;
            }

            return pos;
        }

        /// <summary>
        /// Layout methods produce offsets around the origin; rotating by the group's normal and
        /// adding its center places them in the world.
        /// </summary>
        public void GetIndexPos(int xIndex, ref Vector2d pos)
        {
            Vector2d center, normal;
            groupCtrl.GetPos(out center, out normal);

            var captain = groupCtrl.captain;
            var captainRadius = captain.radius;
            var colSpace = captainRadius * 180 / 100;
            var rowSpace = colSpace;

            // Top, Right, Left and Bottom each map to one layout; for any other value, pos is
            // rotated and moved as it was passed in.
            switch (formation.type)
            {
                case FormationType.Top:
                    GetPos_新圆形(xIndex, ref pos);
                    break;
                case FormationType.Right:
                    GetPos_方形追队形近战靠前(xIndex, ref pos);
                    break;
                case FormationType.Left:
                    GetPos_方形追队形(xIndex, ref pos);
                    break;
                case FormationType.Bottom:
                    GetPos_围形(xIndex, ref pos);
                    break;
            }

            pos.Rotate(normal.x, normal.y);
            pos.x += center.x;
            pos.y += center.y;
        }

        /// <summary>
        /// Scans the whole table without stopping at the first match, so a hero listed in several
        /// slots is removed from all of them; it returns whether the hero was found.
        /// </summary>
        public bool ClearPos(HeroAgent hero)
        {
            var contains = false;
            for (int j = 0; j < heroes.Length; j++)
            {
                var element = heroes[j];
                if (element == hero)
                {
                    heroes[j] = null;
                    contains = true;
                }
            }
            return contains;
        }

        /// <summary>
        /// Orders lines by the ascending attackRange of their unit, so after sorting, the line with
        /// the shortest range gets yIndex 0.
        /// </summary>
        public int CompareTo(Line other)
        {
            return (int) (iUnit.attackRange - other.iUnit.attackRange);
        }

        public override string ToString()
        {
            return yIndex + ": " + iUnit.id + ", " + count;
        }

        /// <summary>
        /// This shortcut to the owning formation's list needs formation to be set.
        /// </summary>
        public List<Line> lines
        {
            get { return formation.lines; }
        }

        #region 圆形

        /// <summary>
        /// Spreads count heroes at equal angular steps from a fixed start angle. Distance is
        /// rowSpace times the row counted from the back: with three lines, yIndex 0 sits three
        /// rowSpaces out and yIndex 2 one rowSpace out.
        /// </summary>
        public void GetPos_圆型(int xIndex, ref Vector2d pos)
        {
            var captainRadius = groupCtrl.captain.radius;
            // For a captain radius of 65536, the steps go 65536*180 = 11796480, then /100 =
            // 117964, *10 = 1179640 and /15 = 78642, truncating at each division.
            var colSpace = captainRadius * 180 / 100 * 10 / 15;
            var rowSpace = colSpace;
            rowSpace = groupCtrl.captain.radius * 160 / 100 * 10 / 15;
            var angle = 102943L + FixedMath.Mul(FixedMath.Div(411774L, count), xIndex);
            var rowYIndex = lines.Count - yIndex;
            var dis = FixedMath.Mul(rowSpace, rowYIndex);
            pos.x = FixedMath.Mul(FixedMath.Trig.Cos(angle), dis);
            pos.y = FixedMath.Mul(FixedMath.Trig.Sin(angle), dis);
        }
        #endregion

        #region  U型阵
        /// <summary>
        /// Places slots on an arc, alternating sides of a center angle. Odd xIndex values go to the
        /// plus side and even ones to the minus side, moving out one eachAngle per pair.
        /// </summary>
        public void GetPos_U型(int xIndex, ref Vector2d pos)
        {
            var captainRadius = groupCtrl.captain.radius;
            var colSpace = captainRadius * 180 / 100 * 10 / 15;
            var rowSpace = colSpace;
            var radius = FixedMath.Mul(262144L, FixedMath.Div(captainRadius, 26214L));
            // The angular step shrinks as yIndex grows, so higher rows pack their slots more
            // tightly.
            long eachAngle = 205887L / (11 + yIndex * 4);
            var minAngle = 308830L - eachAngle / 2;
            long angle = 0;
            switch (yIndex)
            {
                // In row 1, slot 0 already sits one step below the center angle, so no slot lands
                // on the center.
                case 1:
                    if (xIndex == 0)
                    {
                        angle = 308830L - eachAngle;
                        break;
                    }
                    if ((xIndex & 1) == 0)
                        angle = 308830L - ((xIndex >> 1) + 1) * eachAngle;
                    else
                        angle = 308830L + ((xIndex >> 1) + 1) * eachAngle;
                    break;
                default:
                    {
                        // In other rows, odd counts start on the center and even counts start half
                        // a step below it, which keeps the row symmetric. With a count of 2, slot
                        // 0 lands half a step below the center and slot 1 half a step above.
                        var start = (count & 1) == 0 ? minAngle : 308830L;
                        if (xIndex == 0)
                        {
                            angle = start;
                            break;
                        }
                        if ((xIndex & 1) == 0)
                            angle = start - (xIndex >> 1) * eachAngle;
                        else
                            angle = start + ((xIndex >> 1) + 1) * eachAngle;
                        break;
                    }
            }

            pos.x = FixedMath.Trig.Cos(angle);
            pos.y = FixedMath.Trig.Sin(angle);
            // The unit direction is scaled by a radius that drops one colSpace for each row before
            // the last line, and the arc is then shifted up by radius minus colSpace.
            var rowYIndex = radius - (lines.Count - yIndex - 1) * colSpace;
            pos.x = FixedMath.Mul(pos.x, rowYIndex);
            pos.y = FixedMath.Mul(pos.y, rowYIndex);
            pos.y += radius - colSpace;
        }
        #endregion

        #region n型阵
        /// <summary>
        /// Mirrors GetPos_U型 with its own center angle. Here the step shrinks as yIndex falls
        /// (divisors 19, 15 and 11 for yIndex 0, 1 and 2), the radius drops one colSpace per
        /// yIndex, and the arc is shifted down instead of up.
        /// </summary>
        public void GetPos_n型(int xIndex, ref Vector2d pos)
        {
            var captainRadius = groupCtrl.captain.radius;
            var colSpace = captainRadius * 180 / 100 * 10 / 15;
            var rowSpace = colSpace;
            var radius = FixedMath.Mul(262144L, FixedMath.Div(captainRadius, 26214L));

            long eachAngle = 205887L / (11 + (2 - yIndex) * 4);
            var maxAngle = 102943L - eachAngle / 2;
            long angle = 0;
            switch (yIndex)
            {
                case 1:
                    if (xIndex == 0)
                    {
                        angle = 102943L - eachAngle;
                        break;
                    }
                    if ((xIndex & 1) == 0)
                        angle = 102943L - ((xIndex >> 1) + 1) * eachAngle;
                    else
                        angle = 102943L + ((xIndex >> 1) + 1) * eachAngle;
                    break;
                default:
                    {
                        var start = (count & 1) == 0 ? maxAngle : 102943L;
                        if (xIndex == 0)
                        {
                            angle = start;
                            break;
                        }
                        if ((xIndex & 1) == 0)
                            angle = start - (xIndex >> 1) * eachAngle;
                        else
                            angle = start + ((xIndex >> 1) + 1) * eachAngle;
                        break;
                    }
            }

            pos.x = FixedMath.Trig.Cos(angle);
            pos.y = FixedMath.Trig.Sin(angle);
            var rowYIndex = radius - yIndex * colSpace;
            pos.x = FixedMath.Mul(pos.x, rowYIndex);
            pos.y = FixedMath.Mul(pos.y, rowYIndex);
            pos.y -= radius - colSpace;
        }
        #endregion

        #region 新圆形
        /// <summary>
        /// Spreads heroes at equal angular steps divided by count, but picks each row's distance
        /// case by case. Rows 0 and 1 share a distance and differ only in start angle, row 2 sits
        /// closer, and rows from 3 on move out one rowSpace per row beyond the third.
        /// </summary>
        public void GetPos_新圆形(int xIndex, ref Vector2d pos)
        {
            var captainRadius = groupCtrl.captain.radius;
            var colSpace = captainRadius * 180 / 100 * 10 / 15;
            var rowSpace = colSpace;
            rowSpace = groupCtrl.captain.radius * 160 / 100 * 10 / 15;
            long angle;
            long distance;
            switch (yIndex)
            {
                case 0:
                    {
                        distance = FixedMath.Mul(rowSpace, 163840L);
                        angle = 128678L + FixedMath.Mul(FixedMath.Div(411774L, count), xIndex);
                        break;
                    }
                case 1:
                    {
                        distance = FixedMath.Mul(rowSpace, 163840L);
                        angle = 102943L + FixedMath.Mul(FixedMath.Div(411774L, count), xIndex);
                        break;
                    }
                case 2:
                    {
                        distance = FixedMath.Mul(rowSpace, 98304L);
                        angle = 102943L + FixedMath.Mul(FixedMath.Div(411774L, count), xIndex);
                        break;
                    }
                default:
                    {
                        angle = 102943L + FixedMath.Mul(FixedMath.Div(411774L, count), xIndex);
                        distance = FixedMath.Mul(rowSpace, FixedMath.Create((long) (yIndex - 3)) + 229376L);
                        break;
                    }
            }

            pos.x = FixedMath.Mul(FixedMath.Trig.Cos(angle), distance);
            pos.y = FixedMath.Mul(FixedMath.Trig.Sin(angle), distance);
        }
        #endregion

        #region 围形
        /// <summary>
        /// Puts every hero in the group on one circle, numbering slots across all rows so that each
        /// line continues where the earlier ones stopped. xIndex2 alternates around a base angle: 2
        /// goes one step back, 3 one step forward, 4 two back and 5 two forward.
        /// </summary>
        public void GetPos_围形(int xIndex, ref Vector2d pos)
        {
            var captainRadius = groupCtrl.captain.radius;
            var colSpace = captainRadius * 180 / 100 * 10 / 15;
            var rowSpace = colSpace;

            var maxAngle = 308830L;
            // The step divides a fixed arc by the whole group's hero count, not by this row's
            // count.
            var eachAngle = FixedMath.Div(411774L, groupCtrl.heroCount);
            var xIndex2 = formation.GetPreLinesCount(yIndex) + xIndex + 2;
            var offsetAngle = maxAngle + FixedMath.Mul(eachAngle, (xIndex2 & 1) == 0 ? -xIndex2 / 2 : xIndex2 / 2);
            var actualArcLength = groupCtrl.GetSumRadius();
            var sumRadiusX = 205887L;
            // The circle's radius comes from the group's summed radius, and adding offsetRadius to
            // y moves the circle's center that far along +y.
            var offsetRadius = FixedMath.Div(actualArcLength, sumRadiusX);
            pos.x = FixedMath.Mul(FixedMath.Trig.Cos(offsetAngle), offsetRadius);
            pos.y = FixedMath.Mul(FixedMath.Trig.Sin(offsetAngle), offsetRadius) + offsetRadius;
        }
        #endregion

        #region 方形

        /// <summary>
        /// Builds a grid five columns wide, with x running from -2 to +2 columns and rows stepping
        /// down from beginDisX. The slot's global index, meaning heroes in earlier rows plus
        /// xIndex, picks the cell. Indices at or past the threshold move up by one, which leaves
        /// cell (0, 0) empty: with rowCount 2, beginDisX is 1 and index 7 would land at row 1,
        /// column 2.
        /// </summary>
        public void GetPos_方形(int xIndex, ref Vector2d pos)
        {
            var captainRadius = groupCtrl.captain.radius;
            var colSpace = captainRadius * 180 / 100 * 10 / 15;
            var rowSpace = colSpace;

            var heroCount = groupCtrl.heroCount;
            int rowCount;
            // Groups of 11 or more count rows from heroCount - 1 and smaller groups from heroCount
            // - 2, so 10 heroes give 2 rows and 11 give 3.
            if (heroCount >= 11)
            {
                rowCount = (heroCount - 1) / 5 + 1;
            }
            else
            {
                rowCount = (heroCount - 2) / 5 + 1;
            }

            int last;
            int disXEpsilon;
            int beginDisX;
            xIndex = formation.GetPreLinesCount(yIndex) + xIndex;
            switch (rowCount)
            {
                case 0: // 特占用而已
                case 1:
                case 2:
                case 3:
                    disXEpsilon = -2;
                    beginDisX = 1;
                    if (xIndex >= 7)
                    {
                        xIndex++;
                        last = heroCount % 5;
                    }
                    else
                    {
                        last = (heroCount - 1) % 5;
                    }
                    break;
                case 4:
                case 5:
                    disXEpsilon = -2;
                    beginDisX = 2;
                    if (xIndex >= 12)
                    {
                        xIndex++;
                        last = heroCount % 5;
                    }
                    else
                    {
                        last = (heroCount - 1) % 5;
                    }
                    break;
                default:
                    disXEpsilon = -2;
                    beginDisX = 3;
                    if (xIndex >= 17)
                    {
                        xIndex++;
                        last = heroCount % 5;
                    }
                    else
                    {
                        last = (heroCount - 1) % 5;
                    }
                    break;
            }


            var epsilonTop = 25;

            // Beyond 30 heroes, global indices from 25 on go to one extra row at beginDisX - 5,
            // shifted left by half a column.
            if (heroCount > 30 && xIndex >= epsilonTop)
            {
                var offsetX = xIndex - epsilonTop;
                pos.x = FixedMath.Mul(colSpace, disXEpsilon + offsetX) - FixedMath.Div(colSpace, 2);
                pos.y = FixedMath.Mul(rowSpace, beginDisX - 5);
            }
            else
            {
                var col = xIndex % 5;
                var row = xIndex / 5;
                var adjust = 0L;

                // Centers a short last row when it is not the origin row. For 4 heroes, rowCount
                // is 1 and last is 3, so adjust is one colSpace and the three cells move from
                // columns -2..0 to -1..1.
                if (beginDisX - row != 0)
                {
                    if (last != 0)
                    {
                        if (row == rowCount - 1)
                        {
                            adjust = FixedMath.Div(FixedMath.Mul(colSpace, 5 - last), 2);
                        }
                    }
                }


                pos.x = FixedMath.Mul(colSpace, disXEpsilon + col) + adjust;
                pos.y = FixedMath.Mul(rowSpace, beginDisX - row);
            }
        }
        #endregion

        #region 方形
        // 急速集合阵
        public void GetPos_方形追队形近战靠前(int xIndex, ref Vector2d pos)
        {
            var captainRadius = groupCtrl.captain.radius;
            var colSpace = captainRadius * 180 / 100 * 10 / 15;
            var rowSpace = colSpace;

            var heroCount = groupCtrl.heroCount;

            // Uses the same grid as GetPos_方形, but rows are counted from heroCount - 1 and
            // beginDisX is rowCount - 1, so the bottom row sits at y = 0. With 8 heroes, rowCount
            // is 2 and index 7 moves to 8, landing at row 1, column 3, which is one colSpace right
            // at y = 0.
            var rowCount = (heroCount - 1) / 5 + 1;

            int last;
            int disXEpsilon;
            int beginDisX;
            // Slots are numbered across lines in yIndex order, so the line with yIndex 0 fills the
            // row with the largest y first.
            xIndex = formation.GetPreLinesCount(yIndex) + xIndex;
            switch (rowCount)
            {
                case 0: // 特占用而已
                case 1:
                    disXEpsilon = -2;
                    beginDisX = 0;
                    if (xIndex >= 2)
                    {
                        xIndex++;
                        last = heroCount % 5;
                    }
                    else
                    {
                        last = (heroCount - 1) % 5;
                    }
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                default:
                    disXEpsilon = -2;
                    beginDisX = 1 + (rowCount - 2);
                    if (xIndex >= 7 + (rowCount - 2) * 5)
                    {
                        xIndex++;
                        last = heroCount % 5;
                    }
                    else
                    {
                        last = (heroCount - 1) % 5;
                    }
                    break;
            }


            var epsilonTop = 25;

            if (heroCount > 30 && xIndex >= epsilonTop)
            {
                var offsetX = xIndex - epsilonTop;
                pos.x = FixedMath.Mul(colSpace, disXEpsilon + offsetX) - FixedMath.Div(colSpace, 2);
                pos.y = FixedMath.Mul(rowSpace, beginDisX - 5);
            }
            else
            {
                var col = xIndex % 5;
                var row = xIndex / 5;
                var adjust = 0L;

                if (beginDisX - row != 0)
                {
                    if (last != 0)
                    {
                        if (row == rowCount - 1)
                        {
                            adjust = FixedMath.Div(FixedMath.Mul(colSpace, 5 - last), 2);
                        }
                    }
                }


                pos.x = FixedMath.Mul(colSpace, disXEpsilon + col) + adjust;
                pos.y = FixedMath.Mul(rowSpace, beginDisX - row);
            }
        }
        #endregion

        #region 方形
        /// <summary>
        /// Uses the same grid as GetPos_方形追队形近战靠前, but with the global index reversed, so the first
        /// line fills from the far end. With 8 heroes, global index 0 becomes 6 and global index 5
        /// becomes 1.
        /// </summary>
        public void GetPos_方形追队形(int xIndex, ref Vector2d pos)
        {
            var captainRadius = groupCtrl.captain.radius;
            var colSpace = captainRadius * 180 / 100 * 10 / 15;
            var rowSpace = colSpace;

            var heroCount = groupCtrl.heroCount;

            var rowCount = (heroCount - 1) / 5 + 1;

            int last;
            int disXEpsilon;
            int beginDisX;
            xIndex = heroCount - (formation.GetPreLinesCount(yIndex) + xIndex) - 2;
            switch (rowCount)
            {
                case 0: // 特占用而已
                case 1:
                    disXEpsilon = -2;
                    beginDisX = 0;
                    if (xIndex >= 2)
                    {
                        xIndex++;
                        last = heroCount % 5;
                    }
                    else
                    {
                        last = (heroCount - 1) % 5;
                    }
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                default:
                    disXEpsilon = -2;
                    beginDisX = 1 + (rowCount - 2);
                    if (xIndex >= 7 + (rowCount - 2) * 5)
                    {
                        xIndex++;
                        last = heroCount % 5;
                    }
                    else
                    {
                        last = (heroCount - 1) % 5;
                    }
                    break;
            }


            var epsilonTop = 25;

            if (heroCount > 30 && xIndex >= epsilonTop)
            {
                var offsetX = xIndex - epsilonTop;
                pos.x = FixedMath.Mul(colSpace, disXEpsilon + offsetX) - FixedMath.Div(colSpace, 2);
                pos.y = FixedMath.Mul(rowSpace, beginDisX - 5);
            }
            else
            {
                var col = xIndex % 5;
                var row = xIndex / 5;
                var adjust = 0L;

                if (beginDisX - row != 0)
                {
                    if (last != 0)
                    {
                        if (row == rowCount - 1)
                        {
                            adjust = FixedMath.Div(FixedMath.Mul(colSpace, 5 - last), 2);
                        }
                    }
                }


                pos.x = FixedMath.Mul(colSpace, disXEpsilon + col) + adjust;
                pos.y = FixedMath.Mul(rowSpace, beginDisX - row);
            }
        }
        #endregion

        #region 一字阵
        /// <summary>
        /// Lays rows out as straight lines. Row 0 sits at y = rowSpace and starts half its count to
        /// the left, row 1 sits at y = 0 with the center cell left open, and later rows step down
        /// one rowSpace each. With a count of 4, row 1 fills columns -2, -1, +1 and +2.
        /// </summary>
        public void GetPos_一字阵(int xIndex, ref Vector2d pos)
        {
            var captainRadius = groupCtrl.captain.radius;
            var colSpace = captainRadius * 180 / 100 * 10 / 15;
            var rowSpace = colSpace;

            switch (yIndex)
            {
                case 0:
                    pos.x = -((count >> 1) * colSpace) + xIndex * colSpace;
                    pos.y = rowSpace;
                    break;
                case 1:
                    var halfCount = (count >> 1);
                    if (xIndex >= halfCount)
                    {
                        pos.x = (xIndex - halfCount + 1) * colSpace;
                    }
                    else
                    {
                        pos.x = (-halfCount + xIndex) * colSpace;
                    }
                    pos.y = 0;
                    break;
                default:
                    pos.x = (-(count >> 1) + xIndex) * colSpace;
                    pos.y = -(yIndex - 1) * rowSpace;
                    break;
            }
        }
        #endregion

        #region 老方形阵
        /// <summary>
        /// Walks square rings around the origin, rings 1 to 10, scanning each from top to bottom
        /// and left to right and counting only border cells. The cell whose running count equals
        /// offsetInd becomes the position. Ring 1 yields (-1,1), (0,1), (1,1), (-1,0), (1,0) and so
        /// on; if offsetInd lies past the tenth ring, pos is left unchanged.
        /// </summary>
        public void GetPos_老方形阵(int xIndex, ref Vector2d pos)
        {
            var captainRadius = groupCtrl.captain.radius;
            var colSpace = captainRadius * 180 / 100 * 10 / 15;
            var rowSpace = colSpace;

            // offsetInd adds the members of every row after this one, so later rows take the inner
            // cells.
            var offsetInd = formation.GetAfterLinesCount(yIndex) + xIndex;
            yIndex = lines.Count - yIndex - 1;
            int index = 0;
            int x, y, abs_x, abs_x_y;
            bool found = false;
            for (int circle = 1; circle <= 10 && !found; ++circle)
            {
                for (y = circle; y >= -circle && !found; --y)
                {
                    abs_x_y = Mathf.Abs(y);
                    for (x = -circle; x <= circle && !found; ++x)
                    {
                        abs_x = Mathf.Abs(x);
                        if (abs_x == circle || abs_x_y == circle)
                        {
                            if (offsetInd == index)
                            {
                                pos.x = FixedMath.Mul(colSpace, x);
                                pos.y = FixedMath.Mul(rowSpace, y);
                                found = true;
                            }
                            ++index;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
