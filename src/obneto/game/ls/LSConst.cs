/*
 * Shared lockstep constants: the frame rate that turns seconds into frame counts, and the
 * fixed-point one under several names.
 */
namespace obneto.game.ls
{
    /// <summary>帧同步常量</summary>
    public static class LSConst
    {
        /// <summary>一秒的帧数</summary>
        public const int _1S_DeltaFrame = 15;
    }

    /// <summary>定点数常量</summary>
    public static class LSConstValue
    {
        /// <summary>定点数的 1</summary>
        public const long UNIT_VALUE = Lockstep.FixedMath.One;
    }

    /// <summary>定点数常量 (编辑器属性里用)</summary>
    public static class FPUtils
    {
        /// <summary>定点数的 1</summary>
        public const long RawMultipler = Lockstep.FixedMath.One;
    }

    /// <summary>
    /// -1 marks an id that refers to nothing.
    /// </summary>
    public static class ConstValue
    {
        /// <summary>无效 id</summary>
        public const int INT_VALUE_INVAILD = -1;
    }
}
