/*
 * Each frame after updates, places this effect at Link's start transform, turns it about Y toward
 * the end and sets its Z scale to their distance.
 */
using UnityEngine;

namespace obneto.game.ls{
	public class ParticleLink:MonoBehaviour {
		private Transform _start;
		private Transform _end;

		public void Link (Transform start, Transform end) {
			enabled = true;
			_start  = start;
			_end    = end;
		}

		public void Unlink () {
			enabled = false;
		}

		void LateUpdate () {
            Vector3 posFrom = _start.position;   
            Vector3 posTo   = _end.position;  

            transform.position = posFrom;//将特效摆放在发射位置P（起始位置）
            Vector3 vc = transform.eulerAngles;
            transform.eulerAngles = new Vector3(
                vc.x,
                -Mathf.Atan2(posTo.z - posFrom.z, posTo.x - posFrom.x) * 57.29578f + 90,
                vc.z);//通过P2和P1在xz平面上的反正切值来设置角度
            float dis = Vector3.Distance(posFrom,posTo);//计算长度
            Vector3 vs = transform.localScale;
            transform.localScale = new Vector3(vs.x, vs.y, dis);//z为拉伸长度
		}
	}
}
