namespace obneto.game
{
    /// <summary>机关触发者 (IBlock.triggerType)</summary>
    public enum TriggerType
    {
        /// <summary>任意英雄</summary>
        Hero = 0,
        /// <summary>队长</summary>
        Captain = 1,
    }
}
