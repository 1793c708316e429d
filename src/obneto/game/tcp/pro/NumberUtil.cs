/*
 * Static formatting helpers that turn numbers into display text, plus one shared random source for
 * integer ranges.
 */
using System;

namespace obneto.game.tcp.pro
{
	// 数字的显示格式
	public static class NumberUtil
	{
		private static readonly Random _random = new Random();
		private static readonly string[] _rome = { "", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X" };

		// 两位数显示：5 -> "05"
		public static string GetDoubleIntNumS(this int num)
		{
			return num.ToString("00");
		}

		// 大数缩写：12345 -> "12K"
		public static string GetNumSWithK(this int num)
		{
			if (num >= 10000)
			{
				// Integer division truncates: 12345 / 1000 = 12, giving "12K". 9999 stays "9999".
				return num / 1000 + "K";
			}
			return num.ToString();
		}

		public static string GetSpeedS(double speed)
		{
			return speed.ToString("0.###");
		}

		// 计时(秒) -> "分:秒"
		public static string GetTimerS(float seconds)
		{
			int s = (int)seconds;
			// Fractions are dropped first: 125.7 becomes 125, which gives "02:05". Minutes are not
			// wrapped into hours.
			return string.Format("{0:00}:{1:00}", s / 60, s % 60);
		}

		// 罗马数字(段位的小级别)
		public static string GetRomeNum(int num)
		{
			// Index 0 returns an empty string. Values outside 0–10 fall back to plain decimal.
			if (num >= 0 && num < _rome.Length)
			{
				return _rome[num];
			}
			return num.ToString();
		}

		// [min, max) 的随机整数
		public static int Random(int min, int max)
		{
			return _random.Next(min, max);
		}
	}
}
