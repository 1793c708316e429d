/*
 * Battle half of Pools: lazily resolves scene-level SpawnPools by object name, holds plain
 * ISpawnable pools, and spawns and despawns effects, units, souls, bullets, AI, tips and ground
 * animations. Effect spawning depends on the frame rate and on whether the position lies inside a
 * view rectangle on the ground plane (x, z). Auto effects are registered with the ParticleAuto on
 * the effect pool, which returns them later; other effects must go back through DespawnParticle.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;
using obneto.game.ls;
using obneto.game.model;

namespace obneto.game
{
	// 战斗用的池子：特效、单位、魂、子弹、AI、头顶提示等 SpawnPool，和战斗逻辑对象(ISpawnable)的池
	public static partial class Pools
	{
		// 逻辑对象的池：Spawn 先复用回收了的，Despawn 回收
		public class SpawnablePool<T> where T : class, ISpawnable, new()
		{
			/// <summary>
			/// Reuse is last-in first-out: the most recently despawned object is handed out next.
			/// </summary>
			private readonly Stack<T> _free = new Stack<T>();

			public T Spawn()
			{
				// OnSpawned runs on new and reused objects alike, so per-use setup belongs there
				// rather than in the constructor.
				var t = _free.Count > 0 ? _free.Pop() : new T();
				t.OnSpawned();
				return t;
			}

			public void Despawn(T t)
			{
				t.OnDespawned();
				_free.Push(t);
			}
		}

		public class SpawnablePools
		{
			public readonly SpawnablePool<BuffSystem> buffSystems = new SpawnablePool<BuffSystem>();
			public readonly SpawnablePool<Buff> buffs = new SpawnablePool<Buff>();
			public readonly SpawnablePool<BuffUserData> buffUserData = new SpawnablePool<BuffUserData>();
			public readonly SpawnablePool<BlockHero> blockHeroes = new SpawnablePool<BlockHero>();
			public readonly SpawnablePool<Line> lines = new SpawnablePool<Line>();
		}

		/// <summary>
		/// One set of logic pools is shared by the whole game.
		/// </summary>
		public static readonly SpawnablePools pools = new SpawnablePools();

		private static SpawnPool _poolParticle, _poolBullet, _poolAgentCache, _poolAgentCacheAir, _poolHunCache, _poolOverlap, _aiPool, _poolBgAnim2;

		// 战斗的池子在场景里: 离开场景时随它销毁 (池里对象的预制体随包卸载了, 下一场是新的); 场景摆了同名的 (平放的地面上) 就用它
		private static SpawnPool GetPool(ref SpawnPool pool, string name)
		{
			// Unity's bool check turns false once the scene's pool object is destroyed, so the
			// next access finds or creates a new one.
			if (!pool)
			{
				// Takes a scene object of that name if there is one, otherwise creates it, and
				// adds a SpawnPool component to it in both cases.
				pool = (GameObject.Find(name) ?? new GameObject(name)).AddComponent<SpawnPool>();
			}
			return pool;
		}

		// 特效的池子：自动回收的特效由 ParticleAuto 到期回收
		public static SpawnPool poolParticle
		{
			get
			{
				if (!_poolParticle)
				{
					// ParticleAuto is added only when the pool is first resolved;
					// SpawnParticleAuto looks it up on every call.
					GetPool(ref _poolParticle, "poolParticle").gameObject.AddComponent<ParticleAuto>().Init(_poolParticle);
				}
				return _poolParticle;
			}
		}

		public static SpawnPool poolBullet { get { return GetPool(ref _poolBullet, "poolBullet"); } }
		public static SpawnPool poolAgentCache { get { return GetPool(ref _poolAgentCache, "poolAgentCache"); } }
		public static SpawnPool poolAgentCacheAir { get { return GetPool(ref _poolAgentCacheAir, "poolAgentCacheAir"); } }
		public static SpawnPool poolHunCache { get { return GetPool(ref _poolHunCache, "poolHunCache"); } }
		public static SpawnPool poolOverlap { get { return GetPool(ref _poolOverlap, "poolOverlap"); } }
		public static SpawnPool aiPool { get { return GetPool(ref _aiPool, "aiPool"); } }
		private static SpawnPool poolBgAnim2 { get { return GetPool(ref _poolBgAnim2, "poolBgAnim2"); } }

		// 帧率够时才做表现(特效、表情等)
		public static bool isFPSOK
		{
			get { return FPSCounter.isOK; }
		}

		public static bool noNeedUpdate
		{
			get { return FPSCounter.isNotOK; }
		}

		// 是否在视野(Culling 给出的范围)内，且帧率够
		public static bool InCameraAndFPSOK(Vector3 pos, Rect view)
		{
			// Checks world x and z, i.e. the ground plane, and returns false at a low frame rate
			// whatever the position.
			return isFPSOK && view.Contains(new Vector2(pos.x, pos.z));
		}

		// 是否在以视野为中心、screens 倍大小的范围内
		private static bool InScreens(Vector3 pos, float screens)
		{
			var view = Culling.Camera;
			var size = view.size * screens;
			// E.g. a view centred at (0,0) and sized 20x10, with screens 3, tests the rect from
			// (-30,-15) to (30,15).
			return new Rect(view.center - size / 2, size).Contains(new Vector2(pos.x, pos.z));
		}

		public static bool InCamera(Vector3 pos)
		{
			return InScreens(pos, 1f);
		}

		public static bool InCamera11(Vector3 pos)
		{
			return InScreens(pos, 1.1f);
		}

		public static bool InCamera3Screen(Vector3 pos)
		{
			return InScreens(pos, 3f);
		}

		public static bool InCamera5Screen(Vector3 pos)
		{
			return InScreens(pos, 5f);
		}

		public static ParticleFields SpawnParticle(AssetName assetName)
		{
			if (assetName == null)
			{
				return null;
			}
			// A null asset name returns null without touching the pool.
			return poolParticle.Spawn<ParticleFields>(assetName);
		}

		// 到期自动回收的特效
		public static ParticleFields SpawnParticleAuto(AssetName assetName)
		{
			var particle = SpawnParticle(assetName);
			// A failed spawn is not registered for automatic return.
			if (particle)
			{
				poolParticle.GetComponent<ParticleAuto>().Add(particle);
			}
			return particle;
		}

		// 在视野(1.5 屏)内才放的自动回收特效，放在 pos，带缩放与朝向
		public static ParticleFields SpawnParticleAutoInCamera(AssetName assetName, Vector3 pos, float scale = 1f, Vector3 euler = default(Vector3))
		{
			// Uses the 1.5-screen rect from Culling; outside it, or at a low frame rate, nothing
			// spawns and null is returned, so callers must handle null.
			if (!InCameraAndFPSOK(pos, Culling.Camera15))
			{
				return null;
			}
			var particle = SpawnParticleAuto(assetName);
			// Place skips a null particle.
			Place(particle, pos, scale, euler);
			return particle;
		}

		// 在视野(view)内才放的特效；auto 时到期自动回收，否则由调用者 DespawnParticle
		public static ParticleFields SpawnParticleInCamera(AssetName assetName, Vector3 pos, bool auto, Rect view)
		{
			if (!InCameraAndFPSOK(pos, view))
			{
				return null;
			}
			var particle = auto ? SpawnParticleAuto(assetName) : SpawnParticle(assetName);
			Place(particle, pos, 1f, Vector3.zero);
			return particle;
		}

		public static ParticleFields SpawnParticleInCamera(AssetName assetName, Vector3 pos, bool auto, float scale, Vector3 euler)
		{
			if (!InCameraAndFPSOK(pos, Culling.Camera15))
			{
				return null;
			}
			var particle = auto ? SpawnParticleAuto(assetName) : SpawnParticle(assetName);
			Place(particle, pos, scale, euler);
			return particle;
		}

		/// <summary>
		/// Scale is the same on all three axes, and rotation is set as local Euler angles.
		/// </summary>
		private static void Place(ParticleFields particle, Vector3 pos, float scale, Vector3 euler)
		{
			if (particle)
			{
				particle.transform.position = pos;
				particle.transform.localScale = new Vector3(scale, scale, scale);
				particle.transform.localEulerAngles = euler;
			}
		}

		public static void DespawnParticle(ParticleFields particle)
		{
			if (particle)
			{
				poolParticle.Despawn(particle);
			}
		}

		public static Agent SpawnAgent(AssetName assetName)
		{
			return SpawnAgent<Agent>(assetName);
		}

		public static T SpawnAgent<T>(AssetName assetName) where T : Component
		{
			// Ground agents of any component type share this pool; air units use their own pool.
			return poolAgentCache.Spawn<T>(assetName);
		}

		public static void DespawnAgent<T>(T agent) where T : Component
		{
			poolAgentCache.Despawn(agent);
		}

		public static T SpawnAgentAir<T>(AssetName assetName) where T : Component
		{
			return poolAgentCacheAir.Spawn<T>(assetName);
		}

		public static void DespawnAgentAir<T>(T agent) where T : Component
		{
			poolAgentCacheAir.Despawn(agent);
		}

		public static Agent SpawnHun(AssetName assetName)
		{
			return SpawnHun<Agent>(assetName);
		}

		public static T SpawnHun<T>(AssetName assetName) where T : Component
		{
			return poolHunCache.Spawn<T>(assetName);
		}

		public static void DespawnHun<T>(T hun) where T : Component
		{
			poolHunCache.Despawn(hun);
		}

		public static Agent SpawnBullet(AssetName assetName)
		{
			// Bullets are spawned as Agent components.
			return poolBullet.Spawn<Agent>(assetName);
		}

		public static void DespawnBullet<T>(T bullet) where T : Component
		{
			poolBullet.Despawn(bullet);
		}

		public static Ai SpawnAi(AssetName assetName)
		{
			return aiPool.Spawn<Ai>(assetName);
		}

		public static void DespawnAi(Ai ai)
		{
			aiPool.Despawn(ai);
		}

		// 单位头顶的提示
		public static T SpawnOverlap<T>(AssetName assetName) where T : Component
		{
			return poolOverlap.Spawn<T>(assetName);
		}

		public static void DespawnOverlap<T>(T tip) where T : Component
		{
			poolOverlap.Despawn(tip);
		}

		// 地面上的第二层动画(技能目标范围)
		public static T SpawnBgAnim2<T>(AssetName assetName) where T : Component
		{
			return poolBgAnim2.Spawn<T>(assetName);
		}

		public static void DespawnBgAnim2(Transform anim)
		{
			poolBgAnim2.Despawn(anim);
		}
	}
}
