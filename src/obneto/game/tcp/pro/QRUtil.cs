/*
 * Keeps one Texture2D per size and content string, created on the first request and returned
 * afterwards; the GameObject overload shows a 256x256 one on a UITexture, and Destroy frees them
 * all.
 */
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 二维码图：按内容生成贴图(同一内容、同一尺寸只生成一次)；退出时 Destroy 全部释放
    /// </summary>
    public static class QRUtil
    {
        private const int DefaultSize = 256;
        private static readonly Dictionary<string, Texture2D> _textures = new Dictionary<string, Texture2D>();

        public static Texture2D GenQR(string content, int width, int height)
        {
            // GenQR("abc", 256, 256) uses key "256x256:abc", so the same text at 128x128 gets its
            // own texture.
            string key = width + "x" + height + ":" + content;
            Texture2D tex;
            if (!_textures.TryGetValue(key, out tex))
            {
                tex = new Texture2D(width, height);
                tex.name = content;
                _textures[key] = tex;
            }
            return tex;
        }

        /// <summary>
        /// 显示在 go 的 UITexture 上
        /// </summary>
        public static void GenQR(string content, GameObject go)
        {
            UITexture uiTex = go.GetComponent<UITexture>();
            if (uiTex != null)
            {
                uiTex.mainTexture = GenQR(content, DefaultSize, DefaultSize);
            }
        }

        public static void Destroy()
        {
            foreach (Texture2D tex in _textures.Values)
            {
                Object.Destroy(tex);
            }
            // Cleared after the loop, so a later GenQR builds new textures instead of returning
            // destroyed ones.
            _textures.Clear();
        }
    }
}
