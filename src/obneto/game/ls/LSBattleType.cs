namespace obneto.game.ls
{
    /// <summary>战斗类型 (LSBattleParam.type)</summary>
    public enum LSBattleType
    {
        /// <summary>本地单机 (服务器回 networkType Local, 与机器人打)</summary>
        Local = 0,
        /// <summary>联网, 帧由服务器下发</summary>
        Network = 1,
        /// <summary>回放</summary>
        Replay = 2,
        /// <summary>新手引导战斗</summary>
        Guide = 3,
        /// <summary>本地的新手局</summary>
        LocalGuide = 4,
        /// <summary>训练</summary>
        Train = 5,
    }
}
