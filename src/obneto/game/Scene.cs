/*
 * Scene part with its own camera and static, lazily cached lookups of the main camera and of all
 * cameras.
 */
using UnityEngine;


namespace obneto.game
{
    public class Scene : Logic
    {
        private static Camera _cameraMain;
        public Camera camera { get; protected set; }

        private static Camera[] _cameraList;

        /// <summary>
        /// Unity's bool test treats a destroyed camera as false. A missing or destroyed cache
        /// refetches Camera.main and drops the camera list so that list is rebuilt too.
        /// </summary>
        public static Camera cameraMain {
            get {
                if (!_cameraMain)
                {
                    _cameraMain = Camera.main;
                    _cameraList = null;
                }
                return _cameraMain;
            }
        }

        public static Camera[] cameraList
        {
            get
            {
                if(_cameraList == null)
                {
                    _cameraList = Camera.allCameras;
                }
                return _cameraList;
            }
        }
    }
}
