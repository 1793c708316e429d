/*
 * IItem subtype that adds a useType code and parallel lists of int and string values. IItem's
 * constructor runs first and sets ownerProperty to "pItems", and this constructor then overwrites
 * it with "pGoodss".
 */
namespace obneto.game.oldmodel
{
    using System.Collections.Generic;

    public class IGoods : IItem
    {
        public IGoods()
        {
            this.useType = 0;
            this.numberValue = new List<int>();
            this.stringValue = new List<string>();
            base.ownerProperty = "pGoodss";
        }

        public int useType { get; set; }

        public List<int> numberValue { get; set; }

        public List<string> stringValue { get; set; }
    }
}
