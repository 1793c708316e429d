/*
 * Collects bundle names and packs, then loads them one after another in coroutines and reports
 * progress. It also collects instance counts per pool and warms each pool by spawning that many
 * instances and despawning them at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

namespace obneto.game
{
	// 场景加载前的预加载：先收集要加载的包(主资源)与整包资源(pack)，loadAsyncCo 依次加载进 Bundle 的缓存；
	// 再收集要预实例化的对象，PreCreate 在各自的池子里生成再回收
	public class Preload
	{
		private class Item
		{
			public string bundleName;
			public bool neverClean;
			public bool isPack;
		}

		private class PreCreateItem
		{
			public AssetName assetName;
			public int count;
			public SpawnPool pool;
		}

		private readonly List<Item> _items = new List<Item>();
		private readonly List<PreCreateItem> _preCreates = new List<PreCreateItem>();

		// priority/tag：现有调用都用默认值(0, 空)，不影响加载
		public void Add(string bundleName, bool neverClean, int priority, string tag)
		{
			// The order of Add calls is the load order, and a repeated name becomes a separate
			// item.
			_items.Add(new Item { bundleName = bundleName, neverClean = neverClean });
		}

		public void Add(List<string> bundleNames)
		{
			for (int i = 0; i < bundleNames.Count; i++)
			{
				Add(bundleNames[i], false, 0, string.Empty);
			}
		}

		public void AddPack(string bundleName, bool neverClean, int priority, string tag)
		{
			_items.Add(new Item { bundleName = bundleName, neverClean = neverClean, isPack = true });
		}

		public void AddPacks(string[] bundleNames, bool neverClean)
		{
			for (int i = 0; i < bundleNames.Length; i++)
			{
				AddPack(bundleNames[i], neverClean, 0, string.Empty);
			}
		}

		// 按顺序加载，每加载完一个报告进度(0~1)；perFrame 时每个之后等一帧，好让进度条走动
		public IEnumerator loadAsyncCo(Action<float> progress, bool perFrame)
		{
			for (int i = 0; i < _items.Count; i++)
			{
				var item = _items[i];
				if (item.isPack)
				{
					// Each item's coroutine finishes before the next one starts, so loading runs
					// strictly in sequence.
					yield return Scheduler.StartCoroutin(Bundle.LoadPackAllAssetsCo(item.bundleName, item.neverClean));
				}
				else
				{
					yield return Scheduler.StartCoroutin(Bundle.LoadAsyncCo(null, item.bundleName, item.neverClean));
				}
				if (progress != null)
				{
					// E.g. with 4 items, progress reports 0.25, 0.5, 0.75 and 1; with no items it
					// is never called.
					progress((i + 1) / (float)_items.Count);
				}
				if (perFrame)
				{
					yield return null;
				}
			}
		}

		// type：池中对象带的组件类型
		public void AddPreCreate(AssetName assetName, int count, SpawnPool pool, Type type)
		{
			_preCreates.Add(new PreCreateItem { assetName = assetName, count = count, pool = pool });
		}

		// 在池子里先生成 count 个再全部回收，之后 Spawn 时直接复用；每种之后等一帧并报告进度
		public IEnumerator PreCreate(Action<float> progress)
		{
			var spawned = new List<Transform>();
			for (int i = 0; i < _preCreates.Count; i++)
			{
				var item = _preCreates[i];
				// The prefab is loaded once per entry and must be a GameObject.
				var prefab = ((GameObject)Pools.Load(item.assetName)).transform;
				for (int n = 0; n < item.count; n++)
				{
					// All instances are spawned before any is despawned, so the pool creates count
					// separate objects instead of reusing one.
					spawned.Add(item.pool.Spawn(prefab));
				}
				for (int n = 0; n < spawned.Count; n++)
				{
					item.pool.Despawn(spawned[n]);
				}
				spawned.Clear();
				if (progress != null)
				{
					progress((i + 1) / (float)_preCreates.Count);
				}
				// Waits one frame after each entry, which spreads the instantiation cost over
				// several frames.
				yield return null;
			}
		}
	}
}
