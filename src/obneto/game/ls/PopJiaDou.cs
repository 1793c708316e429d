/*
 * Applies a kill reward at once inside the simulation: either beans added to the killer or a heal
 * for it, with an effect spawned on the killed hero.
 */
using Lockstep;

namespace obneto.game.ls
{
    /// <summary>
    /// 击杀后直接给击杀者的豆子 (加豆: 如吃了一个魂) 和血 (加血: 杀了队长, 击杀者队长回血).
    /// 在模拟里立即生效, 死亡处放特效
    /// </summary>
    public static class PopJiaDou
    {
        public enum Type
        {
            /// <summary>加豆</summary>
            Jiadou,
            /// <summary>加血</summary>
            Jiaxue,
        }

        /// <summary>杀了队长回的血: 最大血量的 20%</summary>
        public const long JiaxuePercent = FixedMath.One / 5;

        public static void Create(Type type, HeroAgent src, HeroAgent dst, int biggerCount)
        {
            // Any value other than Jiadou takes the heal branch.
            if (type == Type.Jiadou)
            {
                dst.AddBing(biggerCount, src.Body.Position, false);
                HeroXffect.SpawnXffect(src, BattleLSScene.xft_dead_jiadou, true);
            }
            else
            {
                // The fraction is of dst's max HP, so 1000 max HP heals 200.
                dst.OnHealPercent(JiaxuePercent);
                HeroXffect.SpawnXffect(src, BattleLSScene.xft_dead_jiaxue, true);
            }
        }
    }
}
