/*
 * Each enable starts an endless coroutine: wait a random time from timeMin to timeMax, play the
 * clip, wait its length, then stop it.
 */
using UnityEngine;
using System.Collections;

namespace obneto.game.ls{
	[RequireComponent(typeof(Animation))]
	public class PlayAnimWaitRandom : MonoBehaviour {
		private Animation _anim;

		public float timeMin;
		public float timeMax = 1;

		private Animation anim {
			get {
				if (_anim == null) {
					_anim = GetComponent<Animation>();
				}
				return _anim;
			}
		}

		void OnEnable () {
			StartCoroutine(PlayAnim());
		}

		IEnumerator PlayAnim () {
			// Turned off so that the clip plays only after the first random wait.
			anim.playAutomatically = false;
			var length = anim.clip.length;//动画时长
			var wait = new WaitForSeconds(length);
			while (true) {//随机等待后播放一次 循环往复
				var waitSeconds = Random.Range(timeMin, timeMax);
				yield return new WaitForSeconds(waitSeconds);//计算随机等待时间
				anim.Play();
				yield return wait;//等待动画播放完毕
				anim.Stop();
			}
		}
	}
}
