/*
 * IItem subtype that adds a type code and a unitBase string; it replaces the inherited "pItems"
 * owner name with "pMaterials".
 */
namespace obneto.game.oldmodel
{
    public class IMaterial : IItem
    {
        public IMaterial()
        {
            this.type = 0;
            this.unitBase = string.Empty;
            base.ownerProperty = "pMaterials";
        }

        public int type { get; set; }

        public string unitBase { get; set; }
    }
}
