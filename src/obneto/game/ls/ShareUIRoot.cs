/*
 * Keeps one persistent off-screen UI root for share screens. Callers instantiate share UI under
 * it. Capture then waits for the end of the frame, saves a screenshot as a PNG in the persistent
 * data folder, and passes its path and the text to a native share call. Afterwards it destroys
 * every child UI.
 */
using System.Collections;
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 炫耀图的界面根：一个不在屏幕上的 UI Root(uiroot_share)，分享界面放在它下面，
    /// 截成图后带着说明交给系统分享，然后清掉
    /// </summary>
    public class ShareUIRoot : MonoBehaviour
    {
        private const string CaptureFile = "share.png";
        private static ShareUIRoot _root;

        public static ShareUIRoot root
        {
            get
            {
                // Created on first use and kept across scene loads, so later calls reuse the same
                // root.
                if (_root == null)
                {
                    GameObject go = Object.Instantiate((GameObject)Pools.Load(BattleLSScene.share_uiroot));
                    Object.DontDestroyOnLoad(go);
                    _root = NGUITools.AddMissingComponent<ShareUIRoot>(go);
                }
                return _root;
            }
        }

        public Transform InstantiateUI(AssetName path)
        {
            return Add(Pools.Load(path) as GameObject);
        }

        public Transform InstantiateUI(string path)
        {
            return Add(Pools.Load(path) as GameObject);
        }

        Transform Add(GameObject prefab)
        {
            // A failed load returns null instead of an instantiated copy.
            return prefab ? Pools.InstantiateUI(prefab.transform, transform) : null;
        }

        public void Capture(string des)
        {
            StartCoroutine(CaptureAtEndOfFrame(des));
        }

        private IEnumerator CaptureAtEndOfFrame(string des)
        {
            // Waiting for the end of the frame lets rendering finish before the screen is read.
            yield return new WaitForEndOfFrame();
            Texture2D tex = ScreenCapture.CaptureScreenshotAsTexture();
            System.IO.File.WriteAllBytes(Application.persistentDataPath + "/" + CaptureFile, tex.EncodeToPNG());
            Destroy(tex);
            using (AndroidJavaClass jc = new AndroidJavaClass("com.ralratec.MainActivity"))
            {
                jc.CallStatic("shareImage", Application.persistentDataPath + "/" + CaptureFile, des);
            }
            // Clears the share UI so the next share starts empty.
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}
