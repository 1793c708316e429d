/*
 * Turns a hero's facing by a fixed angle on each call, using cos and sin computed once.
 */
using Lockstep;

namespace obneto.game.ls.bt
{
    /// <summary>
    /// 原地打转 (buff yuandidazhuan): 中了的英雄不能走, 每帧在原地转一点, 一秒转一圈
    /// </summary>
    public static class PlayYuandidazhuan
    {
        /// <summary>每帧转的角度: 2π / 15</summary>
        private const long FrameAngle = 411774L / LSConst._1S_DeltaFrame;

        private static readonly long _cos = FixedMath.Trig.Cos(FrameAngle);
        private static readonly long _sin = FixedMath.Trig.Sin(FrameAngle);

        public static void PlayYuandidazhan(HeroAgent hero)
        {
            Vector2d rotation = hero.Body.Rotation.Rotated(_cos, _sin);
            // Renormalising keeps fixed-point rounding from making the facing vector's length
            // drift over many turns.
            rotation.Normalize();
            hero.Body.Rotation = rotation;
        }
    }
}
