/*
 * Thin wrapper over PlayerPrefs that stores bools as ints, 1 for true and 0 for false.
 */
using UnityEngine;

namespace obneto.game
{
	// 本地设置的存取(PlayerPrefs)；改动在 SaveNow 时写盘
	public static class Save
	{
		public static bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(key);
		}

		public static string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public static bool GetBool(string key, bool defaultValue)
		{
			// Any nonzero stored int reads as true, e.g. 2 gives true.
			return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
		}

		public static void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}

		public static void SaveNow()
		{
			// Writes pending PlayerPrefs changes to disk now.
			PlayerPrefs.Save();
		}
	}
}
