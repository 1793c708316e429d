/*
 * Identifies four object pools by explicit integer values zero through three.
 */
namespace obneto.game.ls
{
    /// <summary>Agent 的对象池</summary>
    public enum SpawnType
    {
        Agent = 0,
        /// <summary>飞行单位</summary>
        AgentAir = 1,
        Hun = 2,
        Bullet = 3,
    }
}
