namespace obneto.game
{
    /// <summary>品质 (表的 color 字段: 0 白, 1 蓝, 2 紫, 3 橙)</summary>
    public enum EnumColor
    {
        /// <summary>
        /// Values match the table's color numbers 0 to 3 and must not be renumbered.
        /// </summary>
        White = 0,
        Bule = 1,
        Purple = 2,
        Orange = 3,
    }
}
