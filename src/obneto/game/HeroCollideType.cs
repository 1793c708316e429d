/*
 * Selects how heroes collide with one another; only pushing without standing is defined.
 */
namespace obneto.game
{
    /// <summary>英雄间碰撞方式 (GClientParameter.heroCollideType)</summary>
    public enum HeroCollideType
    {
        PushWithoutStand = 0,
    }
}
