/*
 * Hero attack cycle: idle, waiting out the attack interval, or attacking.
 */
namespace obneto.game.ls
{
    /// <summary>英雄攻击状态</summary>
    public enum AttackState
    {
        Stay = 0,
        /// <summary>攻击间隔中</summary>
        Wait = 1,
        Attack = 2,
    }
}
