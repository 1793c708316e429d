/*
 * Checks text against a banned-word list read from the current language's text table, and
 * re-splits that list only when its text changes.
 */
using System;
using obneto.game.tcp.pro;

namespace obneto.game
{
    /// <summary>
    /// 屏蔽字：字库是文本表的一行 "屏蔽字库"(当前语言的文字，词之间用 | 隔开)；
    /// 聊天、昵称、简介、军团名里含任一个词(不分大小写)就不能用
    /// </summary>
    public static class TextFiltra
    {
        public const string WordsTextId = "屏蔽字库";

        private static string _wordsText;
        private static string[] _words = new string[0];

        public static bool IsIillegalS(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            string wordsText = LanguageUtil.GetText(WordsTextId);
            if (wordsText != _wordsText)
            {
                _wordsText = wordsText;
                // "a| b ||c" becomes a, b and c: entries are trimmed and empty ones dropped, since
                // an empty word would match any text.
                _words = string.IsNullOrEmpty(wordsText) ? new string[0] : Array.FindAll(Array.ConvertAll(wordsText.Split('|'), w => w.Trim()), w => w.Length > 0);
            }
            for (int i = 0; i < _words.Length; i++)
            {
                // Case-insensitive substring match, so a banned word inside a longer word also
                // rejects the text.
                if (text.IndexOf(_words[i], StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
