namespace obneto.game
{
    /// <summary>技能类型 (ISkill.skillType)</summary>
    public enum SkillType
    {
        /// <summary>物理攻击</summary>
        Physics = 0,
        /// <summary>治疗</summary>
        Cure = 1,
        /// <summary>攻击技能</summary>
        Attack = 2,
        /// <summary>buff 技能</summary>
        Buff = 3,
    }
}
