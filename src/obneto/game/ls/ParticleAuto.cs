/*
 * Despawns finished effects to the pool given to Init, which also creates the bucket and so must
 * run before Add or Update.
 */
using UnityEngine;

using PathologicalGames;
using Lockstep;

namespace obneto.game.ls{
	public class ParticleAuto : MonoBehaviour {
		private FastBucket<ParticleFields> _particles;
		private SpawnPool                  _pool;
		private float                      _tickTime;

		public void Init(SpawnPool pool) {
			_particles = new FastBucket<ParticleFields>(128);
			_pool = pool;
		}
	
		//粒子全局控制器 vs ParticleFields挂件
		public void Add(ParticleFields particle) {
			particle.nextTime = Time.realtimeSinceStartup + particle.duration;//缓存特效到期时间
			_particles.Add(particle);
		}

		void Update () {
			float t = Time.realtimeSinceStartup;
			if (t < _tickTime) {
				return;
			}
			_tickTime = t + 0.1f;
		
			if (_particles._Count <= 0) {
				return;
			}

			ParticleFields p;
			var allocate = _particles.arrayAllocation;
			for (int i = 0, imax = _particles.PeakCount; i < imax; i++) {
				if (allocate[i]) {
					p = _particles[i];
					// Example: duration 2 added at time 10 gives nextTime 12, so the effect leaves
					// at the first tick after 12 once no particles remain alive.
					if (t > p.nextTime && !p.isActive) {
						_pool.Despawn<ParticleFields>(p);//回收特效
						_particles.RemoveAt(i);//从列表移除
					}
				}
			}
		}
	}
}
