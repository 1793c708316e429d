/*
 * Returns finished audio sources to the pool set by Init. Every 0.2 seconds of real time, Update
 * despawns each source that is past its stored time and no longer playing, and clears its clip.
 */
using UnityEngine;

using PathologicalGames;
using Lockstep;

namespace obneto.game.ls{
	public class SoundAuto : MonoBehaviour {
		private FastBucket<AudioSource>   _sounds    = new FastBucket<AudioSource>(32);
		/// <summary>
		/// Parallel to _sounds: index i here holds the absolute real time for source i, so both
		/// buckets are added to and removed from together.
		/// </summary>
		private FastBucket<float>         _soundTimes = new FastBucket<float>      (32);//音乐到期时间
		private SpawnPool                 _pool;
		private float                     _tickTime;

		public void Init (SpawnPool pool) {
			_pool = pool;
		}

		public void Add (AudioSource particle, float time) {
			_sounds.Add(particle);
			_soundTimes.Add(time);
		}
	
		void Update () {
			//每秒5次tick，不管场景
			float t = Time.realtimeSinceStartup;//获取从游戏开始到现在秒数
			if (t < _tickTime) {
				return;
			}
			_tickTime = t + 0.2f;

			if (_sounds._Count <= 0) {
				return;
			}

			AudioSource p;
			var allocate = _sounds.arrayAllocation;
			for (int i = 0, imax = _sounds.PeakCount; i < imax; i++) {
				if (allocate[i]) {
					p = _sounds[i];

					if (t > _soundTimes[i] && !p.isPlaying) {//音乐播放时间超过并且不在播放 回收到池子里
						_pool.Despawn<AudioSource>(p);
						p.clip = null;
                        _sounds.RemoveAt(i);
						_soundTimes.RemoveAt(i);
					}
				}
			}
		}
	}
}
