/*
 * Extends RItemBasic with three string lists: equipUids, goodsUids and boxUids. The constructor
 * gives each one its own empty list, so callers can add items without allocating a list first.
 */
using System.Collections.Generic;
namespace obneto.game
{
    public class RItemSell : obneto.game.RItemBasic
    {
        #region FIELD
        public RItemSell()
        {
                equipUids = new List<string>();
                goodsUids = new List<string>();
                boxUids = new List<string>();
        }
        public List<string> equipUids { get; set; }
        public List<string> goodsUids { get; set; }
        public List<string> boxUids { get; set; }
        #endregion
    }
}
