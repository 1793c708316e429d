/*
 * Holds spawned effects until they finish, then despawns them to the pool given to Init. Add sets
 * an expiry from the attached Animation's clip length or, without one, from the particle duration.
 * Update runs at most every 0.1 seconds of real time. It despawns each entry past expiry whose
 * animation has stopped or, lacking an animation, whose particle system is no longer alive.
 */
using UnityEngine;
using PathologicalGames;
using Lockstep;

namespace obneto.game.ls{
	public class ParticleAnimAuto : MonoBehaviour {
		private FastBucket<ParticleFields> _particles = new FastBucket<ParticleFields>(16);
		private SpawnPool                  _pool;
		private float                      _tickTime;

		public void Init (SpawnPool pool) {
			_pool = pool;//缓存池
		}

		//添加到全局动态动画统一帧处理挂件上 
		public void Add (ParticleFields particle, SpawnPool pool) {
			_particles.Add(particle);//动态动画纳入动态动画池子里
			var anim = particle.GetUserData<Animation>();
			if (anim != null) {//添加动画后 缓存这个动画的到期时间
				particle.nextTime = Time.realtimeSinceStartup + anim.clip.length;
			} else {
				particle.nextTime = Time.realtimeSinceStartup + particle.duration;
			}			
		}

		void Update () {
			//每秒10次tick
			float t = Time.realtimeSinceStartup;//获取从游戏开始到现在秒数
			// Real time keeps the 0.1 second tick running while Time.timeScale is zero.
			if (t < _tickTime) {
				return;
			}
			_tickTime = t + 0.1f;//1秒 进来执行10次

			if (_particles._Count <= 0) {
				return;
			}

			ParticleFields p;
            var allocate=_particles.arrayAllocation;
			for (int i = 0, imax = _particles.PeakCount; i < imax; i++) {
				if (allocate[i]) {
					p = _particles[i];

					if (t > p.nextTime) {//现在时间大于缓存时间
						var anim = p.GetUserData<Animation>();
						if (anim) {
							if (!anim.isPlaying) {//动画播放完毕才回收
								_pool.Despawn(p);//回收动态动画到缓存池
								_particles.RemoveAt(i);//移除全局动态动画
							}
						} else {//如果没有动画 等特效播放完毕
							if (!p.isActive) {
								_pool.Despawn(p);
								_particles.RemoveAt(i);
							}
						}
					}
				}
			}
		}
	}
}
