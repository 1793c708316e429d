/*
 * Core half of Pools: lazily creates a persistent Pools root, takes assets from the preloaded
 * cache or directly from bundles, places UI under the layer-5 UIRoot, and wraps SpawnPool with
 * typed Spawn and Despawn. Sounds are pooled AudioSources returned by SoundAuto, while music plays
 * on one AudioSource on the root.
 */
using PathologicalGames;
using UnityEngine;
using obneto.game.ls;

namespace obneto.game
{
	// 资源与对象池：取资源(预加载过的从 Bundle 的缓存取，否则从包里取)、实例化界面、播放音效和音乐；
	// 各个 SpawnPool 挂在常驻的 "Pools" 对象下，Spawn<T>/Despawn<T> 是它们的泛型用法
	public static partial class Pools
	{
		private static Transform _root;
		private static SpawnPool _audioPool;
		private static AudioSource _music;

		private static Transform root
		{
			get
			{
				// Recreated if it was destroyed; DontDestroyOnLoad keeps it, and pools under it,
				// alive across scene loads.
				if (!_root)
				{
					var go = new GameObject("Pools");
					Object.DontDestroyOnLoad(go);
					_root = go.transform;
				}
				return _root;
			}
		}

		private static SpawnPool CreatePool(string name)
		{
			var go = new GameObject(name);
			go.transform.SetParent(root, false);
			return go.AddComponent<SpawnPool>();
		}

		// 音效的池子：播完的音效由 SoundAuto 回收
		public static SpawnPool audioPool
		{
			get
			{
				if (!_audioPool)
				{
					_audioPool = CreatePool("audioPool");
					_audioPool.gameObject.AddComponent<SoundAuto>().Init(_audioPool);
				}
				return _audioPool;
			}
		}

		// 界面所在的 UIRoot(layer 5 的那个)
		private static Transform uiRoot
		{
			get
			{
				// Returns the first UIRoot on the UI layer, or null, in which case new UI gets no
				// parent.
				var list = UIRoot.list;
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].gameObject.layer == (int)PhysicsLayer.UI)
					{
						return list[i].transform;
					}
				}
				return null;
			}
		}

		public static Object Load(AssetName assetName)
		{
			// Preloaded assets come from the cache first; otherwise the asset is loaded
			// synchronously from its bundle.
			if (Bundle.Exists(assetName))
			{
				return Bundle.Get(assetName);
			}
			return obneto.Bundle.Load(assetName.bundleName, assetName.assetName);
		}

		// 包的主资源
		public static Object Load(string bundleName)
		{
			// A null asset name makes obneto.Bundle take the bundle's last path segment.
			return obneto.Bundle.Load(bundleName, null);
		}

		public static Transform Instantiate(string bundleName)
		{
			return Object.Instantiate((GameObject)Load(bundleName)).transform;
		}

		// 克隆到 parent 下(没有时放到界面的 UIRoot 下)，保留预设的本地位置、旋转与缩放
		public static Transform InstantiateUI(this Transform prefab, Transform parent = null)
		{
			return Object.Instantiate(prefab, parent ? parent : uiRoot);
		}

		public static Transform InstantiateUI(string bundleName)
		{
			return InstantiateUI(((GameObject)Load(bundleName)).transform);
		}

		public static Transform InstantiateUI(AssetName assetName, Transform parent = null)
		{
			return InstantiateUI(((GameObject)Load(assetName)).transform, parent);
		}

		// 同 InstantiateUI，名字不带 "(Clone)"
		public static Transform InstantiateUINoCloneName(AssetName assetName, Transform parent)
		{
			var trans = InstantiateUI(assetName, parent);
			trans.name = assetName.assetName;
			return trans;
		}

		public static T Spawn<T>(this SpawnPool pool, GameObject prefab) where T : Component
		{
			// Spawns by the prefab's transform and returns the requested component of the
			// instance, which is null if it has none.
			return pool.Spawn(prefab.transform).GetComponent<T>();
		}

		public static T Spawn<T>(this SpawnPool pool, AssetName assetName) where T : Component
		{
			return pool.Spawn<T>((GameObject)Load(assetName));
		}

		// 放到 parent 下(为空时留在池子下)
		public static T Spawn<T>(this SpawnPool pool, Transform parent, AssetName assetName) where T : Component
		{
			var t = pool.Spawn<T>(assetName);
			if (parent)
			{
				// Passing false keeps the local position, rotation and scale under the new parent.
				t.transform.SetParent(parent, false);
			}
			return t;
		}

		public static void Despawn<T>(this SpawnPool pool, T instance) where T : Component
		{
			pool.Despawn(instance.transform);
		}

		// 音效(音效开关关着时不播)
		public static void SpawnSound(AssetName assetName, bool loop = false)
		{
			PlaySound(Load(assetName), loop, Vector3.zero, null);
		}

		public static void SpawnSound(AssetName assetName, Vector3 position)
		{
			PlaySound(Load(assetName), false, position, null);
		}

		public static void SpawnSound(string bundleName, bool loop = false, Transform parent = null)
		{
			PlaySound(Load(bundleName), loop, Vector3.zero, parent);
		}

		private static void PlaySound(Object clip, bool loop, Vector3 position, Transform parent)
		{
			// With sound effects switched off, nothing is spawned or recorded.
			if (!Const.IsYinxiaoOn)
			{
				return;
			}
			// Every sound comes from the one Const.asset_sound prefab; only its clip and loop flag
			// change.
			var source = audioPool.Spawn<AudioSource>(Const.asset_sound);
			if (parent)
			{
				source.transform.SetParent(parent, false);
			}
			else
			{
				source.transform.position = position;
			}
			source.clip = clip as AudioClip;
			source.loop = loop;
			source.Play();
			// SoundAuto is given the start time in real seconds since startup, which timeScale
			// does not affect.
			audioPool.GetComponent<SoundAuto>().Add(source, Time.realtimeSinceStartup);
		}

		// 背景音乐：换掉正在放的；音乐开关关着时只记下，打开时(PlayMusic)再放
		public static void SpawnMusic(AssetName assetName, bool loop)
		{
			SetMusic(Load(assetName), loop);
		}

		public static void SpawnMusic(string bundleName, bool loop)
		{
			SetMusic(Load(bundleName), loop);
		}

		private static void SetMusic(Object clip, bool loop)
		{
			if (!_music)
			{
				// Created once on the persistent root, so the music source survives scene changes.
				_music = root.gameObject.AddComponent<AudioSource>();
			}
			// Stopping first ends the old clip even when music is off and PlayMusic does not play.
			_music.Stop();
			_music.clip = clip as AudioClip;
			_music.loop = loop;
			PlayMusic();
		}

		public static void PlayMusic()
		{
			if (_music && Const.IsYinyueOn)
			{
				_music.Play();
			}
		}

		public static void StopMusic()
		{
			if (_music)
			{
				_music.Stop();
			}
		}
	}
}
