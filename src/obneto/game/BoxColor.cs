namespace obneto.game
{
    /// <summary>宝箱颜色 (IBoxList/IBox 的 color 字段)</summary>
    public enum BoxColor
    {
        /// <summary>银</summary>
        Silver = 0,
        /// <summary>金</summary>
        Gold = 1,
        /// <summary>紫</summary>
        Purple = 2,
        /// <summary>红</summary>
        Red = 3,
    }
}
