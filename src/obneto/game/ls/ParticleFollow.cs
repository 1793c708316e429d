/*
 * Makes an effect track a hero after each frame's updates. It always follows the position, and can
 * optionally take a Y turn from the target's Z angle, a uniform scale from the hero's effect scale
 * and a fixed offset. Each Follow overload overwrites all settings and re-enables the component.
 * Once the hero is destroyed or inactive, the target is dropped, and so is it on any disable, so
 * tracking needs a new Follow call.
 */
using UnityEngine;

namespace obneto.game.ls{
	public class ParticleFollow : MonoBehaviour {
		private HeroAgent _followHero;
		private Transform _followTrans;
		private Vector3   _offsetValue;
		private bool      _offset;
		private bool      _rotation;
		private bool      _scale;

		public HeroAgent followHero {
			get {
				return _followHero;
			}
		}

		//跟随角色的模型
		public void Follow (HeroAgent hero) {
			_followHero  = hero;
			_followTrans = hero.transform;
			_offset      = false;
			_rotation    = false;
			_scale       = false;
			enabled      = true;
		}

		//粒子跟随角色上挂的节点
		public void Follow (HeroAgent hero, Transform point) {
			_followHero  = hero;
			// Position comes from this point, while scale still comes from the hero's data.
			_followTrans = point;
			_offset      = false;
			_rotation    = false;
			_scale       = false;
			enabled      = true;
		}

		//粒子跟随旋转缩放开关
		public void Follow (HeroAgent hero, bool rot, bool scale) {
			_followHero  = hero;
			_followTrans = hero.transform;
			_offset      = false;
			_rotation    = rot;
			_scale       = scale;
			enabled      = true;
		}

		//粒子跟随旋转缩放位置偏移
		public void Follow (HeroAgent hero, bool rot, bool scale, Vector3 offset) {
			_followHero  = hero;
			_followTrans = hero.transform;
			// A zero offset counts as none, so LateUpdate takes the plain position path.
			if (offset.x != 0 || offset.y != 0 || offset.z != 0) {
				_offset      = true;
				_offsetValue = offset;
			} else {
				_offset = false;
			}
			_rotation = rot;
			_scale    = scale;
			enabled   = true;
		}

		//缓刷跟随
		void LateUpdate () {
			if (_followHero && _followHero.IsActive) {//存在且在场景中激活
				//动态动画rotation
				if (_rotation) {
					// The target's Z angle becomes this effect's Y angle, negated; Z 30 gives Y
					// -30.
					transform.localEulerAngles = new Vector3(0, -_followTrans.localEulerAngles.z, 0);
				}
				//动态动画位置
				if (!_offset) {
					transform.localPosition = _followTrans.position;
					//动态动画缩放：角色缩放
					if (_scale) {
						var s = _followHero.heroData.curEffectScale;
						transform.localScale = new Vector3(s, s, s);
					}
				} else {
					//动态动画在跟随状态粒子偏移
					var p = _followTrans.position;
					if (_scale) {
						var s = _followHero.heroData.curEffectScale;
						transform.localScale = new Vector3(s, s, s);
						// The offset grows with the scale: offset (0, 1, 0) at scale 2 puts the
						// effect 2 units above the target.
						transform.localPosition = new Vector3(p.x + _offsetValue.x * s, p.y + _offsetValue.y * s, p.z + _offsetValue.z * s);
					} else {
						transform.localPosition = new Vector3(p.x + _offsetValue.x, p.y + _offsetValue.y, p.z + _offsetValue.z);
					}
				}
			} else { //跟随目标失效 停止跟随
				enabled    = false;
				_followHero  = null;
				_followTrans = null;
			}
		}
		
		void OnDisable () {
			_followHero  = null;
			_followTrans = null;
		}
	}
}
