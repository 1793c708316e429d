namespace obneto.game
{
    /// <summary>子弹连接方式 (ISkill.bulletLinkType)</summary>
    public enum BulletLinkType
    {
        /// <summary>直接</summary>
        Direct = 0,
        /// <summary>连线</summary>
        Link = 1,
    }
}
