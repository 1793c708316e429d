/*
 * Plays a reward-box opening, revealing one reward card per tap, then a summary grid of every
 * reward, then closing on a final tap. Create sorts the rewards and stores them along with the box
 * color. ViewDidLoad binds the scene objects, fills in the first card and starts its clip. Each
 * tap on a full-screen collider runs ButtonCloseClick, a state machine over statIndex and
 * cardIndex. If a clip is still running, the tap skips it to its end; otherwise it shows the next
 * card or the grid. For item rewards, a static map built once from unit, king and skin data turns
 * a chip item into its unit, king or skin, which sets the progress target.
 */
namespace obneto.game
{
	using System;
	using UnityEngine;
	using msgmodel;
	using System.Collections.Generic;
	using obneto.game;
	using obneto.game.model;
	using obneto.game.tcp.pro;

	public class UIOpenboxAnimColor : UICtrl
	{
		/// <summary>
		/// Sorted in Create and read by cardIndex, both for single cards and for the summary grid.
		/// </summary>
		List<Reward> listreward;
		Animation anim;
		/// <summary>
		/// Stat_Open covers the first card, Stat_Jump each later card, Stat_End the summary grid,
		/// and in Stat_Finish the next tap closes the screen.
		/// </summary>
		const int Stat_Open = 0;
		const int Stat_Jump = 1;
		const int Stat_End = 2;
		const int Stat_Finish = 3;
		/// <summary>
		/// Open clips play for the first card and Jump clips for later ones; the plain, _zi and
		/// _cheng variants match white/blue (or non-item), purple and orange cards.
		/// </summary>
		const string Anim_Open = "baoxiang";
		const string Anim_Open_zi = "baoxiang_shishika";
		const string Anim_Open_cheng = "baoxiang_chuanqika";
		const string Anim_Jump = "baoxiang_dian";
		const string Anim_Jump_zi = "baoxiang_shishika_dian";
		const string Anim_Jump_cheng = "baoxiang_chuanqika_dian";
		const string Anim_End = "baoxiang_jiesuan";
		/// <summary>
		/// Clip chosen for the current card; taps check it and fast-forward it.
		/// </summary>
		string animPlaying;
		UISprite cardIconSprite;
		UISprite tiaoSprite;
		UISprite tiaoiconSprite;
		UILabel destxtLabel;
		UILabel tiaonumLabel;
		UILabel cardNameLabel;
		UILabel cardNumLabel;
		UILabel rewardNumLabel;
		GameObject tiao;
		GameObject tiaoguang;
		UIGrid grid;
		Transform endshowtf;
		Transform cardWhite;
		Transform cardBule;
		Transform cardPurple;
		Transform cardOrange;
		Dictionary<int,float> animTime;
		int statIndex;
		/// <summary>
		/// Index of the next reward to show; it is already one past the visible card once
		/// UpdateUIDataonJump returns.
		/// </summary>
		int cardIndex;
		/// <summary>
		/// Default icon size, captured on the first ResetSpritWHBySkin call while tempW is still 0.
		/// </summary>
		int tempW;
		int tempH;
		BoxColor boxcolor;
		private UserProfile user;
		/// <summary>
		/// When set, it is marked done and cleared as the screen closes.
		/// </summary>
		public AsyncOperation ShowByAsync = null;
		private AnimProgressBar animPro;
		const int skinW=110;
		const int skinH=110;
		/// <summary>
		/// Maps a chip item shortId to the shortId of the unit, king or unit skin it belongs to.
		/// </summary>
		private static Dictionary<int,int> _ichipid2iunitiking;

		public static UIOpenboxAnimColor Create(List<Reward> list,BoxColor color)
		{
			// Built lazily on the first Create and shared by every later instance.
			if (_ichipid2iunitiking == null) SetIchiptoIunitIking();
			UIOpenboxAnimColor uictrl = UICtrl.Create<UIOpenboxAnimColor>("ui/store/ui_baoxiang_color");
			// Sorts in place, so the card order and the grid order both follow the sorted order.
			RewardsListSort(list);
			uictrl.listreward = list;
			uictrl.boxcolor=color;
			// The Android back key acts exactly like a tap.
			uictrl.doAndroidKeyEscape = ()=>
			{
				uictrl.ButtonCloseClick(null);
			};
			return uictrl;
		}

		/// <summary>根据顺序对道具物品奖励排序</summary>
		private static void RewardsListSort(List<Reward> list)
		{
			// Key is (int)type, plus color*100 for items; two items of the same type with colors 1
			// and 3 get keys t+100 and t+300, so the lower color comes first.
			list.Sort((Reward x, Reward y) => {
				int X = 0, Y = 0;
				X = (int)x.type;
				Y = (int)y.type;
				if (x.type == RewardType.RewardItem)
				{
					IItem item = ProtoItemManager.getIItem<IItem> (x.id);
					X += item.color * 100;
				}
				if (y.type == RewardType.RewardItem)
				{
					IItem item = ProtoItemManager.getIItem<IItem> (y.id);
					Y += item.color * 100;
				}
				return X - Y;
			});
		}

		public override void ViewDidLoad() 
		{
			this.animPro = GetComponent<AnimProgressBar>();
			user = UserManager.GetUserProfile();
			animTime = new Dictionary<int, float>()
			{
				{Stat_Open,0.5f},
				{Stat_Jump,0.5f},
				{Stat_End,0.5f}
			};
			// Order matters: InitButtons finds the objects that UpdateUIDataonJump fills, and
			// UpdateUIDataonJump sets animPlaying, which AnimLocig then plays.
			InitButtons ();
			UpdateUIDataonJump();
			AnimLocig ();
		}

		void InitButtons() 
		{
			// Builds an invisible widget and trigger collider 20 units larger than the screen on
			// layer 5 (Unity's UI layer), so a tap anywhere reaches ButtonCloseClick.
			int w = UI.screenWidth + 20, h = UI.screenHeight + 20;
			GameObject bg = new GameObject ("bgbutton");
			Transform trans = bg.transform;
			bg.layer = 5;
			trans.SetParent (this.transform, false);
			trans.localPosition = Vector3.zero;
			trans.localScale = Vector3.one;
			UIWidget widget = bg.AddComponent<UIWidget> ();
			widget.SetDimensions (w, h);
			widget.depth = 10;
			BoxCollider boxcollider = bg.AddComponent<BoxCollider>();
			boxcollider.isTrigger=true;
			boxcollider.size=new Vector3(w,h);
			_swallowGo = bg;
			UIEventListener.Get (bg, true).onClick = ButtonCloseClick;

			// Under each animation group, activates only the child named for this box color.
			Find ("anim/bx/" + BoxUtil.GetBoxGoName (boxcolor)).gameObject.SetActive(true);
			Find ("anim/bx_dian/" + BoxUtil.GetBoxGoName (boxcolor)).gameObject.SetActive(true);
			Find ("anim/bx_chuanqika/" + BoxUtil.GetBoxGoName (boxcolor)).gameObject.SetActive(true);
			Find ("anim/bx_dian_chuanqika/" + BoxUtil.GetBoxGoName (boxcolor)).gameObject.SetActive(true);
			Find ("anim/bx_jiesuan/" + BoxUtil.GetBoxGoName (boxcolor)).gameObject.SetActive(true);

			cardNumLabel=Find("anim/ka_shu/shu").GetComponent<UILabel>();
			cardWhite=Find("anim/ka/bai");
			cardBule=Find("anim/ka/lan");
			cardPurple=Find("anim/ka_shishi");
			cardOrange=Find("anim/ka_chuanqi");
            tiao = Find("anim/tiao").gameObject;
			tiaoguang = Find("anim/tiao/tiao_guang").gameObject;
			tiaoSprite = tiao.transform.Find("tiao").GetComponent<UISprite>();
			tiaonumLabel =tiao.transform.Find("shu").GetComponent<UILabel>();
			tiaoiconSprite = tiao.transform.Find("icon").GetComponent<UISprite>();
			grid = Find("anim/ka_jiesuan_grid").GetComponent<UIGrid>();
			destxtLabel=Find("anim/txt").GetComponent<UILabel>();
			rewardNumLabel=Find("anim/shu").GetComponent<UILabel>();
			endshowtf=grid.transform.Find("ka_jiesuan");
        }

		void UpdateUIDataonJump()
		{
			//每次开云的逻辑，以cardIndex为下标来查找奖励列表
			if(cardIndex>=listreward.Count) return;
			Reward reward=listreward[cardIndex];
			//动画表现
			animPlaying=GetPlayingAnim(reward);
			// Shows how many cards remain after this one; with 5 rewards, the first card shows
			// 5-0-1 = 4.
			cardNumLabel.text=(listreward.Count-cardIndex-1)+"";
			//卡牌信息
			cardIconSprite.spriteName=TopResoures.GetBoxrewardIcon(reward,cardIconSprite);
			ResetSpritWHBySkin(cardIconSprite,reward);
			cardNameLabel.text=GetLabelname(reward);
			//聚佛之光和进度文字
			//根据对应item的情况判断是否播放聚佛之光动画
			//根据reward类型赋值提示文字的显示情况
			bool showHeCheng = false;
			bool showShengji = false;
			// The chip resolves to a unit, a king or a skin, in that order. For an owned unit or
			// king, the target is upgradeChip[level-1] (level 2 reads upgradeChip[1]); otherwise
			// it is chipNum. Skins only ever offer synthesis.
			if(reward.type==RewardType.RewardItem)
			{
				IItem iitem= ProtoItemManager.getIItem<IItem>(reward.id);
				Item pitem = user.GetPItembyItemid (iitem.shortId);
				// The indexer throws if the item is not a mapped chip, so every item reward must
				// be a chip.
				int iunitid = _ichipid2iunitiking[iitem.shortId];//工程碎片id映射兵的Id
				IUnit iunit = ProtoItemManager.getIItem<IUnit> (iunitid);
				int maxValue = 0; 
				if(iunit == null){
					IKing iking = ProtoItemManager.getIItem<IKing> (iunitid);
					if (iking == null) {
						IUnitSkin iunitskin = ProtoItemManager.getIItem<IUnitSkin> (iunitid);
						UnitSkin pskin = user.GetPUniyskinbyItemid (iunitskin.shortId);
						maxValue = iunitskin.chipNum;
						showHeCheng = (pskin == null && pitem.num >= maxValue);
					} else {
						King pking = user.GetPKingbyItemid(iking.shortId);//已经获得的兵
						maxValue=pking != null ? iking.upgradeChip[pking.level - 1] : iking.chipNum;
						showShengji = pking != null && pking.level < iking.levelMax && pitem.num >= maxValue;	
						showHeCheng = (pking == null && pitem.num >= maxValue); 	
					}
				}else{
					Soldier psol=user.GetPSoldierbyItemid(iunit.shortId);//已经获得的兵
					maxValue = psol != null ? iunit.upgradeChip[psol.level - 1] : iunit.chipNum;
					showShengji = psol != null && psol.level < iunit.levelMax && pitem.num >= maxValue;	
					showHeCheng = (psol == null && pitem.num >= maxValue); 				
				}
				NGUITools.SetActiveChildren(tiao,true);
				// Animates the bar from the count before this reward up to the current count
				// against the target; holding 12 after gaining 5 with a target of 20 animates 7→12
				// of 20.
				animPro.InitData (pitem.num - reward.num, pitem.num, maxValue);
                tiao.gameObject.SetActive(true);
				tiaoiconSprite.spriteName = iitem.smallIcon;	
			}
			else{
				showHeCheng=false;
				showShengji=false;
				NGUITools.SetActiveChildren(tiao,false);
				tiao.gameObject.SetActive(false);
			}
			rewardNumLabel.text=string.Format("x{0}",reward.num);
			// Incremented afterwards, so GetPlayingAnim sees cardIndex==0 only for the first card.
			cardIndex++;
			destxtLabel.gameObject.SetActive(false);
			destxtLabel.text = string.Empty;
			// The two flags are exclusive, since upgrade requires ownership and synthesis requires
			// none.
			if(showHeCheng)
			{
				destxtLabel.gameObject.SetActive(true);
				destxtLabel.text = LanguageUtil.GetText("可以合成了！");
			}
			if(showShengji)
			{
				destxtLabel.gameObject.SetActive(true);
				destxtLabel.text = LanguageUtil.GetText("可以升级了！");
			}

			tiaoguang.SetActive(showHeCheng || showShengji);
        }

		/// <summary>
		/// Shows only the card frame for the reward's color, rebinds the icon and name to that
		/// frame, and returns the Open clip for the first card or the Jump clip afterwards.
		/// Non-item rewards use the white frame.
		/// </summary>
		private string GetPlayingAnim(Reward reward)
		{
			string playingAnim=Anim_Open;
			if(reward.type==RewardType.RewardItem)
			{
				IItem item=ProtoItemManager.getIItem<IItem>(reward.id);
				cardWhite.gameObject.SetActive (item.colorEnum == EnumColor.White);
				cardBule.gameObject.SetActive (item.colorEnum == EnumColor.Bule);
				cardPurple.gameObject.SetActive (item.colorEnum == EnumColor.Purple);
				cardOrange.gameObject.SetActive (item.colorEnum == EnumColor.Orange);
				if (item.colorEnum == EnumColor.Bule || item.colorEnum == EnumColor.White) {
					if (item.colorEnum == EnumColor.Bule) {
						cardIconSprite = Find("anim/ka/lan/icon").GetComponent<UISprite> ();
						cardNameLabel = Find("anim/ka/lan/name").GetComponent<UILabel> ();
					} else {
						cardIconSprite = Find("anim/ka/bai/icon").GetComponent<UISprite>();
						cardNameLabel = Find("anim/ka/bai/name").GetComponent<UILabel>();
					}
					if(cardIndex==0)
					{
						playingAnim=Anim_Open;
					}
					else
					{
						playingAnim=Anim_Jump;
					}
				}
				if (item.colorEnum == EnumColor.Purple) {
					cardIconSprite = Find("anim/ka_shishi/icon").GetComponent<UISprite>();
					cardNameLabel = Find("anim/ka_shishi/name").GetComponent<UILabel>();
					if(cardIndex==0)
					{
						playingAnim=Anim_Open_zi;
					}
					else
					{
						playingAnim=Anim_Jump_zi;
					}
				}
				if (item.colorEnum == EnumColor.Orange) {
					cardIconSprite = Find("anim/ka_chuanqi/icon").GetComponent<UISprite>();
					cardNameLabel = Find("anim/ka_chuanqi/name").GetComponent<UILabel>();
					if(cardIndex==0)
					{
						playingAnim=Anim_Open_cheng;
					}
					else
					{
						playingAnim=Anim_Jump_cheng;
					}
				}
	
			}
			else
			{
				cardWhite.gameObject.SetActive(true);
				cardBule.gameObject.SetActive(false);
				cardPurple.gameObject.SetActive(false);
				cardOrange.gameObject.SetActive(false);
				cardIconSprite = Find("anim/ka/bai/icon").GetComponent<UISprite>();
				cardNameLabel = Find("anim/ka/bai/name").GetComponent<UILabel>();
				if(cardIndex==0)
				{
					playingAnim=Anim_Open;
				}
				else
				{
					playingAnim=Anim_Jump;
				}
			
			}
			return playingAnim;
		}

		/// <summary>
		/// Returns an empty string for reward types other than item, diamond and gold.
		/// </summary>
		public string GetLabelname(Reward reward)
		{
			string label=string.Empty;
			if(reward.type==RewardType.RewardItem)
			{
				label=LanguageUtil.GetText(ProtoItemManager.getIItem<IItem>(reward.id).name);
			}
			else if(reward.type==RewardType.RewardDiamond)
			{
				label=(LanguageUtil.GetText("钻石"));
			}
			else if(reward.type==RewardType.RewardGold)
			{
				label=(LanguageUtil.GetText("金币"));
			}

			return label;
		}

		/// <summary>
		/// Clones the hidden template endshowtf once per reward into the grid, then hides the
		/// template and lays the grid out.
		/// </summary>
		void UpdateUIDataInEnd()
		{
			//动画在最后显示的逻辑
			for(int i=0;i<listreward.Count;i++)
			{
				Transform tf=Pools.InstantiateUI(endshowtf,grid.transform);
				Reward reward=listreward[i];
				tf.gameObject.SetActive(true);
				Transform showtf=reward.GetShowColorCard(tf);
				showtf.gameObject.SetActive(true);
				UISprite icon=showtf.Find("icon").GetComponent<UISprite>();
				icon.spriteName=TopResoures.GetBoxrewardIcon(reward,icon);
				ResetSpritWHBySkin(icon,reward);
				showtf.Find("name").GetComponent<UILabel>().text=GetLabelname(reward);
				showtf.Find("shu").GetComponent<UILabel>().text=string.Format("x{0}",reward.num);
			}
			endshowtf.gameObject.SetActive(false);
			grid.Reposition();
        }

		private void ResetSpritWHBySkin (UISprite sprite,Reward reward) {
			// The first sprite passed in fixes the default size that later calls restore.
			if(tempW==0)
			{
				tempW=sprite.width;
				tempH=sprite.height;
			}
			sprite.width=tempW;
			sprite.height=tempH;
		
			if(reward.type!=RewardType.RewardItem)return ;
			IItem item= ProtoItemManager.getIItem<IItem>(reward.id);
			// Unit skin items get a fixed 110x110; every other reward keeps the restored default.
			if(item.type!=(int)ItemType.UNITSKIN)return ;
			sprite.width=skinW;
			sprite.height=skinH;
		}

		/// <summary>
		/// A tap while the current clip plays only jumps it to its end. A tap after it ends shows
		/// the next card, or once all cards are shown builds the grid and plays Anim_End. A tap in
		/// Stat_Finish closes the screen.
		/// </summary>
		void ButtonCloseClick(GameObject go)
		{
			// Stops the progress bar animation on every tap.
			animPro.Stop_Anim_SpriteLabel_ProgressBar ();
			if(statIndex==Stat_Open)
			{
				if(anim.IsPlaying(animPlaying))
				{
					anim[animPlaying].normalizedTime=1f;
				}
				else
				{
					if(cardIndex<listreward.Count)
					{
						//每开一次播放一次后面显示卡牌动画，直到display卡里存储卡牌数量等于listreward计数
						UpdateUIDataonJump();
						statIndex=Stat_Jump;
						anim.Play(animPlaying);
					}
					else
					{
						statIndex=Stat_End;
						UpdateUIDataInEnd();
						anim.Play(Anim_End);
					}
					// Returns so that starting a new clip can never fall through into closing.
					return;
				}
			}
			else if(statIndex==Stat_Jump)
			{
				if(anim.IsPlaying(animPlaying))
				{
					anim[animPlaying].normalizedTime=1f;
				}
				else
				{
					if(cardIndex<listreward.Count)
					{
						UpdateUIDataonJump();
						anim.Play(animPlaying);
					}
					else
					{
						statIndex=Stat_End;
						UpdateUIDataInEnd();
						anim.Play(Anim_End);
					}
					return;
				}

			}else if(statIndex == Stat_End){
				if(anim.IsPlaying(animPlaying)){
					anim[animPlaying].normalizedTime=1f;
					statIndex = Stat_Finish;
				}
			}
			// Reached either after Update sets Stat_Finish, or in the same tap when the Stat_End
			// branch sets it.
			if(statIndex==Stat_Finish)
			{
				Hide();
				if (ShowByAsync != null) {
					ShowByAsync.SetDone ();
					ShowByAsync = null;
				}
				// Notifies UIMainGuide with event 0 after the screen is hidden.
				UIMainGuide.OnEvent (0);
			}
		}

		/// <summary>
		/// Fetches the Animation once and plays the first card's clip.
		/// </summary>
		void AnimLocig()
		{
			if(anim==null)
			{
				anim=GetComponent<Animation>();
				anim.Play(animPlaying);
			}
		}

		void Update()
		{
			// Once no clip plays in Stat_End, the next tap closes the screen.
			if(statIndex==Stat_End && ! anim.isPlaying)
			{
				statIndex=Stat_Finish;
			}
		}

		/// <summary>
		/// Replaces the map with a new one. Entries without chipItem are skipped, and Add throws if
		/// two units, kings or skins share a chip item.
		/// </summary>
		public static void SetIchiptoIunitIking()
		{
			_ichipid2iunitiking = new Dictionary<int, int> ();
			List<IUnit> iunits = ProtoItemManager.getGroup<List<IUnit>> ("IUnits");
			for (int i = 0; i < iunits.Count; i++) {
				if(string.IsNullOrEmpty(iunits[i].chipItem))continue;
				IItem iitem = ProtoItemManager.getIItem<IItem> (iunits [i].chipItem);
				_ichipid2iunitiking.Add (iitem.shortId, iunits [i].shortId);
			}
			List<IKing> iKings = ProtoItemManager.getGroup<List<IKing>> ("IKings");
			for (int i = 0; i < iKings.Count; i++) {
				if(string.IsNullOrEmpty(iKings[i].chipItem))continue;
				IItem iitem = ProtoItemManager.getIItem<IItem> (iKings [i].chipItem);
				_ichipid2iunitiking.Add (iitem.shortId, iKings [i].shortId);
			}
			List<IUnitSkin> iUnitSkins = ProtoItemManager.getGroup<List<IUnitSkin>> ("IUnitSkins");
			for (int i = 0; i < iUnitSkins.Count; i++) {
				if(string.IsNullOrEmpty(iUnitSkins[i].chipItem))continue;
				IItem iitem = ProtoItemManager.getIItem<IItem> (iUnitSkins [i].chipItem);
				_ichipid2iunitiking.Add (iitem.shortId, iUnitSkins [i].shortId);
			}
		}
	}
}
