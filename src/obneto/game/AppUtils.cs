/*
 * Maps the running platform to a name, returning Android and iOS for those two and the enum name
 * for any other.
 */
using UnityEngine;

namespace obneto.game
{
	public static class AppUtils
	{
		// 平台名称(App.platformName)
		public static string GetPlatformName()
		{
			switch (Application.platform)
			{
				case RuntimePlatform.Android:
					return "Android";
				case RuntimePlatform.IPhonePlayer:
					return "iOS";
				default:
					return Application.platform.ToString();
			}
		}
	}
}
