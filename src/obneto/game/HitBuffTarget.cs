namespace obneto.game
{
    /// <summary>命中 buff 的对象 (ISkill.hitBuffTarget/hitBuff2Target); 0 为被命中者</summary>
    public enum HitBuffTarget
    {
        /// <summary>自己</summary>
        Self = 1,
    }
}
