/*
 * Config row for one unit's body, growth and combat numbers: size and collision, hit points,
 * movement, attack, and weapon and armor codes. The constructor zeroes every number, sets isFly
 * false, creates collideRect and attackSkill empty, and then sets ownerProperty to "pUnits".
 */
namespace obneto.game.oldmodel
{
    using System.Collections.Generic;

    public class IUnit : AbstractIItem
    {
        public IUnit()
        {
            this.type = 0;
            this.isFly = false;
            this.num = 0;
            this.layer = 0;
            this.baseEffectScale = 0f;
            this.scaleGrow = 0f;
            // collideRect is an int list with no fixed length enforced, so a rectangle list of any
            // size, or an empty list, is stored as given.
            this.collideRect = new List<int>();
            this.radius = 0f;
            this.weight = 0;
            this.space = 0;
            this.killScore = 0;
            // Base values and their Grow partners are separate fields (hp with hpGrow, attack with
            // attackGrow, moveSpeed with moveSpeedGrow), and no grown value is computed here.
            this.hp = 0;
            this.hpGrow = 0f;
            this.hpBack = 0;
            this.hpRecovery = 0f;
            this.moveSpeed = 0f;
            this.moveSpeedGrow = 0f;
            this.attack = 0;
            this.attackGrow = 0f;
            this.attackRangeMin = 0f;
            this.attackRange = 0f;
            this.attackSpeed = 0f;
            // dps is stored rather than derived from attack and attackSpeed, so changing either of
            // those leaves dps unchanged.
            this.dps = 0f;
            this.attackSkill = string.Empty;
            this.weaponType = 0;
            this.armorType = 0;
            this.crit = 0f;
            this.critDamage = 0f;
            this.miss = 0f;
            base.ownerProperty = "pUnits";
        }

        public int type { get; set; }

        public bool isFly { get; set; }

        public int num { get; set; }

        public int layer { get; set; }

        public float baseEffectScale { get; set; }

        public float scaleGrow { get; set; }

        public List<int> collideRect { get; set; }

        public float radius { get; set; }

        public int weight { get; set; }

        public int space { get; set; }

        public int killScore { get; set; }

        public int hp { get; set; }

        public float hpGrow { get; set; }

        public int hpBack { get; set; }

        public float hpRecovery { get; set; }

        public float moveSpeed { get; set; }

        public float moveSpeedGrow { get; set; }

        public int attack { get; set; }

        public float attackGrow { get; set; }

        public float attackRangeMin { get; set; }

        public float attackRange { get; set; }

        public float attackSpeed { get; set; }

        public float dps { get; set; }

        public string attackSkill { get; set; }

        public int weaponType { get; set; }

        public int armorType { get; set; }

        public float crit { get; set; }

        public float critDamage { get; set; }

        public float miss { get; set; }
    }
}
