/*
 * Fills the rank share image: Create instantiates its asset with a description key, callers set
 * curLadder, curStar and iScene, and Capture runs ViewDidLoad, which draws the rank, its stars or
 * star count, the player's profile and the share QR code.
 */
using obneto.game.model;
using obneto.game.tcp.pro;
using UnityEngine;

namespace obneto.game.ls
{
	public class UIShareDuanweishengji : UIShare<UIShareDuanweishengjiInfo>
	{
		public static void Test()
		{
			UIShareDuanweishengji ui=Create();
			ui.curLadder=ProtoItemManager.getIItem<ILadder>("塑料");
			ui.curStar=3;
            ui.iScene=ProtoItemManager.getIItem<IScene>("塑料关卡-1");
			ui.Capture();
		}
		
		public IScene iScene;

		public ILadder curLadder;

		public int curStar;

		public static UIShareDuanweishengji Create()
		{
			return UIShare.Create<UIShareDuanweishengji>(BattleLSScene.share_ui_duanweishengji,"炫耀段位正文");
		}

		protected override void ViewDidLoad()
		{
			_info.logo.mainTexture=_info.langLogo.texture;
			// A negative needStar switches to a numeric star count instead of star slots.
			bool isXingCount=curLadder.needStar<0;
			_info.xingCountNode.SetActive(isXingCount);
			_info.xing5Node.gameObject.SetActive(!isXingCount);
			if(isXingCount)
			{
				_info.xingCount.text=curStar.ToString();
			}else{
				for(int i=0;i<_info.xing5DiList.Length;i++)
				{
					// Slots beyond needStar are hidden and slots below curStar are filled; with
					// needStar 4 and curStar 2, slots 0-3 show and 0-1 are filled.
					if(i<curLadder.needStar)
					{
						_info.xing5DiList[i].SetActive(true);
						if(i<curStar)
						{
							_info.xing5XingList[i].SetActive(true);
						}else{
							_info.xing5XingList[i].SetActive(false);
						}
					}else{
						_info.xing5DiList[i].SetActive(false);
					}
				}
				_info.xing5Node.Reposition();
			}
			_info.duanweiIcon.spriteName=curLadder.bigIcon;
			for(int i=0;i<_info.duanweiNum.Length;i++)
			{
				// smallLevel is one-based here, so level 1 shows duanweiNum[0].
				_info.duanweiNum[i].SetActive(i==curLadder.smallLevel-1);
			}
			_info.duanweiName.text=LSData.Local(curLadder.name);
			// user
			_info.userDuanweiIcon.spriteName=curLadder.icon;
			_info.userDuanweiName.text=LSData.Local(curLadder.name);
			// A smallLevel of 0 or less hides the level label.
			if(curLadder.smallLevel>0)
			{
				_info.userDuanweiLevel.text=curLadder.smallLevel.ToString();
			}else{
				_info.userDuanweiLevel.gameObject.SetActive(false);
			}
			msgmodel.UserProfile profile=UserManager.GetUserProfile();
			if(profile!=null)
			{
				_info.userName.text=profile.name;
				_info.userIcon.spriteName=profile.header;
			}
			SetQRTex(_info.erweima);
			SetBg(iScene,_info.bg);
		}
	}
}
