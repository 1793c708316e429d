/*
 * Wraps an effect's particle systems, renderers and helper components, treating the first system
 * as the main one. Cache reads each system's main module once, and the members that need the
 * modules call it lazily, so systems added to the array later are ignored. Liveness, duration,
 * start lifetime and play-on-awake act on the main system only; alpha and SetChildrenActive reach
 * every system.
 */
using UnityEngine;
using PathologicalGames;

namespace obneto.game.ls{
	public class ParticleFields : MonoBehaviour {
		[System.NonSerialized]
		public float     nextTime;//粒子到期回收时间

		[SerializeField]
		//子粒子序列 粒子集 
		private ParticleSystem[]         _particles;//父加子 特效 序列
		[SerializeField]
		private ParticleSystemRenderer[] _particlesRender;

		//业务组件
		[SerializeField]
		private ParticleFollow           _follow;//粒子跟随挂件
		[SerializeField]
		private ParticleAutoDeactive     _autoDeactive;
		//动态动画
		[SerializeField]
		private Behaviour                _userData;//动态动画缓存 fbx动画 componet

		/// <summary>
		/// Stays false until the first lazy Cache call; after that, _length and the modules are
		/// fixed.
		/// </summary>
		private bool                     _cache;//主粒子是否缓存
		private int                      _length;
		/// <summary>
		/// MainModule is a struct handle onto its ParticleSystem, so setting a property on a stored
		/// copy still changes the live system.
		/// </summary>
		private ParticleSystem.MainModule[] _modules;
		private ParticleSystem.MainModule _mainModule;
		private ParticleSystem            _main;
		private static Color             _color = Color.white;

		public void Cache () {
			_length = particles.Length;
			//缓存每个粒子的main模块 第一个为主粒子
			if (_length > 0) {
				//主粒子的module
				_modules    = new ParticleSystem.MainModule[_length];
				for (int i = 0; i < _length; i++) {
					_modules[i] = particles[i].main;
				}
				_main       = particles[0];
				_mainModule = _modules[0];
			}
			_cache = true;
		}

		public ParticleSystem[] particles {
			get {
				return _particles;
			}
		}//缓存每一个粒子特效

		public ParticleSystemRenderer[] particlesRender {
			get {
				return _particlesRender;
			}
		}//缓存渲染器

		/// <summary>
		/// Yields null when the stored behaviour is unset or of another type.
		/// </summary>
		public T GetUserData<T>() where T : class {
			return _userData as T;
		}//取动态动画数据

		public bool isActive {
			get {
				if (!_cache) {
					Cache();
				}
				if (_length > 0) {
					// Passing true counts child systems too, so the effect stays active while any
					// child still has particles.
					return _main.IsAlive(true);//主粒子(含子粒子)是否存活
				}
				return false;
			}
		}

		public ParticleSystem main {
			get {
				if (!_cache) {
					Cache();
				}
				return _main;
			}
		}

		public bool playOnAwake {
			get {
				if (!_cache) {
					Cache();
				}
				return _mainModule.playOnAwake;
			}//是否激活播放特效
			set {
				if (!_cache) {
					Cache();
				}
				_mainModule.playOnAwake = value;
			}
		}

		public float duration {
			//特效播放时长
			get {
				if (!_cache) {
					Cache();
				}
				if (_length > 0) {
					return _mainModule.duration;
				}
				return 0;
			}
			set {
				if (!_cache) {
					Cache();
				}
				if (_length > 0) {
					_mainModule.duration = value;
				}
			}
		}

		//粒子生命周期
		public float startLifetime {
			set {
				if (!_cache) {
					Cache();
				}
				if (_length > 0) {
					_mainModule.startLifetime = value;
				}
			}
		}

		public Vector3 position {
			set {
				transform.position = value;//设置位置
			}
		}

		//统一缩放
		public float scale {
			set {
				transform.localScale = new Vector3(value, value, value);
			}
		}

		//返回已有或新建的ParticleFollow挂件
		public ParticleFollow follow {
			get {
				if (_follow == null) {
					_follow = gameObject.AddComponent<ParticleFollow>();
				}
				return _follow;
			}
		}

		//设置所有粒子起始颜色的alpha
		public float alpha {
			set {
				if (!_cache) {
					Cache();
				}
				if (_length > 0) {
					for (int i = 0; i < _length; i++) {
						Color c = _modules[i].startColor.color;
						c.a = value;
						// Assigning a Color sets a constant start colour, so a gradient or random
						// mode becomes one colour; for example, alpha 0.5 turns (1, 0, 0, 1) into
						// (1, 0, 0, 0.5).
						_modules[i].startColor = c;
					}
				}
			}
		}

		//实体切换方法
		//开关particle
		public void SetActive (bool value) {
			gameObject.SetActive(value);
		}

		//开关特效
		public void SetChildrenActive (bool value) {
			if (!_cache) {
				Cache();
			}
			for (int i = 0; i < _length; i++) {
				particles[i].gameObject.SetActive(value);
			}
		}

		//进入视角开始播放主特效
		public void PlayInCamera () {
			if (!_cache) {
				Cache();
			}
			if (Pools.InCameraAndFPSOK(transform.position, Culling.Camera15) && _length > 0) {
				_main.gameObject.SetActive(true);
			}
		}

		//关闭单个特效
		public void Stop () {
			if (!_cache) {
				Cache();
			}
			if (gameObject.activeSelf && _length > 0) {
				// Deactivating removes live particles at once, while StopFade lets them die out.
				_main.gameObject.SetActive(false);
			}
		}

		//关闭单个粒子次特效逐渐消失
		public void StopFade () {
			if (!_cache) {
				Cache();
			}
			if (gameObject.activeSelf && _length > 0) {
				_main.Stop(true, ParticleSystemStopBehavior.StopEmitting);//停止发射 已有粒子自然消失
			}
		}
	}
}
