using System.Collections.Generic;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace obneto.game.ls {

    /// <summary>
    /// 战斗用的表数据
    /// </summary>
    public static class LSData {

        const string TipPrefix = "加载提示";

        /// <summary>
        /// 加载界面的随机提示 (ITexts 中 id 以 "加载提示" 开头的行); 表未加载时为空
        /// </summary>
        public static string GetTip() {
            List<IText> texts = ProtoItemManager.getGroup<List<IText>>("ITexts");
            if (texts == null) {
                return string.Empty;
            }
            List<IText> tips = texts.FindAll(t => t.id.StartsWith(TipPrefix));
            if (tips.Count == 0) {
                return string.Empty;
            }
            int size;
            return LanguageUtil.GetText(tips[UnityEngine.Random.Range(0, tips.Count)], out size);
        }

        /// <summary>
        /// 本地化文本: IText 中没有的原样返回; 有参数时按 {0}, {1}... 格式化
        /// </summary>
        public static string Local(string text, params object[] args) {
            string local = LanguageUtil.GetText(text);
            if (local == null) {
                local = text;
            }
            return args.Length == 0 ? local : string.Format(local, args);
        }
    }
}
