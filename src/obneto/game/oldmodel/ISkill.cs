/*
 * Config row describing one skill through its cast, bullet and hit stages, using asset name
 * strings for effects and sounds, bool switches, int type codes, and float timings and distances.
 * Every string starts empty, every number at 0 and every flag false, and then ownerProperty is set
 * to "pSkills".
 */
namespace obneto.game.oldmodel
{
    public class ISkill : AbstractIItem
    {
        public ISkill()
        {
            this.icon = string.Empty;
            this.isMelee = false;
            this.skillType = 0;
            this.targetType = 0;
            this.validTarget = 0;
            this.isTaunt = false;
            this.cooldown = 0f;
            this.castEffect = string.Empty;
            this.castSound = string.Empty;
            this.skillBullet = string.Empty;
            this.bulletSpeed = 0f;
            this.bulletType = 0;
            this.targetEffect = string.Empty;
            this.bulletSound = string.Empty;
            this.bulletRot = false;
            // hitRange is a float here, while the property of the same name in ISkillBackUp is a
            // string, so values cannot be copied directly between the two types.
            this.hitRange = 0f;
            this.hitBack = 0f;
            this.hitEffect = string.Empty;
            this.hitEffectFollow = false;
            this.hitSound = string.Empty;
            this.hitBuff = string.Empty;
            // hitBuff names a buff as a string, while hitBuffTime and hitBuffParam are separate
            // floats; nothing here links them to hitBuff.
            this.hitBuffTime = 0f;
            this.hitBuffParam = 0f;
            base.ownerProperty = "pSkills";
        }

        public string icon { get; set; }

        public bool isMelee { get; set; }

        public int skillType { get; set; }

        public int targetType { get; set; }

        public int validTarget { get; set; }

        public bool isTaunt { get; set; }

        public float cooldown { get; set; }

        public string castEffect { get; set; }

        public string castSound { get; set; }

        public string skillBullet { get; set; }

        public float bulletSpeed { get; set; }

        public int bulletType { get; set; }

        public string targetEffect { get; set; }

        public string bulletSound { get; set; }

        public bool bulletRot { get; set; }

        public float hitRange { get; set; }

        public float hitBack { get; set; }

        public string hitEffect { get; set; }

        public bool hitEffectFollow { get; set; }

        public string hitSound { get; set; }

        public string hitBuff { get; set; }

        public float hitBuffTime { get; set; }

        public float hitBuffParam { get; set; }
    }
}
