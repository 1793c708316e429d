/*
 * On each enable, jumps the default clip to a random time within its length and samples that pose
 * at once, so copies do not move in step.
 */
using UnityEngine;

namespace obneto.game.ls{
	[RequireComponent( typeof(Animation) )]
	public class SetAnimRandomStartTime : MonoBehaviour {
		private Animation      _anim;
		private AnimationClip  _clip;
		private bool           _cache;

		private void Cache() {
			_anim  = GetComponent<Animation>();
			_clip  = _anim.clip;
			_cache = true;
		}
	
		void OnEnable () {
			if (!_cache) {
				Cache();
			}
			if (_clip) {
				_anim[_clip.name].time = Random.value * _clip.length;//进场时随机设置动画起始时间
				_anim.Sample();
			}
		}
	}
}
