/*
 * Keeps one static flag, enabled, which Init clears and the callback added by Reg sets from the
 * SDK's reply. Reg must therefore be registered before that reply arrives, or the flag stays
 * false. isOpen and Show both read the flag, and Show reaches the Java side only while it is true.
 */
using UnityEngine;
using obneto.game;

namespace msgmodel
{
    /// <summary>
    /// 联运 SDK 的"更多游戏"：登录后问 SDK 有没有这个功能(Init)，SDK 的回答由 Reg 登记的回调收到，有才在设置界面显示入口；
    /// 入口打开 SDK 的更多游戏页(Show)。奖励与冷却(ljOpenTime/ljOpenMoney)由服务器记在玩家身上。
    /// </summary>
    public static class MoreGame
    {
        public const string CallbackKey = "LJMoreGame";
        private const string JavaClass = "com.cymevel.application.LJApplication";

        public static bool enabled { get; private set; }

        /// <summary>
        /// 可领奖(设置按钮的红点)
        /// </summary>
        public static bool isOpen
        {
            get
            {
                UserProfile user = UserManager.GetUserProfile();
                // An ljOpenTime of 0 counts as open. Otherwise the server time must be strictly
                // later: with ljOpenTime 1000 the entry is open at 1001 but not at 1000.
                return enabled && user != null && (user.ljOpenTime == 0 || TimeUtil.GetCurrentServerTimeSecond() > user.ljOpenTime);
            }
        }

        public static void Init()
        {
            enabled = false;
            if (SDKDefine.SDK_Type == VerfiyType.NOSDK)
            {
                return;
            }
            using (AndroidJavaClass cls = new AndroidJavaClass(JavaClass))
            {
                cls.CallStatic("initMoreGame");
            }
        }

        public static void Reg()
        {
            NativeObject.RegisterCallback(CallbackKey, json =>
            {
                // An absent or null code value compares false, so anything but the string 1 turns
                // the feature off.
                enabled = "1".Equals(json.GetString("code"));
            });
        }

        public static void Show()
        {
            if (!enabled)
            {
                return;
            }
            using (AndroidJavaClass cls = new AndroidJavaClass(JavaClass))
            {
                cls.CallStatic("showMoreGame");
            }
        }
    }
}
