/*
 * Holds process-wide platform flags and storage locations, which the static constructor fills once
 * on first use of any member. The Get*Path helpers join a relative name onto a base folder or file
 * URL with '/'. GetPatchOrStreamingWWWPath resolves an asset to a downloaded patch in persistent
 * storage when one exists, and otherwise to the copy in streaming assets. loadStreamingOnly is not
 * set here; when it is true, lookups skip the patch folder.
 */
using UnityEngine;

namespace obneto.game{
	public static class App{

		/// <summary>
		/// 是否调试模式
		/// </summary>
		public static bool isDebug;

		/// <summary>
		/// 是否Editor
		/// </summary>
		public static bool isEditor;

		/// <summary>
		/// 是否Android
		/// </summary>
		public static bool isAndroid;

		/// <summary>
		/// 是否IOS
		/// </summary>
		public static bool isIOS;

		/// <summary>
		/// 渠道
		/// </summary>
		public static string channelId = string.Empty;

		/// <summary>
		/// 获取StreamingAssets路径
		/// </summary>
		public static string streamingAssetsPath = string.Empty;

		/// <summary>
		/// 获取 StreamingAssets 可用于 WWW 读取的 URL
		/// </summary>
		public static string streamingAssetsWWWPath = string.Empty;

		/// <summary>
		/// 获取读写路径
		/// </summary>
		public static string persistentDataPath = string.Empty;

		/// <summary>
		/// 获取读写URL(带 file://)
		/// </summary>
		public static string persistentDataWWWPath = string.Empty;

		/// <summary>
		/// 平台类型 
		/// </summary>
		public static RuntimePlatform platform;

		/// <summary>
		/// 平台名称 
		/// </summary>
		public static string platformName = string.Empty;

		/// <summary>
		/// 热更补丁的存储目录
		/// </summary>
		public static string patchDir = string.Empty;

		/// <summary>
		/// 是否只读streamingAssets, 方便美术可以直接使用资源，避免强制热更
		/// </summary>
		public static bool loadStreamingOnly;

		static App(){

			platform = Application.platform;
			isEditor = Application.isEditor;

			// isAndroid and isIOS are only set in player builds and never in the editor.
			if (!isEditor) {
				if(platform == RuntimePlatform.Android){
					isAndroid = true;
				}else if(platform == RuntimePlatform.IPhonePlayer){
					isIOS = true;
				}
			}

			// 加载路径初始化
			streamingAssetsPath = UnityEngine.Application.streamingAssetsPath;

			// File URLs get three slashes on Windows, where paths start with a drive letter.
			// Elsewhere they get two, because an absolute path already begins with '/'. On Android
			// the streaming path is used unchanged.
			if(platform == RuntimePlatform.Android){
				streamingAssetsWWWPath = streamingAssetsPath;
			}else if(platform == RuntimePlatform.WindowsPlayer
					 || platform == RuntimePlatform.WindowsEditor){
				streamingAssetsWWWPath = "file:///" + streamingAssetsPath;
			}else{
				streamingAssetsWWWPath = "file://" + streamingAssetsPath;
			}

			persistentDataPath = Application.persistentDataPath;
			if(platform == RuntimePlatform.WindowsPlayer
			   || platform == RuntimePlatform.WindowsEditor){
				persistentDataWWWPath = "file:///" + persistentDataPath;
			}else{
				persistentDataWWWPath = "file://" + persistentDataPath;
			}

			platformName = AppUtils.GetPlatformName ();

			// The platform enum prints by name, so an Android build uses obneto-Android-patch
			// under persistent storage.
			patchDir = "obneto-" + platform + "-patch";

		}

		#region 测试用接口
		internal static object getDevice(){
			return "Device";
		}

		internal static object GetMac(){
			return "mac";
		}

		#endregion

		/// <summary>
		/// 获取相对应StreamingAssets内容URL
		/// </summary>
		public static string GetStreamingAssetsWWWPath(string name)
		{
			// A null or empty name returns the base URL with no trailing slash; the other Get*Path
			// helpers behave the same way.
			if (string.IsNullOrEmpty(name)) {
				return streamingAssetsWWWPath;
			}
			return string.Format("{0}/{1}", streamingAssetsWWWPath, name);
		}

		/// <summary>
		/// 获取相对应StreamingAssets内容
		/// </summary>
		public static string GetStreamingAssetsPath(string name)
		{
			if (string.IsNullOrEmpty(name)) {
				// Reads Unity's streaming path directly rather than the cached field, and returns
				// a plain path, not a URL.
				return UnityEngine.Application.streamingAssetsPath;
			}
			return string.Format("{0}/{1}", UnityEngine.Application.streamingAssetsPath, name);
		}

		/// <summary>
		/// 获取相对应PersistentDataPath内容
		/// </summary>
		public static string GetPersistentDataPath(string name)
		{
			if (string.IsNullOrEmpty(name)) {
				return persistentDataPath;
			}
			return string.Format("{0}/{1}", persistentDataPath, name);
		}

		/// <summary>
		/// 获取相对应PersistentDataWWWPath内容
		/// </summary>
		public static string GetPersistentDataWWWPath(string name)
		{
			if (string.IsNullOrEmpty(name)) {
				return persistentDataWWWPath;
			}
			return string.Format("{0}/{1}", persistentDataWWWPath, name);
		}

		/// <summary>
		/// 获取补丁或从streaming加载的WWW地址
		/// </summary>
		public static string GetPatchOrStreamingWWWPath(string name)
		{
			if (loadStreamingOnly) {
				return GetStreamingAssetsWWWPath(name);
			}

			// For name "ui/main" on Android, this checks the file
			// persistentDataPath/obneto-Android-patch/ui/main and returns its file URL if it
			// exists; otherwise it returns the streaming assets URL for "ui/main".
			string pName = string.Format("{0}/{1}", patchDir, name);
			string fullPath = GetPersistentDataPath(pName);

			if (FileUtils.ExistsFile (fullPath)) {
				return GetPersistentDataWWWPath(pName);
			}

			return GetStreamingAssetsWWWPath(name);
		}

		/// <summary>
		/// 获取补丁下载的路径
		/// </summary>
		public static string GetPatchPath(string name)
		{
			// Builds the same location that GetPatchOrStreamingWWWPath checks, as a plain path
			// rather than a URL.
			string pName = string.Format("{0}/{1}", patchDir, name);
			return GetPersistentDataPath(pName);
		}
	}
}
