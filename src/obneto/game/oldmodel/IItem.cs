/*
 * Base config row for items: an icon, a canSell code kept as an int, and a coinPrice. Subclasses
 * overwrite the "pItems" owner name set here.
 */
namespace obneto.game.oldmodel
{
    public class IItem : AbstractIItem
    {
        public IItem()
        {
            this.icon = string.Empty;
            this.canSell = 0;
            this.coinPrice = 0;
            base.ownerProperty = "pItems";
        }

        public string icon { get; set; }

        public int canSell { get; set; }

        public int coinPrice { get; set; }
    }
}
