using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 击杀播报: 左边的人 (颜色) 对右边的人做了什么
    /// </summary>
    public class KillMsgShow
    {
        public string left;
        public Color leftColor;
        public string right;
        public Color rightColor;
        public KillType type;
        public string text;
    }
}
