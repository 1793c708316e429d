/*
 * Record of one piece of equipment: rank fields, a skill map with a separate list of skill keys,
 * the hero it is bound to, and combat stats. Int stats start at 0, float stats at 0f and both
 * collections empty, and then ownerProperty is set to "pEquips".
 */
namespace obneto.game
{
    using System.Collections.Generic;

    public class PEquip : AbstractPItem
    {
        public PEquip()
        {
            this.color = 0;
            this.star = 0;
            // skill and skillOrder are independent collections, and nothing here keeps their keys
            // in step. Dictionary enumeration order is not guaranteed, so code that needs a fixed
            // order cannot rely on skill alone.
            this.skill = new Dictionary<string, int>();
            this.era = 0;
            this.exp = 0;
            this.limit = 0;
            this.name = string.Empty;
            this.proficiency = 0;
            this.skillOrder = new List<string>();
            this.cellCoin = 0;
            this.power = 0;
            this.forgeTimes = 0;
            this.useHero = string.Empty;
            this.hp = 0;
            this.attack = 0;
            this.defend = 0;
            this.crit = 0;
            this.toughness = 0;
            // The stats from hp through toughness are ints, while those from burnStrength on are
            // floats, so only the latter can hold fractional values such as 0.25.
            this.burnStrength = 0f;
            this.windStrength = 0f;
            this.iceStrength = 0f;
            this.burnResist = 0f;
            this.windResist = 0f;
            this.iceResist = 0f;
            this.lifesteal = 0f;
            this.critDamage = 0f;
            base.ownerProperty = "pEquips";
        }

        public int color { get; set; }

        public int star { get; set; }

        public Dictionary<string, int> skill { get; set; }

        public int era { get; set; }

        public int exp { get; set; }

        public int limit { get; set; }

        public string name { get; set; }

        public int proficiency { get; set; }

        public List<string> skillOrder { get; set; }

        public int cellCoin { get; set; }

        public int power { get; set; }

        public int forgeTimes { get; set; }

        public string useHero { get; set; }

        public int hp { get; set; }

        public int attack { get; set; }

        public int defend { get; set; }

        public int crit { get; set; }

        public int toughness { get; set; }

        public float burnStrength { get; set; }

        public float windStrength { get; set; }

        public float iceStrength { get; set; }

        public float burnResist { get; set; }

        public float windResist { get; set; }

        public float iceResist { get; set; }

        public float lifesteal { get; set; }

        public float critDamage { get; set; }
    }
}
