namespace obneto.game
{
    /// <summary>可攻击目标 (ISkill/IBlock.validTarget), 位与单位的 IUnit.amType 比较: 1 地面, 2 空中</summary>
    [System.Flags]
    public enum ValidTarget
    {
        /// <summary>
        /// 3 sets both flag bits, 1 ground | 2 air.
        /// </summary>
        ToGroudAndAir = 3,
    }
}
