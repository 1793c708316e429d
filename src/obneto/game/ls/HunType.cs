namespace obneto.game.ls
{
    /// <summary>魂的来源</summary>
    public enum HunType
    {
        /// <summary>地图刷出</summary>
        World = 0,
        /// <summary>英雄死后掉落</summary>
        Hero = 1,
    }
}
