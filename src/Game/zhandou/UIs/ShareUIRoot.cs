using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 分享截图用的界面根 (battle/share 的 uiroot_share): 分享界面 (战斗结算, 段位升级的炫耀) 摆在它下面,
    /// 截屏存成图片后弹出分享菜单, 然后收起
    /// </summary>
    public class ShareUIRoot : MonoBehaviour
    {
        private static ShareUIRoot _root;

        public static ShareUIRoot root
        {
            get
            {
                if (_root == null)
                {
                    GameObject prefab = Pools.Load(BattleLSScene.share_uiroot) as GameObject;
                    GameObject go = prefab ? Instantiate(prefab) : new GameObject("uiroot_share");
                    _root = NGUITools.AddMissingComponent<ShareUIRoot>(go);
                }
                return _root;
            }
        }

        public Transform InstantiateUI(AssetName assetName)
        {
            return Pools.InstantiateUI(assetName, transform);
        }

        public Transform InstantiateUI(string bundleName)
        {
            GameObject prefab = Pools.Load(bundleName) as GameObject;
            return prefab ? prefab.transform.InstantiateUI(transform) : null;
        }

        /// <summary>截图保存的地方</summary>
        public static string capturePath
        {
            get { return Application.temporaryCachePath + "/share.png"; }
        }

        /// <summary>
        /// 截下摆好的分享界面, 分享出去 (des 为分享的文字), 收起分享界面
        /// </summary>
        public void Capture(string des)
        {
            ScreenCapture.CaptureScreenshot(capturePath);
            msgmodel.UserProfile profile = UserManager.GetUserProfile();
            if (profile != null)
            {
                IUShareSDK.GetInstace.ShowShareMenuOnWebpage(Const.ServerId, profile.name, profile.player_guid, des,
                    LSData.Local("分享链接标题"), ShareGetType.None, 0);
            }
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}
