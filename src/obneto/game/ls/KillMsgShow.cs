using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 击杀播报: 左边的人 (颜色) 对右边的人做了什么 (值类型: 界面按 ref 接, 没播过时是默认值)
    /// </summary>
    public struct KillMsgShow
    {
        /// <summary>
        /// As a struct, an unset value has null strings and colors of all zero, including alpha.
        /// </summary>
        public string left;
        public Color leftColor;
        public string right;
        public Color rightColor;
        public KillType type;
        public string text;
    }
}
