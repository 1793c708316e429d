/*
 * These values are stored as the int BoxOpen.boxState, so they need explicit casts.
 */
namespace obneto.game
{
    /// <summary>
    /// 战利品宝箱位的状态(BoxOpen.boxState)：空、锁着(待解锁)、解锁中(openTime 到了即可打开)
    /// </summary>
    public enum BoxState
    {
        idle = 0,
        locked = 1,
        opening = 2,
    }
}
