/*
 * Keeps a static cache of assets loaded from asset bundles, on top of the loader in obneto.Bundle.
 * One family of tables holds a single asset per bundle, keyed by bundle name and filled by
 * LoadAsyncCo. The pack tables hold every asset of a bundle, keyed by an int hash of each asset's
 * name and filled by LoadPackAllAssetsCo. Each family has a table that UnloadAll clears and a
 * never-clean table that lasts for the whole run. InitializeCo has to finish first, because it
 * sets up the loader, records the bundle names that Exists checks, and preloads Const.initRes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using obneto;

namespace obneto.game
{
	public class Bundle
	{
		/// <summary>
		/// Set only at the very end of InitializeCo, so calls made after that return at once.
		/// </summary>
		private static bool _isInitialized = false;
		/// <summary>
		/// Cleared by UnloadAll, while _cacheNeverClean is kept.
		/// </summary>
		private static Dictionary<string, UnityEngine.Object> _cache = new Dictionary<string, UnityEngine.Object>();
		private static Dictionary<string, UnityEngine.Object> _cacheNeverClean = new Dictionary<string, UnityEngine.Object>();
		/// <summary>
		/// Dependency bundles of never-clean assets, each passed to Retain when it is added here.
		/// </summary>
		private static Dictionary<string, LoadedAssetBundle> _cacheNeverCleanAssetBundle = new Dictionary<string, LoadedAssetBundle>();

		/// <summary>
		/// Keys are string.GetHashCode of the asset's name, as computed in AddPackCacheAssets.
		/// </summary>
		private static Dictionary<int, UnityEngine.Object> _packCache = new Dictionary<int, UnityEngine.Object>();
		private static Dictionary<int, UnityEngine.Object> _packCacheNeverClean = new Dictionary<int, UnityEngine.Object>();
		/// <summary>
		/// Marks bundles already loaded as never-clean packs, so LoadPackAllAssetsCo skips them on
		/// a later call.
		/// </summary>
		private static HashSet<string> _packBundlesNeverClean = new HashSet<string>();
		
		
		/// <summary>
		/// Empty until InitializeCo fills it, so Exists returns false before that.
		/// </summary>
		private static HashSet<string> _cacheBundleName = new HashSet<string>();
		/// <summary>
		/// Remembers GetDependsBundleName results so obneto.Bundle is asked once per bundle name.
		/// </summary>
		private static Dictionary<string, string[]> _cacheDependsBundleName = new Dictionary<string, string[]>();

		private static void AddCache(string key, UnityEngine.Object asset)
		{
			_cache[key] = asset;
		}
		
		private static void AddCacheNeverClean(string key, UnityEngine.Object asset, LoadedAssetBundle loadedAssetBundle)
		{
			_cacheNeverClean[key] = asset;
			AddCahceNeverCleanDepends(loadedAssetBundle);
		}

		/// <summary>
		/// A null bundle or a null dependency array makes this do nothing.
		/// </summary>
		private static void AddCahceNeverCleanDepends(LoadedAssetBundle loadedAssetBundle)
		{
			if (loadedAssetBundle == null)
			{
				return;
			}
			
			var dependencies = loadedAssetBundle.dependenciesAssetBundle;
			if (dependencies == null)
			{
				return;
			}
			
			for (int i = 0; i < dependencies.Length; i++)
			{
				var dependLoadedAssetBundle = dependencies[i];
				dependLoadedAssetBundle.Retain();
				var bundleName = dependLoadedAssetBundle.bundleName;
				_cacheNeverCleanAssetBundle[bundleName] = dependLoadedAssetBundle;
			}
		}
		
		/// <summary>
		/// The first asset stored under a key wins; false on a duplicate lets the caller log it.
		/// </summary>
		private static bool AddPackCache(int key, UnityEngine.Object asset)
		{
			if (!_packCache.ContainsKey(key))
			{
				_packCache[key] = asset;
				return true;
			}
			return false;
		}
		
		private static bool AddPackCacheNerverClean(int key, UnityEngine.Object asset, LoadedAssetBundle loadedAssetBundle)
		{
			
			if (!_packCacheNeverClean.ContainsKey(key))
			{
				_packCacheNeverClean[key] = asset;
				AddCahceNeverCleanDepends(loadedAssetBundle);
				return true;
			}
			return false;
		}

		/// <summary>
		/// The null check is needed because Dictionary.TryGetValue throws on a null key. The
		/// cleanable table is checked before the never-clean one.
		/// </summary>
		private static UnityEngine.Object GetCache(string key)
		{
			if (key == null)
			{
				return null;
			}
			
			UnityEngine.Object ret;
			if (_cache.TryGetValue(key, out ret))
			{
				return ret;
			}
			if (_cacheNeverClean.TryGetValue(key, out ret))
			{
				return ret;
			}
			return null;
		}

		private static UnityEngine.Object GetPackCache(AssetName assetName)
		{
			UnityEngine.Object ret;
			if (_packCache.TryGetValue(assetName.key, out ret))
			{
				return ret;
			}
			if (_packCacheNeverClean.TryGetValue(assetName.key, out ret))
			{
				return ret;
			}
			return null;
		}

		private static void ClearCache()
		{
			_cache.Clear();
			_packCache.Clear();
		}
		
		/// <summary>
		/// Only reads the cache and never loads; on a miss it logs and returns null.
		/// </summary>
		public static UnityEngine.Object Get(string bundleName)
		{
			var asset = GetCache(bundleName);
			if (asset == null)
			{
				Debugger.Log("AssetBundle not found, bundle: " + bundleName);
			}
			return asset;
		}

		public static UnityEngine.Object Get(AssetName assetName)
		{
			var asset = GetPackCache(assetName);
			if (asset == null)
			{
				Debugger.Log("AssetBundle not found, assetName: " + Bundle.ToString(assetName));
			}
			return asset;
		}
		
		/// <summary>
		/// On a cache hit, outValue is filled and the coroutine ends without loading. Otherwise the
		/// result of the load is stored in the table chosen by neverClean and then written to
		/// outValue, which may be null.
		/// </summary>
		public static IEnumerator LoadAsyncCo(OutValue outValue, string bundleName, bool neverClean = false)
		{
			var asset = GetCache(bundleName);
			if (asset != null)
			{
				if (outValue != null)
				{
					outValue.value = asset;
				}
				yield break;
			}
			
			// An empty asset name is passed here, the same value ToAssetName returns when a bundle
			// name is given.
			var co = obneto.Bundle.LoadAsync(bundleName, string.Empty);
			yield return co;

			asset = co.asset;
			var loadedAssetBundle = co.loadedAssetBundle;
			if (neverClean)
			{
				AddCacheNeverClean(bundleName, asset, loadedAssetBundle);
			}
			else
			{
				AddCache(bundleName, asset);
			}
			
			if (outValue != null)
			{
				outValue.value = asset;
			}
		}

		private static bool PackContains(AssetName assetName)
		{
			var ret = GetPackCache(assetName);
			if (ret == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// With neverClean, the name is recorded before the load starts, so a second call returns
		/// at once even while the first is still running. Without it there is no such guard, and
		/// duplicate assets are only logged by AddPackCacheAssets.
		/// </summary>
		public static IEnumerator LoadPackAllAssetsCo(string bundleName, bool neverClean)
		{
			if (neverClean)
			{
				if (_packBundlesNeverClean.Contains(bundleName))
				{
					yield break;
				}
				_packBundlesNeverClean.Add(bundleName);
			}
			
			// GetValue both reads the result and returns this OutValue to its pool, so it is not
			// used after that.
			var outValue = OutValue.Acquire();
			yield return Scheduler.StartCoroutin(LoadBundleCo(bundleName, outValue));
			var loadedAssetBundle = OutValue.GetValue<LoadedAssetBundle>(outValue);
			// The second test uses UnityEngine.Object's implicit bool, which is false for a null
			// or destroyed AssetBundle.
			if (loadedAssetBundle != null && loadedAssetBundle.assetBundle)
			{
				UnityEngine.Object[] assets;
				// isLoadAsync chooses between a yielded async request and a blocking
				// LoadAllAssets.
				if (BundleManager.isLoadAsync)
				{
					var request = loadedAssetBundle.assetBundle.LoadAllAssetsAsync();
					yield return request;
					assets = request.allAssets;
				}
				else
				{
					assets = loadedAssetBundle.assetBundle.LoadAllAssets();
				}
				
				AddPackCacheAssets(assets, neverClean, loadedAssetBundle);
			}
		}

		/// <summary>
		/// Keys are hashes of asset names only, so the same name in two bundles gives the same key.
		/// For example, if two bundles each hold an asset named "icon", the second one is rejected
		/// and logged.
		/// </summary>
		private static void AddPackCacheAssets(UnityEngine.Object[] assets, bool neverClean,
			LoadedAssetBundle loadedAssetBundle)
		{
			if (!neverClean)
			{
				for (int i = 0; i < assets.Length; i++)
				{
					var asset = assets[i];
					var assetName = asset.name;
					var key = assetName.GetHashCode();
					if (!AddPackCache(key, asset))
					{
						Debugger.Log("load pack error. assetName has contains, name = " + assetName);
					}
				}
			}
			else
			{
				for (int i = 0; i < assets.Length; i++)
				{
					var asset = assets[i];
					var assetName = asset.name;
					var key = assetName.GetHashCode();
					if (!AddPackCacheNerverClean(key, asset, loadedAssetBundle))
					{
						Debugger.Log("load pack nerver clean error. assetName has contains, name = " + assetName);
					}
				}
			}
		}
		
		/// <summary>
		/// Loads a single asset without caching it. The bundle is retained while the asset loads
		/// and released afterwards. If the bundle fails to load, assetOutValue is left unchanged.
		/// </summary>
		public static IEnumerator LoadPackAssetCo(AssetName loadAssetName, OutValue assetOutValue)
		{
			var bundleName = ToBundleName(loadAssetName);
			var assetName = ToAssetName(loadAssetName);
			
			var loader = obneto.Bundle.LoadAsync(bundleName);
			yield return loader;
			
			var loadedAssetBundle = loader.loadedAssetBundle;
			if (loadedAssetBundle != null && loadedAssetBundle.assetBundle)
			{
				loadedAssetBundle.Retain();
				if (BundleManager.isLoadAsync)
				{
					var request = loadedAssetBundle.assetBundle.LoadAssetAsync(assetName);
					yield return request;
					assetOutValue.value = request.asset;
				}
				else
				{
					assetOutValue.value = loadedAssetBundle.assetBundle.LoadAsset(assetName);
				}
				loadedAssetBundle.Release();
			}
		}
		/// <summary>
		/// Results keep the order of assetNames. A name that is not found gives a null entry, since
		/// Unity's LoadAsset returns null for it. The array is written only if the bundle loaded.
		/// </summary>
		public static IEnumerator LoadPackAssetsCo(string bundleName, List<string> assetNames, OutValue assetOutValue)
		{
			var goes = new UnityEngine.Object[assetNames.Count];
			var loader = obneto.Bundle.LoadAsync(bundleName);
			yield return loader;
			
			var loadedAssetBundle = loader.loadedAssetBundle;
			if (loadedAssetBundle != null && loadedAssetBundle.assetBundle)
			{
				loadedAssetBundle.Retain();
				if (BundleManager.isLoadAsync)
				{
					for (int i = 0; i < goes.Length; i++)
					{
						var request = loadedAssetBundle.assetBundle.LoadAssetAsync(assetNames[i]);
						yield return request;
						goes[i] = request.asset;
					}
				}
				else
				{
					for (int i = 0; i < goes.Length; i++)
					{
						goes[i] = loadedAssetBundle.assetBundle.LoadAsset(assetNames[i]);
					}
				}
				assetOutValue.value = goes;
				loadedAssetBundle.Release();
			}
		}

		public static LoadOperation LoadSceneAsync(string bundleName, string assetName)
		{
			return obneto.Bundle.LoadSceneAsync(bundleName, assetName);
		}
		
		/// <summary>
		/// If the loader returns null, outValue is set to null and the coroutine ends without
		/// yielding.
		/// </summary>
		public static IEnumerator LoadBundleCo(string bundleName, OutValue outValue)
		{
			var co = obneto.Bundle.LoadBundleAsync(bundleName);
			if (co == null)
			{
				outValue.value = null;
				yield break;
			}
			yield return co;
			outValue.value = co.loadedAssetBundle;
		}

		public static bool Exists(AssetName loadAssetName)
		{
			if (PackContains(loadAssetName))
			{
				return true;
			}
			return false;
		}

		public static bool Exists(string bundleName)
		{
			if (_cacheBundleName.Contains(bundleName))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// On success, path just repeats bundleName.
		/// </summary>
		public static bool Exists(string bundleName, out string path)
		{
			if (_cacheBundleName.Contains(bundleName))
			{
				path = bundleName;
				return true;
			}
			path = null;
			return false;
		}

		/// <summary>
		/// Caches the result per name and replaces null with an empty array, so the result is never
		/// null and repeated calls get the same array instance.
		/// </summary>
		public static string[] GetDependsBundleName(string bundleName)
		{
			string[] dependencies;
			if (_cacheDependsBundleName.TryGetValue(bundleName, out dependencies))
			{
				return dependencies;
			}
			dependencies = obneto.Bundle.GetAllDependencies(bundleName);
			if (dependencies == null)
			{
				dependencies = new string[0];
			}
			_cacheDependsBundleName[bundleName] = dependencies;
			return dependencies;
		}

		/// <summary>
		/// Order matters: the loader is set up first, then the bundle names are recorded, then
		/// every value in Const.initRes is preloaded, and only then is the class marked as
		/// initialized.
		/// </summary>
		public static IEnumerator InitializeCo()
		{
			if (_isInitialized)
			{
				yield break;
			}

			var time = Time.realtimeSinceStartup;
			yield return obneto.Bundle.InitializeAsync();
			
			_cacheBundleName = new HashSet<string>(obneto.Bundle.GetAllBundleNames());

			var preload = new Preload();
			foreach (var kv in Const.initRes)
			{
				preload.Add(kv.Value, true, 0, string.Empty);
			}
			yield return Scheduler.StartCoroutin(preload.loadAsyncCo(null, false));
			
			Debugger.Log("assetbundle initialized. time: {0:0.##}, count: {1}", (Time.realtimeSinceStartup - time), _cacheBundleName.Count);

			_isInitialized = true;
		}

		/// <summary>
		/// Only the cleanable tables are emptied. Never-clean assets, their retained dependency
		/// bundles and _packBundlesNeverClean all remain.
		/// </summary>
		public static void UnloadAll()
		{
			ClearCache();
		}

		public static string ToString(AssetName assetName)
		{
			return ToString(null, assetName);
		}

		public static string ToBundleName(AssetName assetName)
		{
			return ToBundleName(null, assetName);
		}
		
		public static string ToAssetName(AssetName assetName)
		{
			return ToAssetName(null, assetName);
		}

		/// <summary>
		/// Returns the asset name string, not the int key used by the pack tables.
		/// </summary>
		public static string ToKey(AssetName assetName)
		{
			return assetName.assetName;
		}
		
		/// <summary>
		/// A non-empty bundleName takes precedence. Otherwise an AssetName with bundleName "ui" and
		/// assetName "btn" gives "ui(btn)", and null input gives null.
		/// </summary>
		public static string ToString(string bundleName, AssetName assetName)
		{
			if (!string.IsNullOrEmpty(bundleName))
			{
				return bundleName;
			}
			if (assetName != null)
			{
				return assetName.bundleName + "(" + assetName.assetName + ")";
			}
			return null;
		}
		
		public static string ToBundleName(string bundleName, AssetName assetName)
		{
			if (!string.IsNullOrEmpty(bundleName))
			{
				return bundleName;
			}
			if (assetName != null)
			{
				return assetName.bundleName;
			}
			return null;
		}
		
		/// <summary>
		/// A non-empty bundleName gives string.Empty, which matches the empty asset name
		/// LoadAsyncCo passes for a whole bundle.
		/// </summary>
		public static string ToAssetName(string bundleName, AssetName assetName)
		{
			if (!string.IsNullOrEmpty(bundleName))
			{
				return string.Empty;
			}
			if (assetName != null)
			{
				return assetName.assetName;
			}
			return null;
		}
	}
}
