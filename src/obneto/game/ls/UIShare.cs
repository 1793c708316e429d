/*
 * Builds views that are rendered for sharing: Create instantiates the view's asset under the
 * shared root and attaches the typed component, then Capture loads the view, lets the subclass
 * fill it in ViewDidLoad and asks the root to capture it with the localized description.
 * UIShare<T> caches its info component during loading, so ViewDidLoad can read it.
 */
using obneto.game.model;
using obneto.game.tcp.pro;
using msgmodel;
using UnityEngine;

namespace obneto.game.ls
{
	public class UIShare : MonoBehaviour
	{
		public UIShare()
		{
			// 构造函数
		}

		public static T Create<T>(string path, string des) where T : UIShare
		{
			ShareUIRoot uiroot=ShareUIRoot.root;
			Transform chartAni = uiroot.InstantiateUI(path);
			// Returns null when the asset could not be instantiated.
			if (!chartAni)
			{
				return null;
			}
			T ui=NGUITools.AddMissingComponent<T>(chartAni.gameObject);
			ui.OnCtor(path,uiroot,des);
			return ui;
		}

		public static T Create<T>(AssetName path, string des) where T : UIShare
		{
			ShareUIRoot uiroot=ShareUIRoot.root;
			Transform chartAni = uiroot.InstantiateUI(path);
			if (!chartAni)
			{
				return null;
			}
			T ui=NGUITools.AddMissingComponent<T>(chartAni.gameObject);
			// The asset name is turned into a path string, so OnCtor gets the same kind of input
			// as the string overload.
			ui.OnCtor(Bundle.ToAssetName(null,path),uiroot,des);
			return ui;
		}

		#region 成员

		private ShareUIRoot _root;

		private string _des;

		#endregion

		public virtual void OnCtor(string path, ShareUIRoot root, string des)
		{
			_root=root;
			_des=LSData.Local(des);
		}

		public void Capture()
		{
			// The view is built synchronously here, so any fields a subclass reads in ViewDidLoad
			// must be set before Capture.
			DoLoadView();
			_root.Capture(_des);
		}

		protected virtual void DoLoadView()
		{
			LoadView();
			DoViewDidLoad();
		}

		protected virtual void LoadView()
		{
			
		}

		protected virtual void DoViewDidLoad()
		{
			ViewDidLoad();
		}

		protected virtual void ViewDidLoad()
		{
			
		}

		protected void SetQRTex(UITexture uiTex)
		{
			UserProfile profile=UserManager.GetUserProfile();
			// Without a profile the URL is built from "none" and 0.
			string name="none";
			ulong guid=0;
			if(profile!=null){
				name=profile.name;
				guid=profile.player_guid;
			}
			string shareUrl=IUShareSDK.GetShareURL(name,guid,0,0);
			Texture2D tex=obneto.game.tcp.pro.QRUtil.GenQR(shareUrl,256,256);
			uiTex.mainTexture=tex;
		}

		protected void SetBg(IScene iScene,UITexture bg)
		{
		}
	}



	public class UIShare<T> : UIShare where T : MonoBehaviour
	{
		protected T _info;

		public T info
		{
			get { return _info; }
		}

		protected override void LoadView()
		{
			base.LoadView();
			_info=gameObject.GetComponent<T>();
		}
		
	}
}
