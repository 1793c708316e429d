namespace obneto.game.ls
{
    /// <summary>英雄的来历</summary>
    public enum HeroBornType
    {
        /// <summary>开局出生 / 复活</summary>
        Born = 0,
        /// <summary>吃魂长出</summary>
        Eat = 1,
        /// <summary>技能召唤</summary>
        Summon = 2,
    }
}
