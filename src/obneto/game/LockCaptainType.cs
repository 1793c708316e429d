namespace obneto.game
{
    /// <summary>锁定目标方式</summary>
    public enum LockCaptainType
    {
        /// <summary>点敌人锁定 (默认)</summary>
        LockCaptain = 0,
        /// <summary>优先攻击队长</summary>
        AttackCaptainFirst = 1,
    }
}
