/*
 * Config row for one unit skin: a type code, coin, diamond and medal amounts, a composeChip count
 * and a prefab name. All are cleared at construction, and ownerProperty is "pUnitSkins".
 */
namespace obneto.game.oldmodel
{
    public class IUnitSkin : AbstractIItem
    {
        public IUnitSkin()
        {
            this.type = 0;
            this.coin = 0;
            this.diamond = 0;
            this.medal = 0;
            this.composeChip = 0;
            this.prefab = string.Empty;
            base.ownerProperty = "pUnitSkins";
        }

        public int type { get; set; }

        public int coin { get; set; }

        public int diamond { get; set; }

        public int medal { get; set; }

        public int composeChip { get; set; }

        public string prefab { get; set; }
    }
}
