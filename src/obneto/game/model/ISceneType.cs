namespace obneto.game.model
{
    /// <summary>场景类型 (IScene.type); 其它值 (如 1) 为普通对战: 计时, 刷魂, 可复活</summary>
    public enum ISceneType
    {
        /// <summary>默认: 不计时, 开局不刷魂</summary>
        Def = 0,
        /// <summary>大逃杀 (不能复活)</summary>
        Survival = 2,
    }
}
