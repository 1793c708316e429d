namespace obneto.game
{
    /// <summary>道具类型 (IItem.type): 0 界王碎片, 1 兵种碎片 (TopResoures 按此选图集)</summary>
    public enum ItemType
    {
        /// <summary>皮肤碎片</summary>
        UNITSKIN = 2,
    }
}
