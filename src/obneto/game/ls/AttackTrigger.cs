namespace obneto.game.ls
{
    /// <summary>攻击触发方式 (位标志): IUnit.attackTrigger 为 1 左移 attackType 位</summary>
    [System.Flags]
    public enum AttackTrigger
    {
        /// <summary>
        /// One bit per member, so 1 &lt;&lt; attackType maps attackType 0..3 to one member; for
        /// example, 2 gives 4, AfterStand.
        /// </summary>
        Async = 1 << 0,
        AsyncStopMove = 1 << 1,
        AfterStand = 1 << 2,
        PrecedeMove = 1 << 3,
    }
}
