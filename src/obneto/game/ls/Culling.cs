/*
 * Computes the ground rectangle that the main camera sees, optionally scaled about its center. The
 * rectangle is recomputed on every property read.
 */
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 主摄像机在地面 (x, z) 上看到的范围, 及放大 1.5 倍, 3 倍的范围: 范围外的表现 (特效, 受击闪烁, 分数) 不做
    /// </summary>
    public static class Culling
    {
        /// <summary>没有主摄像机时: 什么都算看得见</summary>
        private static readonly Rect _all = new Rect(-1e9f, -1e9f, 2e9f, 2e9f);

        public static Rect Camera { get { return GetView(1f); } }

        public static Rect Camera15 { get { return GetView(1.5f); } }

        public static Rect Camera3 { get { return GetView(3f); } }

        private static Rect GetView(float scale)
        {
            UnityEngine.Camera camera = UnityEngine.Camera.main;
            if (camera == null)
            {
                return _all;
            }
            // 视口两角落到地面上的点; 摄像机没俯视时 (z 不变) 用 y
            Vector3 min = camera.ViewportToWorldPoint(Vector3.zero);
            Vector3 max = camera.ViewportToWorldPoint(Vector3.one);
            float minY = min.z, maxY = max.z;
            // Uses whichever of z or y spans more between the two viewport corners. A top-down
            // camera therefore uses z, and an upright camera uses y.
            if (Mathf.Abs(max.z - min.z) < Mathf.Abs(max.y - min.y))
            {
                minY = min.y;
                maxY = max.y;
            }
            float width = Mathf.Abs(max.x - min.x) * scale, height = Mathf.Abs(maxY - minY) * scale;
            // Scaling keeps the center in place. For example, a view from x 0 to 20 scaled by 1.5
            // gives a width of 30 and a left edge of (0 + 20 - 30) / 2 = -5.
            return new Rect((min.x + max.x - width) / 2, (minY + maxY - height) / 2, width, height);
        }
    }
}
