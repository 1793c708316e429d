namespace obneto.game.ls
{
    /// <summary>机关状态: 冷却 → 冷却完 → 开启中 → 关闭中 → 冷却</summary>
    public enum BlockState
    {
        /// <summary>
        /// Values follow the cycle in the summary above; the default zero is Cding.
        /// </summary>
        Cding = 0,
        CdFinish = 1,
        Starting = 2,
        Ending = 3,
    }
}
