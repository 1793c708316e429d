namespace obneto.game
{
    /// <summary>小队全灭后积分的处理 (IScene.deathAddScoreType)</summary>
    public enum DeadAddScoreType
    {
        /// <summary>清零</summary>
        ToZero = 0,
        /// <summary>减半</summary>
        ToHalf = 1,
        /// <summary>不变</summary>
        NoChange = 2,
    }
}
