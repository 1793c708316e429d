/*
 * Holds game-wide settings as static fields that any code can read and overwrite at run time. They
 * cover language, reconnect cookie and server id, season-end text, review and sound switches,
 * name-to-bundle tables and the battle sound asset. The dictionaries are readonly references whose
 * contents can still be edited. IsXSH_Dataosha, being const, is compiled into every place that
 * uses it.
 */
using System.Collections.Generic;
using msgmodel;

namespace obneto.game
{
	// 全局常量与运行时的全局状态
	public static class Const
	{
		// 当前语言(LanguageUtil 读写，登录后以 user.lang 为准)
		public static GMLanguageType Language = GMLanguageType.Chinese;
		// 服务器下发(DSCClientCookie)：重连时带上的 cookie 与所在服务器
		public static ulong Cookie;
		/// <summary>
		/// Cookie and ServerId start at 0 until a DSCClientCookie sets them.
		/// </summary>
		public static int ServerId;
		// 赛季结束剩余时间的显示文本(DSCSeasonData)
		public static string SesstionEnd = string.Empty;

		// 提审版本：屏蔽未开放的功能，用提审服
		public static bool IsReview = false;
		// 新手大逃杀版本
		public const bool IsXSH_Dataosha = false;

		// 音乐、音效开关
		public static bool IsYinyueOn = true;
		public static bool IsYinxiaoOn = true;

		// 启动时(Bundle.InitializeCo)就加载且不清理的资源：名字 -> 包名
		public static readonly Dictionary<string, string> initRes = new Dictionary<string, string>
		{
			{ "uiroot_loading", "ui/loading/uiroot_loading" },
			{ "uiroot_loading_fengmian", "ui/loading/uiroot_loading_fengmian" },
		};

		// 各场景通用的界面：名字 -> 包名
		public static readonly Dictionary<string, string> commonRes = new Dictionary<string, string>
		{
			{ "ui_lock", "ui/common/ui_lock" },
			{ "ui_waiting", "ui/common/ui_waiting" },
			{ "ui_message", "ui/common/ui_message" },
			{ "ui_confirm", "ui/common/ui_confirm" },
			{ "ui_tanchuang", "ui/common/ui_tanchuang" },
		};

		// 战斗里播放音效用的 AudioSource 预设
		public static readonly AssetName asset_sound = new AssetName("battle/sound", "audiosource");
	}
}
