/*
 * Config row pairing one attackType code with five float factors, one per armor column from
 * noArmor to heroArmor. All of them start at 0f, and ownerProperty is "pDamageCalcs".
 */
namespace obneto.game.oldmodel
{
    public class IDamageCalc : AbstractIItem
    {
        public IDamageCalc()
        {
            this.attackType = 0;
            this.noArmor = 0f;
            this.lightArmor = 0f;
            this.heavyArmor = 0f;
            this.wallArmor = 0f;
            this.heroArmor = 0f;
            base.ownerProperty = "pDamageCalcs";
        }

        public int attackType { get; set; }

        public float noArmor { get; set; }

        public float lightArmor { get; set; }

        public float heavyArmor { get; set; }

        public float wallArmor { get; set; }

        public float heroArmor { get; set; }
    }
}
