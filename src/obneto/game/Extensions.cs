/*
 * String extensions: a null-safe empty check that works on null references, and a lookup into
 * LanguageUtil's text tables.
 */
using obneto.game.tcp.pro;

namespace obneto.game
{
	// 字符串的扩展写法
	public static class Extensions
	{
		public static bool IsNullOrEmpty(this string s)
		{
			return string.IsNullOrEmpty(s);
		}

		// 当前语言的文本
		public static string GetText(this string id)
		{
			return LanguageUtil.GetText(id);
		}
	}
}
