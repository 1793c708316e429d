/*
 * Estimates server time by adding a stored offset to the local UTC clock, and formats timestamps
 * and durations for display.
 */
using System;

namespace obneto.game
{
	// 服务器时间：本机时间加上与服务器的差(DSCPushServerTime / SyncTimeAction 校准)
	public static class TimeUtil
	{
		private static readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		// 服务器时间 - 本机时间(毫秒)
		public static long serverTimeDiff { get; set; }
		// 服务器时区
		public static int serverOffset { get; set; }

		private static long GetLocalTimeMillis()
		{
			return (long)(DateTime.UtcNow - _epoch).TotalMilliseconds;
		}

		public static void UpdateServertimeOffset(long serverTimeMillis)
		{
			// A server time of 1,000,500 ms against a local 1,000,000 ms gives a diff of 500,
			// which GetCurrentServerTimeMillis adds back on every read.
			serverTimeDiff = serverTimeMillis - GetLocalTimeMillis();
		}

		public static long GetCurrentServerTimeMillis()
		{
			return GetLocalTimeMillis() + serverTimeDiff;
		}

		public static int GetCurrentServerTimeSecond()
		{
			return (int)(GetCurrentServerTimeMillis() / 1000);
		}

		// 毫秒时间戳 -> 本地时间
		public static DateTime GetDataTime(long millis)
		{
			return _epoch.AddMilliseconds(millis).ToLocalTime();
		}

		// 时长(秒) -> "时:分:秒"
		public static string GetHMSTimeStr(int seconds)
		{
			if (seconds < 0)
			{
				seconds = 0;
			}
			// 3725 seconds gives "01:02:05"; hours are not wrapped, so 90000 gives "25:00:00".
			return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds / 60 % 60, seconds % 60);
		}

		// 倒计时(秒)的简短显示：超过一小时显示"时h分m"，否则"分m秒s"
		public static string GetCDTimeS(int seconds)
		{
			if (seconds < 0)
			{
				seconds = 0;
			}
			if (seconds >= 3600)
			{
				// 3725 gives "1h2m" and 125 gives "2m5s"; negative input shows "0m0s".
				return string.Format("{0}h{1}m", seconds / 3600, seconds / 60 % 60);
			}
			return string.Format("{0}m{1}s", seconds / 60, seconds % 60);
		}
	}
}
