namespace obneto.game.model
{
    /// <summary>ai 使用技能的场合 (ISkill.aiType); 0 为 ai 不用</summary>
    public enum AiSkillType
    {
        /// <summary>辅助</summary>
        Assist = 1,
        /// <summary>进攻</summary>
        Attack = 2,
        /// <summary>保命</summary>
        SaveLife = 3,
    }
}
