namespace obneto.game.ls
{
    /// <summary>组队开战时的身份</summary>
    public enum TeamMember
    {
        /// <summary>队长: 发 CSReqFight</summary>
        Leader = 0,
        /// <summary>队员: 等 DSCReqFight</summary>
        Member = 1,
    }
}
