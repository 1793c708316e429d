namespace obneto.game
{
    /// <summary>JudgeAttr 的比较符</summary>
    public enum JudgeSymbol
    {
    }
}
