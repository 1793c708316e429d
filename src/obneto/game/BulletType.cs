namespace obneto.game
{
    /// <summary>子弹类型 (ISkill.bulletType); 0 为追踪目标</summary>
    public enum BulletType
    {
        /// <summary>方向</summary>
        Direction = 1,
        /// <summary>区域</summary>
        Region = 2,
    }
}
