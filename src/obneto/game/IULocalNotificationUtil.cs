/*
 * Schedules a system notification for a server time by passing the remaining delay in seconds,
 * with title and text, to a static method on the Android activity.
 */
using UnityEngine;

namespace obneto.game
{
    /// <summary>
    /// 本地通知：到了服务器时间 serverTime(秒)时由系统提醒(宝箱可开、免费宝箱)
    /// </summary>
    public static class IULocalNotificationUtil
    {
        public static void Setlocalnotifi(int serverTime, string title, string text)
        {
            int delay = serverTime - TimeUtil.GetCurrentServerTimeSecond();
            // Delay is measured against the synced server clock, e.g. serverTime 1000 with server
            // now 940 gives 60; a time already reached schedules nothing.
            if (delay <= 0)
            {
                return;
            }
            using (AndroidJavaClass jc = new AndroidJavaClass("com.ralratec.MainActivity"))
            {
                jc.CallStatic("setLocalNotification", delay, title, text);
            }
        }
    }
}
