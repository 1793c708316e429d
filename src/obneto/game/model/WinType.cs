namespace obneto.game.model
{
    /// <summary>胜利方式 (IScene.winType); 0 为时间到按积分</summary>
    public enum WinType
    {
        /// <summary>击杀 boss (IScene.winParam 为 boss 等级)</summary>
        Boss = 1,
    }
}
