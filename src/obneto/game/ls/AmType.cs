namespace obneto.game.ls
{
    /// <summary>单位的地面/空中类型 (IUnit.amType), 按位与 ValidTarget 比较: 1 地面</summary>
    public enum AmType
    {
        /// <summary>空中</summary>
        Air = 2,
    }
}
