/*
 * Config row describing one skill stage by stage: trigger and condition, targeting, cast, warning,
 * shot, bullet, hit, damage and two buff slots. The constructor gives every string an empty value
 * and every number 0 or 0f, creates each of its nine float lists empty, and then sets
 * ownerProperty to "pSkillBackUps". Several is- and can- prefixed fields, such as isAttack,
 * canCrit and isHitScale, are ints rather than bools, so they may hold values other than 0 and 1.
 */
namespace obneto.game.oldmodel
{
    using System.Collections.Generic;

    public class ISkillBackUp : AbstractIItem
    {
        public ISkillBackUp()
        {
            this.icon = string.Empty;
            this.skillEvent = string.Empty;
            this.skillCond = string.Empty;
            // skillCondValue goes with the skillCond string above, but its length is not checked
            // against anything, so an empty list is a valid stored state.
            this.skillCondValue = new List<float>();
            this.isAttack = 0;
            this.skillType = 0;
            this.skillTarget = string.Empty;
            // targetChangeTime is an int, while the other timings in this class, such as
            // castSoundDelay and shootDelay, are floats, so it cannot hold a fraction.
            this.targetChangeTime = 0;
            // skillRangeMin and skillRange are ints, and nothing checks that the minimum stays
            // below the range.
            this.skillRangeMin = 0;
            this.skillRange = 0;
            this.targetType = 0;
            this.psyType = 0;
            this.canCrit = 0;
            this.castSound = string.Empty;
            // castSoundDelay, bulletSoundDelay and hitSoundDelay each pair a float delay with the
            // sound string declared before it.
            this.castSoundDelay = 0f;
            this.castEffect = string.Empty;
            this.castPoint = 0;
            this.castAction = string.Empty;
            this.castMoveType = 0;
            this.castFadeTime = 0f;
            this.enterBulletTime = 0f;
            this.warnType = 0;
            this.warnEffect = string.Empty;
            this.warnPoint = 0;
            this.warnOverType = 0;
            this.enterShootTime = 0f;
            this.shootTrailType = 0;
            // shootLogicValue holds floats that go with the shootTrailType above, but nothing here
            // ties the list length to that code.
            this.shootLogicValue = new List<float>();
            this.shootDelay = 0f;
            this.bulletPrefab = string.Empty;
            this.bulletPoint = 0;
            this.bulletTarget = 0;
            this.targetPoint = 0;
            this.bulletSound = string.Empty;
            this.bulletSoundDelay = 0f;
            this.bulletSpeed = 0f;
            // hitRange is a string here, with its numbers kept in the separate hitRangeValue list
            // and a hitRangeSide code. ISkill stores hitRange as a single float instead.
            this.hitRange = string.Empty;
            this.hitRangeValue = new List<float>();
            this.hitRangeSide = 0;
            // hitTimes is an int count and hitKeyFrame is a float list, and nothing keeps the list
            // length equal to hitTimes. For example, hitTimes 3 with an empty hitKeyFrame is
            // stored without complaint.
            this.hitTimes = 0;
            this.hitInterval = 0f;
            this.hitKeyFrame = new List<float>();
            this.hitSound = string.Empty;
            this.hitSoundDelay = 0f;
            this.hitEffect = string.Empty;
            this.hitPoint = 0;
            this.hitEffectTarget = 0;
            this.isHitScale = 0;
            this.hitShake = 0;
            this.hitFlash = 0;
            this.targetMoveType = 0;
            // damageFormula is a code and damageFP holds its float parameters; no formula is
            // evaluated in this class.
            this.damageFormula = 0;
            this.damageFP = new List<float>();
            this.skillEffectType = 0;
            this.damageAddType = 0;
            this.damageAddValue = 0f;
            // The buff1 block and the buff2 block below have the same eleven fields in the same
            // order and with the same types, so keeping the two slots matching means editing both.
            this.buff1Type = string.Empty;
            this.buff1Target = string.Empty;
            this.buff1HitRange = string.Empty;
            this.buff1HitRangeValue = new List<float>();
            this.buff1HitRangeSide = 0;
            // buff1Rate, buff1Duration and buff1Interval are floats starting at 0f, while
            // buff1OverlayType and buff1OverlayValue are ints.
            this.buff1Rate = 0f;
            this.buff1Value = new List<float>();
            this.buff1Duration = 0f;
            this.buff1Interval = 0f;
            this.buff1OverlayType = 0;
            this.buff1OverlayValue = 0;
            // Second buff slot, a field-for-field copy of the buff1 layout that holds its own
            // values.
            this.buff2Type = string.Empty;
            this.buff2Target = string.Empty;
            this.buff2HitRange = string.Empty;
            this.buff2HitRangeValue = new List<float>();
            this.buff2HitRangeSide = 0;
            this.buff2Rate = 0f;
            this.buff2Value = new List<float>();
            this.buff2Duration = 0f;
            this.buff2Interval = 0f;
            this.buff2OverlayType = 0;
            this.buff2OverlayValue = 0;
            base.ownerProperty = "pSkillBackUps";
        }

        public string icon { get; set; }

        public string skillEvent { get; set; }

        public string skillCond { get; set; }

        public List<float> skillCondValue { get; set; }

        public int isAttack { get; set; }

        public int skillType { get; set; }

        public string skillTarget { get; set; }

        public int targetChangeTime { get; set; }

        public int skillRangeMin { get; set; }

        public int skillRange { get; set; }

        public int targetType { get; set; }

        public int psyType { get; set; }

        public int canCrit { get; set; }

        public string castSound { get; set; }

        public float castSoundDelay { get; set; }

        public string castEffect { get; set; }

        public int castPoint { get; set; }

        public string castAction { get; set; }

        public int castMoveType { get; set; }

        public float castFadeTime { get; set; }

        public float enterBulletTime { get; set; }

        public int warnType { get; set; }

        public string warnEffect { get; set; }

        public int warnPoint { get; set; }

        public int warnOverType { get; set; }

        public float enterShootTime { get; set; }

        public int shootTrailType { get; set; }

        public List<float> shootLogicValue { get; set; }

        public float shootDelay { get; set; }

        public string bulletPrefab { get; set; }

        public int bulletPoint { get; set; }

        public int bulletTarget { get; set; }

        public int targetPoint { get; set; }

        public string bulletSound { get; set; }

        public float bulletSoundDelay { get; set; }

        public float bulletSpeed { get; set; }

        public string hitRange { get; set; }

        public List<float> hitRangeValue { get; set; }

        public int hitRangeSide { get; set; }

        public int hitTimes { get; set; }

        public float hitInterval { get; set; }

        public List<float> hitKeyFrame { get; set; }

        public string hitSound { get; set; }

        public float hitSoundDelay { get; set; }

        public string hitEffect { get; set; }

        public int hitPoint { get; set; }

        public int hitEffectTarget { get; set; }

        public int isHitScale { get; set; }

        public int hitShake { get; set; }

        public int hitFlash { get; set; }

        public int targetMoveType { get; set; }

        public int damageFormula { get; set; }

        public List<float> damageFP { get; set; }

        public int skillEffectType { get; set; }

        public int damageAddType { get; set; }

        public float damageAddValue { get; set; }

        public string buff1Type { get; set; }

        public string buff1Target { get; set; }

        public string buff1HitRange { get; set; }

        public List<float> buff1HitRangeValue { get; set; }

        public int buff1HitRangeSide { get; set; }

        public float buff1Rate { get; set; }

        public List<float> buff1Value { get; set; }

        public float buff1Duration { get; set; }

        public float buff1Interval { get; set; }

        public int buff1OverlayType { get; set; }

        public int buff1OverlayValue { get; set; }

        public string buff2Type { get; set; }

        public string buff2Target { get; set; }

        public string buff2HitRange { get; set; }

        public List<float> buff2HitRangeValue { get; set; }

        public int buff2HitRangeSide { get; set; }

        public float buff2Rate { get; set; }

        public List<float> buff2Value { get; set; }

        public float buff2Duration { get; set; }

        public float buff2Interval { get; set; }

        public int buff2OverlayType { get; set; }

        public int buff2OverlayValue { get; set; }
    }
}
