/*
 * Kill announcement kinds: normal, being killed, multi-kills of two to five, plus two special
 * titles.
 */
namespace obneto.game.ls
{
    /// <summary>击杀播报类型</summary>
    public enum KillType
    {
        Normal = 0,
        BeKill = 1,
        Kill2 = 2,
        Kill3 = 3,
        Kill4 = 4,
        Kill5 = 5,
        /// <summary>超神</summary>
        Chaoshen = 6,
        /// <summary>全场第一</summary>
        Guowang = 7,
    }
}
