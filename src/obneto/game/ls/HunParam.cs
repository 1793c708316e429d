namespace obneto.game.ls
{
    /// <summary>
    /// 创建魂的参数
    /// </summary>
    public class HunParam
    {
        /// <summary>
        /// Create sets this to World for spawned huns and to Hero for drops.
        /// </summary>
        public HunType type;
        /// <summary>吃掉后英雄变大的次数</summary>
        public int biggerCount;
    }
}
