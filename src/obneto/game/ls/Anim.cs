/*
 * Animation states a hero can play, numbered 0 to 9, including three extra skill animations.
 */
namespace obneto.game.ls
{
    /// <summary>英雄动作</summary>
    public enum Anim
    {
        Stand = 0,
        Run = 1,
        Attack = 2,
        Attack1 = 3,
        Born = 4,
        Dead = 5,
        /// <summary>钻地</summary>
        Zuandi = 6,
        OtherSkill0 = 7,
        OtherSkill1 = 8,
        OtherSkill2 = 9,
    }
}
