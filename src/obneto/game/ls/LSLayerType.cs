namespace obneto.game.ls
{
    /// <summary>点击地面时可以命中的东西 (位标志)</summary>
    [System.Flags]
    public enum LSLayerType
    {
        /// <summary>地面: 点一下就走过去</summary>
        静态阻挡 = 1 << 0,
        /// <summary>空中: 点到敌人就锁定</summary>
        空气墙 = 1 << 1,
    }
}
