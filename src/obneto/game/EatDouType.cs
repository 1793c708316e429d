namespace obneto.game
{
    /// <summary>吃豆(魂)方式 (GClientParameter.selectTroopType)</summary>
    public enum EatDouType
    {
        /// <summary>直接获得</summary>
        Direct = 0,
        /// <summary>掉落</summary>
        Fall = 1,
        /// <summary>飞向队长</summary>
        Fly = 2,
    }
}
