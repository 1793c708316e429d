namespace obneto.game.ls
{
    /// <summary>技能目标类型 (ISkill.targetType)</summary>
    public enum TargetType
    {
    }
}
