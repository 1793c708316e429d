namespace obneto.game.model
{
    /// <summary>ai 使用技能的策略 (IAi 的 *SkillPolicy)</summary>
    public enum AiSkillPolicy
    {
        /// <summary>冷却好就用</summary>
        Cd = 0,
        /// <summary>范围内有敌人</summary>
        EnemyInRange = 1,
        /// <summary>血少</summary>
        LessHp = 2,
    }
}
