/*
 * Two movement states for a hero: standing still or moving.
 */
namespace obneto.game.ls
{
    /// <summary>英雄移动状态</summary>
    public enum MoveState
    {
        Stay = 0,
        Move = 1,
    }
}
