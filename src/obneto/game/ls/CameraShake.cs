/*
 * CameraShake requests one global shake on the frame after it is enabled, and only if its position
 * passes the in-camera and frame-rate check. ExecCameraShake is added to the main camera on first
 * use. It jitters the camera inside a circle whose radius shrinks linearly to zero, then puts the
 * camera back at zero and disables itself. Each Begin restarts both time and radius, replacing any
 * shake in progress.
 */
using UnityEngine;
using PathologicalGames;

namespace obneto.game.ls{
    public class CameraShake : MonoBehaviour {
    	private bool _ready;

    	[SerializeField]
    	private float _time = 0.2f;

    	[SerializeField]
    	private float _radius = 0.2f;//整体抖动幅度
    	
    	void OnEnable () {
    		_ready = true;
    	}

    	void Update () {
    		if (_ready) {//_ready判断是为了 当enabled时 即慢一帧
    			if (Pools.InCameraAndFPSOK(transform.position, Culling.Camera)) {
    				ExecCameraShake.Begin(_time, _radius);//开始摇动处理
    			}
    			_ready = false;//只处理一次
    		}
    	}
    }

    //全局摄像机摇动
    public class ExecCameraShake : MonoBehaviour {
    	private float _maxTime; //新值进入开始执行_time
    	private float _radius; 
    	private float _curTime;

    	private static ExecCameraShake _cameraShake;

    	void Init () {
    		enabled = false;
    	}

    	void Update () {
    		if (_curTime > 0) {
    			//insideUnitCircle 返回半径为 1 的圆内的随机点
    			transform.localPosition = Random.insideUnitCircle * (_radius * _curTime / _maxTime);
    			_curTime -= Time.deltaTime;
    		} else {
    			_curTime = 0;
    			transform.localPosition = Vector3.zero;
    			enabled = false;
    		}
    	}

    	void DoBegin (float time, float radius) {
    		_curTime = _maxTime = time;
    		_radius  = radius;
    		enabled  = true;
    	}

    	private static ExecCameraShake cameraShake {
    		get {
    			if (!_cameraShake) {
    				_cameraShake = Scene.cameraMain.gameObject.AddComponent<ExecCameraShake>();
    				_cameraShake.Init();
    			}
    			return _cameraShake;
    		}
    	}

    	public static void Begin (float time, float radius) {
    		cameraShake.DoBegin(time, radius);
    	}
    }
}
