/*
 * Fills the match-result share image: after Create, callers set iScene and curLadder and pass the
 * result with SetResult, then Capture runs ViewDidLoad. It draws the player's ladder and profile,
 * the placement and the trophy for the given value, then either a score with honor icons or the
 * isChiji layout.
 */
using System.Collections.Generic;
using obneto.game.model;
using obneto.game.tcp.pro;
using UnityEngine;

namespace obneto.game.ls
{
	public class UIShareZhandoujieshu : UIShare<UIShareZhandoujieshuInfo>
	{
		public static void Test()
		{
			UIShareZhandoujieshu ui=Create();
			ui.curLadder=ProtoItemManager.getIItem<ILadder>("塑料");
			// Fills a fixed sample result with three honors looked up by key.
			ui._result=new TestResult
			{
				fenshu="100",
				isChiji=true,
				mingci=0,
				honors=new List<IBattleHonor>
				{
					ProtoItemManager.getIItem<IBattleHonor>("战斗荣誉-第一滴血"),
					ProtoItemManager.getIItem<IBattleHonor>("战斗荣誉-积分最高"),
					ProtoItemManager.getIItem<IBattleHonor>("战斗荣誉-拿过五杀"),
				},
			};
			ui.iScene=ProtoItemManager.getIItem<IScene>("塑料关卡-1");
			ui.Capture();
		}

		#region base

		public IScene iScene;

		public ILadder curLadder;
		
		public static UIShareZhandoujieshu Create()
		{
			return UIShare.Create<UIShareZhandoujieshu>(BattleLSScene.share_ui_zhandoujieshu,"炫耀排名正文");
		}

		private class TestResult : IShareBattleResult
		{
			public string fenshu{get;set;}
			
			public List<IBattleHonor> honors{get;set;}
			
			public bool isChiji{get;set;}
			
			public int mingci{get;set;}
		}

		private IShareBattleResult _result;

		private int _duanwei;

		/// <summary>
		/// Must be called before Capture, since ViewDidLoad reads both values.
		/// </summary>
		public void SetResult(IShareBattleResult result,int duanwei)
		{
			_result=result;
			_duanwei=duanwei;
		}

		protected override void ViewDidLoad()
		{
			SetBg(iScene,_info.bg);
			_info.logo.mainTexture=_info.langLogo.texture;
			SetQRTex(_info.erweima);
			if(curLadder==null)
			{
				// With no ladder set, a fixed default ladder is used.
				curLadder=ProtoItemManager.getIItem<ILadder>("塑料");
			}
			_info.userDuanweiIcon.spriteName=curLadder.icon;
			_info.userDuanweiName.text=LSData.Local(curLadder.name);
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

			int mindci_index=_result.mingci;
			UILSZhanliyilanNinde.SetJiangbei(_duanwei,_info.jiangbei);
			_info.mingci.text=LSData.Local("第   {0}   名",mindci_index);
			// isChiji picks one of two layouts: the score node with the honor grid, or the
			// alternate score label with the extra node.
			_info.fenshuNode.SetActive(!_result.isChiji);
			_info.chijiFenshu.SetActive(_result.isChiji);

			_info.chengjiuGrid.gameObject.SetActive(!_result.isChiji);
			_info.chijiDajidali.SetActive(_result.isChiji);
			if(_result.isChiji)
			{
				_info.chijiFenshuLabel.text=_result.fenshu;
				// In the isChiji layout the extra node is further limited to placements of 1 or
				// less.
				_info.chijiDajidali.SetActive(mindci_index<=1);
			}else{
				_info.fenshu.text=_result.fenshu;
				// The prefab is hidden first, so nothing shows when there are no honors; the first
				// honor reuses the prefab itself, and each later honor clones it under the same
				// parent before the grid is laid out.
				_info.chengjiuPrefab.SetActive(false);
				for(int i=0;i<_result.honors.Count;i++)
				{
					IBattleHonor honor=_result.honors[i];
					Transform chengjiu=i==0?
						_info.chengjiuPrefab.transform
						:Pools.InstantiateUI(_info.chengjiuPrefab.transform,_info.chengjiuPrefab.transform.parent);
                    chengjiu.gameObject.SetActive(true);
					chengjiu.GetComponent<UISprite>().spriteName=honor.icon;
				}
				_info.chengjiuGrid.Reposition();
			}
		}

		#endregion
	}
}
