/*
 * Resolves localized text from IText rows according to Const.Language, and returns it together
 * with a size value taken from the Chinese or English size column. A lookup by string id returns
 * null and size 0 for a missing row, while a lookup by int id throws PlayerPrefsException. The
 * language comes from a saved preference or from the system language at startup. After login it is
 * replaced by the profile's language and saved again.
 */
using System;
using ProtoBuf;
using UnityEngine;
using obneto.game.model;
using obneto.game.tcp;
using obneto.game.tcp.pro;
using msgmodel;
using obneto.game;


namespace obneto.game.tcp.pro
{
    /// <summary>
    /// 语言配置转换工具
    /// </summary>
    public class LanguageUtil
    {
        /// <summary>
        /// Save key shared by UpdateLocallangdata and LoadLocallangdata.
        /// </summary>
        const string LangKey = "g6-lang";

        public LanguageUtil()
        {

        }

        /// <summary>
        /// 获取系统输入法语言类型
        /// </summary>
        /// <returns>The langtype.</returns>
        public static GMLanguageType GetLocalsysLangType()
        {
            // Only English, the Chinese variants and Russian have their own types. Korean and
            // every other system language map to English.
            switch (Application.systemLanguage)
            {
                case SystemLanguage.English:
                    return GMLanguageType.English;
                case SystemLanguage.Chinese:
                case SystemLanguage.ChineseSimplified:
                    return GMLanguageType.Chinese;
                case SystemLanguage.ChineseTraditional:
                    return GMLanguageType.Chinese_zh_tw;
                case SystemLanguage.Russian:
                    return GMLanguageType.Russian;
                case SystemLanguage.Korean:
                    return GMLanguageType.English;
                default:
                    return GMLanguageType.English;
            }
        }

        /// <summary>
        /// 按语言版本配置文本转换字数
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="id">Identifier.</param>
        public static string GetText(string id)
        {
            int size = 0;
            return GetText(id, out size);
        }

        public static string GetText(string id, out int size)
        {
            IText text = ProtoItemManager.getIItem<IText>(id);
            if (text == null)
            {
                size = 0;
                return null;
            }
            return GetText(text, out size);
        }

        public static string GetText(IText text, out int size)
        {
            // Traditional Chinese reads size_cn and Russian reads size_en. Any unlisted language
            // falls back to the simplified Chinese text and size.
            switch (Const.Language)
            {
                case GMLanguageType.Chinese:
                    size = text.size_cn;
                    return text.text_cn;
                case GMLanguageType.English:
                    size = text.size_en;
                    return text.text_en;
                case GMLanguageType.Chinese_zh_tw:
                    size = text.size_cn;
                    return text.text_tw;
                case GMLanguageType.Russian:
                    size = text.size_en;
                    return text.text_ru;
                default:
                    size = text.size_cn;
                    return text.text_cn;
            }
        }

        /// <summary>
        /// 格式化文本
        /// </summary>
        /// <returns>The format text.</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="formats">Formats.</param>
        public static string GetFormatText(int id, params string[] formats)
        {
            string text = GetText(id);
            string modifiedText = string.Format(text, formats);
            return modifiedText;
        }

        /// <summary>
        /// 格式化文本
        /// </summary>
        /// <returns>The format text.</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="formats">Formats.</param>
        public static string GetFormatText(string id, params string[] formats)
        {
            // A missing string id gives null text, and string.Format rejects a null format with
            // ArgumentNullException.
            string text = GetText(id);
            string modifiedText = string.Format(text, formats);
            return modifiedText;
        }


        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <returns>The text.</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="replace">替换字符串列表 str1,str2,str3... 对应字段格式为 {0}, {1}...</param>
        public static string GetText(int id, params string[] replace)
        {
            int size = 0;
            string text = GetText(id, out size);
            // The placeholders {0}, {1} and so on in the row are filled from replace in order.
            // Passing fewer arguments than there are placeholders makes string.Format throw
            // FormatException.
            return String.Format(text, replace);
        }

        public static string GetText(string id, params string[] replace)
        {
            int size = 0;
            string text = GetText(id, out size);
            return String.Format(text, replace);
        }

        public static string GetText(int id)
        {
            int size = 0;
            return GetText(id, out size);
        }

        public static string GetText(int id, out int size)
        {
            IText textRow = ProtoItemManager.getIItem<IText>(id);

            if (textRow == null)
            {
                // Unlike the string-id overload, a missing int id is treated as an error instead
                // of returning null.
                throw new PlayerPrefsException("text not exist! id =" + id);
            }
            return GetText(textRow, out size);
        }

        /// <summary>
        /// 天梯等级根据服务器返回的标示显示
        /// </summary>
        /// <param name="labble"></param>
        /// <param name="id"></param>
        internal static void UpdateLadderText(UILabel labble, string id)
        {
            //文字暂时没有用到.放在这里只是让逻辑统一
            int size = 10;
            // The starting size of 10 is overwritten by the out argument and is never read.
            labble.text = GetText(id, out size);
        }

        internal static void UpdateLadderText(UILabel labble, int id)
        {
            //文字暂时没有用到.放在这里只是让逻辑统一
            int size = 10;
            labble.text = GetText(id, out size);
        }

        /// <summary>
        /// 登录成功后,更新本地语言数据
        /// </summary>
        public static void UpdateLocallangdata()
        {
            // A profile must be set before this runs; the login flow calls it right after SetUser.
            // The profile's language overrides whatever was loaded at startup.
            Const.Language = UserManager.GetUserProfile().lang;

            Save.SetInt(LangKey, (int)Const.Language);
            // Saving at once means the next LoadLocallangdata starts in this language.
            Save.SaveNow();
        }

        public static void LoadLocallangdata()
        {
            // A saved language wins over the system language, so the system setting is used only
            // before any value has been saved.
            if (Save.HasKey(LangKey))
            {
                int langType = Save.GetInt(LangKey, 0);
                Const.Language = (GMLanguageType)langType;
            }
            else
            {
                Const.Language = GetLocalsysLangType();
                Debug.Log("系统语言: " + Const.Language);
            }
        }
    }
}
