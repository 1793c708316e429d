namespace obneto.game.ls
{
    /// <summary>同类 buff 的叠加方式 (IBuff.buffOverlay)</summary>
    public enum OverlayType
    {
        /// <summary>取最大</summary>
        Max = 0,
        /// <summary>各自独立</summary>
        Independent = 1,
        /// <summary>叠加</summary>
        Overlying = 2,
    }
}
