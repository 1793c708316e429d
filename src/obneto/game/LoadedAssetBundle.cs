/*
 * Loads asset bundles synchronously, from the patch folder or from StreamingAssets, and caches one
 * LoadedAssetBundle per name. LoadOperation wraps the result so callers can yield on it, but it is
 * already complete when returned; a scene request only sets needLoadScene. Reference counting
 * decides when Bundle.Unload drops the cache entry and unloads the AssetBundle, and the next
 * request then reads the file again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game
{
	// 加载了的包与它的依赖；Retain/Release 计数，计数归零时卸载(下次用到时重新加载)
	public class LoadedAssetBundle
	{
		private int _refCount;

		public LoadedAssetBundle(string bundleName, AssetBundle assetBundle, LoadedAssetBundle[] dependencies)
		{
			this.bundleName = bundleName;
			this.assetBundle = assetBundle;
			dependenciesAssetBundle = dependencies;
		}

		public string bundleName { get; private set; }
		public AssetBundle assetBundle { get; private set; }
		public LoadedAssetBundle[] dependenciesAssetBundle { get; private set; }

		public void Retain()
		{
			_refCount++;
		}

		public void Release()
		{
			// Unloads once the count reaches zero or below, e.g. two Retains and then two Releases
			// unload on the second Release; the count is then reset to zero.
			if (--_refCount <= 0)
			{
				_refCount = 0;
				obneto.Bundle.Unload(this);
			}
		}
	}

	// 包的加载操作：可 yield；asset 是要的资源(主资源或指定资源)，场景包要由调用者接着加载场景(needLoadScene)
	public class LoadOperation : CustomYieldInstruction
	{
		public LoadedAssetBundle loadedAssetBundle { get; set; }
		public Object asset { get; set; }
		public bool needLoadScene { get; set; }

		// 包是同步从文件加载的，操作在返回时已完成
		public override bool keepWaiting
		{
			get { return false; }
		}
	}

	public static class BundleManager
	{
		// 从包里取资源用异步请求(LoadAssetAsync)还是同步(LoadAsset)
		public static bool isLoadAsync = true;
	}
}

namespace obneto
{
	using obneto.game;

	// 底层的包加载：包在 StreamingAssets(有热更补丁时用补丁目录)的 bundles/ 下，按包名加载并缓存；
	// 包的清单(依赖)在这里没有，包没有依赖，已知的包名就是加载过的那些
	public static class Bundle
	{
		private const string Folder = "bundles/";
		private static readonly Dictionary<string, LoadedAssetBundle> _loaded = new Dictionary<string, LoadedAssetBundle>();

		public static LoadOperation InitializeAsync()
		{
			return new LoadOperation();
		}

		public static IEnumerable<string> GetAllBundleNames()
		{
			return _loaded.Keys;
		}

		public static string[] GetAllDependencies(string bundleName)
		{
			return new string[0];
		}

		private static LoadedAssetBundle LoadBundle(string bundleName)
		{
			LoadedAssetBundle loaded;
			if (!_loaded.TryGetValue(bundleName, out loaded))
			{
				// The patch copy is used when that file exists; otherwise the StreamingAssets copy
				// is read.
				string path = App.GetPatchPath(Folder + bundleName);
				if (!FileUtils.ExistsFile(path))
				{
					path = App.GetStreamingAssetsPath(Folder + bundleName);
				}
				loaded = new LoadedAssetBundle(bundleName, AssetBundle.LoadFromFile(path), new LoadedAssetBundle[0]);
				_loaded[bundleName] = loaded;
			}
			return loaded;
		}

		public static void Unload(LoadedAssetBundle loaded)
		{
			LoadedAssetBundle cur;
			// Removes the entry only when it is this same instance, so a stale object leaves a
			// newer load of that name cached.
			if (_loaded.TryGetValue(loaded.bundleName, out cur) && cur == loaded)
			{
				_loaded.Remove(loaded.bundleName);
				if (loaded.assetBundle != null)
				{
					// Unload(false) keeps assets already taken from the bundle alive.
					loaded.assetBundle.Unload(false);
				}
			}
		}

		// 包里的资源；assetName 为空时是包的主资源(与包同名)
		public static UnityEngine.Object Load(string bundleName, string assetName)
		{
			if (string.IsNullOrEmpty(assetName))
			{
				// E.g. "ui/main/atlas_main" gives "atlas_main"; a name without '/' is used whole,
				// because LastIndexOf returns -1.
				assetName = bundleName.Substring(bundleName.LastIndexOf('/') + 1);
			}
			return LoadBundle(bundleName).assetBundle.LoadAsset(assetName);
		}

		public static LoadOperation LoadBundleAsync(string bundleName)
		{
			return new LoadOperation { loadedAssetBundle = LoadBundle(bundleName) };
		}

		// assetName 为 null 时只加载包
		public static LoadOperation LoadAsync(string bundleName, string assetName = null)
		{
			var op = LoadBundleAsync(bundleName);
			if (assetName != null)
			{
				// The asset is loaded synchronously, so op.asset is already set when the operation
				// is returned.
				op.asset = Load(bundleName, assetName);
			}
			return op;
		}

		public static LoadOperation LoadSceneAsync(string bundleName, string sceneName)
		{
			return new LoadOperation { loadedAssetBundle = LoadBundle(bundleName), needLoadScene = true };
		}
	}
}
