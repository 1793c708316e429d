/*
 * Hides its own GameObject once the assigned effect has run for its duration and has no live
 * particles, or at once when no effect is assigned.
 */
using UnityEngine;
using PathologicalGames;

namespace obneto.game.ls{
	[RequireComponent(typeof(ParticleFields))]//添加依赖于粒子组件的Field组件
	public class ParticleAutoDeactive : MonoBehaviour {
		public  ParticleFields _particle;
		private float          _nextTime;

		void OnEnable () {
			if (_particle) {
				// Reset on every enable, so a reused object waits a full duration again.
				_nextTime = Time.realtimeSinceStartup + _particle.duration;
			}
		}

		void Update () {
			if (_particle) {
				if (Time.realtimeSinceStartup > _nextTime && !_particle.isActive) {
					gameObject.SetActive(false);//特效播放完毕 隐藏自身
				}
			} else {
				gameObject.SetActive(false);//找不到粒子 直接隐藏自身
			}
		}
	}
}
