/*
 * Shows a full-screen animation for a unit's creation or level-up, for either an IUnit or an
 * IKing. A static Create overload picks the UI asset and clip name from the UnityAnimType and
 * stores the unit. When the view loads, ViewDidLoad adds a close catcher, places two copies of the
 * unit's model, then fills the labels and a progress bar from the player's profile. While the clip
 * plays, Update rewrites the counter from the bar's scale. Clicks and the Android escape key go to
 * ButtonCloseClick, which first jumps the clip to its end and, on a later click, hides the view.
 */
using System;
using UnityEngine;

using obneto.game.tcp.pro;
using obneto.game.ls;
using obneto.game.model;

namespace obneto.game
{
	public class UISoldierAnim : UICtrl
	{
		/// <summary>
		/// Seconds, measured in real time, that must pass after a skip-to-end click before another
		/// click may hide the view.
		/// </summary>
		private const float AnimFastEndDelay = 0.5f;

		private IUnit isoldier = null;
		private global::msgmodel.Soldier psoldier = null;

		private IKing iking = null;
		private global::msgmodel.King pking = null;

		/// <summary>
		/// Set by Create and passed to the data setup; it picks the fill mode for the bar and
		/// labels.
		/// </summary>
		private UnityAnimType animType;

		private Animation anim;
		/// <summary>
		/// Real-time stamp of the last skip-to-end click; it stays 0 until one happens.
		/// </summary>
		private float animFastendDelayStart;
		
		/// <summary>
		/// tiaoNum is the count the bar ends at, tiaoMax the amount needed; Update and the fill
		/// amount both divide by or scale with tiaoMax.
		/// </summary>
		private int tiaoNum;
		private int tiaoMax;

		private Transform tiaoTf;
		private UILabel tiaoTxt;

		private const int Type_Soldier = 0;
		private const int Type_King = 1;
		/// <summary>
		/// Chooses between the soldier and king paths in ViewDidLoad, GetPath and ButtonCloseClick.
		/// The soldier Create does not set it, so it keeps its default 0, which is Type_Soldier.
		/// </summary>
		private int type;

		private string animName;
		
		public static UISoldierAnim Create(IUnit soldier, UnityAnimType type)
		{
            // Any type other than Create or LevelUp keeps the creation asset, and animName then
            // stays null.
            AssetName assetName = MainUI.ui_soldierinfo_hecheng_anim;
			if (type == UnityAnimType.Create) {
				assetName = MainUI.ui_soldierinfo_hecheng_anim;
			} else if (type == UnityAnimType.LevelUp) {
				assetName = MainUI.ui_soldierinfo_shengji_anim;
			}

			UISoldierAnim uictrl = UICtrl.Create<UISoldierAnim>(assetName);
			if (type == UnityAnimType.Create) {
				uictrl.animName = "bingzhong_hecheng";
			} else if (type == UnityAnimType.LevelUp) {
				uictrl.animName = "bingzhong_shengji";
			}

			uictrl.isoldier = soldier;
			uictrl.animType = type;

			// The Android back key acts like a click, so it also skips first and closes second.
			uictrl.doAndroidKeyEscape = () => {
				uictrl.ButtonCloseClick(null);
			};
            return uictrl;
		}

		public static UISoldierAnim Create(IKing iking, UnityAnimType type)
		{
			AssetName assetName = MainUI.ui_soldierinfo_hecheng_anim;
			if (type == UnityAnimType.Create) {
				assetName = MainUI.ui_soldierinfo_hecheng_anim;
			} else if (type == UnityAnimType.LevelUp) {
				assetName = MainUI.ui_soldierinfo_shengji_anim;
			}
			
			UISoldierAnim uictrl = UICtrl.Create<UISoldierAnim>(assetName);
			if (type == UnityAnimType.Create) {
				uictrl.animName = "bingzhong_hecheng";
			} else if (type == UnityAnimType.LevelUp) {
				uictrl.animName = "bingzhong_shengji";
			}

			uictrl.iking = iking;
			// pking is looked up now because the level-up setup reads its level to index
			// upgradeChip and fill the labels.
			uictrl.pking = UserManager.GetUserProfile().GetPKingbyItemid(iking.shortId);
			
			uictrl.animType = type;
			uictrl.type = Type_King;

			uictrl.doAndroidKeyEscape = () => {
				uictrl.ButtonCloseClick(null);
			};
			return uictrl;
		}

		public override void ViewDidLoad()
		{
			// Order matters: AnimLogic needs type set for GetPath, and the data setup assigns
			// tiaoTf and tiaoTxt, which Update reads on later frames.
			this.InitButtons();
			this.AnimLogic();
			if (this.type == Type_King) {
				this.InitKingUIData(this.animType);
			} else if (this.type == Type_Soldier) {
				this.InitSoldierUIData(this.animType);
			}
			Debugger.Log("End init");
		}

		private void InitKingUIData(UnityAnimType animType)
		{
			this.tiaoTf = this.Find("anim/tiao/tiao");
			this.tiaoTxt = this.Find("anim/tiao/shu").GetComponent<UILabel>();
			
			global::msgmodel.UserProfile up = UserManager.GetUserProfile();
			
			IItem item = ProtoItemManager.getIItem<IItem>(this.iking.chipItem);
			global::msgmodel.Item pitem = up.GetPItembyItemid(item.shortId);
			
			int itemnum = 0;
			if (pitem != null) {
				itemnum = pitem.num;
			}

			// For creation the bar is full, because tiaoNum equals tiaoMax, the chips this king
			// costs.
			if (!string.IsNullOrEmpty(item.smallIcon)) {
				UISprite tiaoIcon = this.Find("anim/tiao/icon").GetComponent<UISprite>();
				tiaoIcon.spriteName = item.smallIcon;
			}
			
			Transform txtTf = this.Find("anim/txt/");
			if (animType == UnityAnimType.Create) {
				txtTf.Find("txt").GetComponent<UILabel>().text = "恭喜获得新队长！";
				txtTf.Find("bingzhong_name").GetComponent<UILabel>().text = LanguageUtil.GetText(this.iking.name);
				this.tiaoMax = this.iking.chipNum;
				this.tiaoNum = this.tiaoMax;
			} else if (animType == UnityAnimType.LevelUp) {
				// pking.level is already the new level: the labels show level-1 as the old value
				// and level as the new one, and upgradeChip is indexed by level-1.
				this.tiaoMax = this.iking.upgradeChip[this.pking.level-1];
				this.tiaoNum = itemnum;
				
				Transform kingTf = txtTf.Find("guowang");
				txtTf.Find("xiaobing").gameObject.SetActive(false);
				kingTf.gameObject.SetActive(true);

				kingTf.Find("level/level_shu").GetComponent<UILabel>().text = (this.pking.level-1) + string.Empty;
				kingTf.Find("level/level_jiashu").GetComponent<UILabel>().text = this.pking.level + string.Empty;

				kingTf.Find("jineng/jineng_shu").GetComponent<UILabel>().text = (this.pking.level-1) + string.Empty;
				kingTf.Find("jineng/jineng_jiashu").GetComponent<UILabel>().text = this.pking.level + string.Empty;

				IUnit iunit = this.iking.iUnit;
				int curhp = iunit.GetLevelHp(this.pking.level-1);
				kingTf.Find("shengming/shengming_shu").GetComponent<UILabel>().text = curhp + string.Empty;
				kingTf.Find("shengming/shengming_jiashu").GetComponent<UILabel>().text = iunit.GetLevelHp(this.pking.level) + string.Empty;

				// Fill is owned over needed; with 6 chips and 10 needed it is 0.6, and it can go
				// past 1 when more are owned.
				this.tiaoTf.GetComponent<UISprite>().fillAmount = (float)this.tiaoNum/(float)this.tiaoMax;
			}
			
		}

		private void InitSoldierUIData(UnityAnimType animType)
		{
			this.tiaoTf = this.Find("anim/tiao/tiao");
			this.tiaoTxt = this.Find("anim/tiao/shu").GetComponent<UILabel>();
			
			global::msgmodel.UserProfile up = UserManager.GetUserProfile();

			IItem item = ProtoItemManager.getIItem<IItem>(this.isoldier.chipItem);
			global::msgmodel.Item pitem = up.GetPItembyItemid(item.shortId);
			if (!string.IsNullOrEmpty (item.icon)) {
				this.Find("anim/tiao/icon").GetComponent<UISprite>().spriteName = item.smallIcon;
			}

			Transform txtTf = this.Find("anim/txt/");
			if (animType == UnityAnimType.Create) {
				txtTf.Find("bingzhong_name").GetComponent<UILabel>().text = LanguageUtil.GetText(this.isoldier.name);
				this.tiaoMax = this.isoldier.chipNum;
				this.tiaoNum = this.tiaoMax;
			} else if (animType == UnityAnimType.LevelUp) {
				// The soldier record is read only for level-up, so psoldier stays null after a
				// creation.
				this.psoldier = up.GetPSoldierbyItemid(this.isoldier.shortId);
				this.tiaoMax = this.isoldier.upgradeChip[this.psoldier.level-1];
				// A missing item record counts as zero chips.
				this.tiaoNum = pitem!=null?pitem.num:0;
			
				Transform soldierTf = txtTf.Find("xiaobing");
				txtTf.Find("guowang").gameObject.SetActive(false);
				soldierTf.gameObject.SetActive(true);
				soldierTf.Find("level/level_shu").GetComponent<UILabel>().text = (this.psoldier.level-1) + string.Empty;
				soldierTf.Find("level/level_jiashu").GetComponent<UILabel>().text = this.psoldier.level + string.Empty;

				
				int curhp = this.isoldier.GetLevelHp(this.psoldier.level-1);
				soldierTf.Find("shengming/shengming_shu").GetComponent<UILabel>().text = curhp + string.Empty;
				soldierTf.Find("shengming/shengming_jiashu").GetComponent<UILabel>().text = string.Empty+this.isoldier.GetLevelHp(this.psoldier.level);

				int curatk = this.isoldier.GetLevelAtk(this.psoldier.level-1);
				soldierTf.Find("gongji/gongji_shu").GetComponent<UILabel>().text = curatk + string.Empty;
				soldierTf.Find("gongji/gongji_jiashu").GetComponent<UILabel>().text = this.isoldier.GetLevelAtk(this.psoldier.level) + string.Empty;
				
				// Two unit ids get a relabelled attack row: the first only renames it, and the
				// second replaces its numbers with the attack skill's buff.
				if (isoldier.id.Equals("牧师")) {
					soldierTf.Find("gongji/gongji_name").GetComponent<UILabel>().text = "治疗";
				} else if (isoldier.id.Equals("吟游者")) {
					ISkill skill = ProtoItemManager.getIItem<ISkill>(isoldier.attackSkill);
					soldierTf.Find("gongji/gongji_name").GetComponent<UILabel>().text = "攻击提升";
					// The buff is base plus upgrade times (level-1), converted from fixed point,
					// rounded to 2 places and shown as a percentage; with base 0.1, upgrade 0.05
					// and level 3 the old value is 0.2, shown as "20%", and the new one is 0.25,
					// shown as "25%".
					soldierTf.Find("gongji/gongji_shu").GetComponent<UILabel>().text = Math.Round(Lockstep.FixedMath.ToFloat(skill.hitBuffParam) + Lockstep.FixedMath.ToFloat(skill.hitBuffParamUpgrade) * (psoldier.level - 1), 2).ToString("P0");
					soldierTf.Find("gongji/gongji_jiashu").GetComponent<UILabel>().text = Math.Round(Lockstep.FixedMath.ToFloat(skill.hitBuffParam) + Lockstep.FixedMath.ToFloat(skill.hitBuffParamUpgrade) * psoldier.level, 2).ToString("P0");
				}

				this.tiaoTf.GetComponent<UISprite>().fillAmount = (float)this.tiaoNum/(float)this.tiaoMax;
			}
		}

		void Update()
		{
			// The counter is tiaoNum - tiaoMax + (int)(tiaoMax * scale). With tiaoMax 20, tiaoNum
			// 25 and scale 0.5 it shows "15/20"; at scale 1 it reaches tiaoNum.
			if (anim.isPlaying && anim[animName].normalizedTime < 1) {
                tiaoTxt.text = string.Format("{0}/{1}", (this.tiaoNum-this.tiaoMax+(int)(this.tiaoMax*this.tiaoTf.localScale.x)), this.tiaoMax);
			}
		}

		private void AnimLogic() {
			this.anim = GetComponent<Animation>();
			// Both slots load the prefab from GetPath: "bing" is the plain copy and
			// "bingzhong_add" is the highlighted one.
			GameObject prefab = Pools.Load(GetPath()) as GameObject;

			Transform soldierUi = this.Find("anim/bingzhong/bing");
            // The slot is scaled to 160 before instantiating so the model shows at UI size; the
            // child is moved to layer 5 and centred in its slot.
            soldierUi.localScale = new Vector3(160, 160, 160);
			Transform soldieredTf = Pools.InstantiateUI(prefab.transform, soldierUi);
			NGUITools.SetChildLayer(soldieredTf, 5);
			soldieredTf.localPosition = new Vector3(0,0,0);

			soldieredTf.gameObject.GetComponent<HeroFields>().colorInUI = LSData.ConvertColor(0xFF4628);

			GameObject prefab2 = Pools.Load(GetPath()) as GameObject;
			
			Transform soldierUi2 = this.Find("anim/bingzhong_add/bing");
			soldierUi2.localScale = new Vector3(160, 160, 160);
			Transform soldieredTf2 = Pools.InstantiateUI(prefab2.transform, soldierUi2);
			NGUITools.SetChildLayer(soldieredTf2, 5);
			soldieredTf2.localPosition = new Vector3(0,0,0);
			
			HeroFields hf = soldieredTf2.gameObject.GetComponent<HeroFields>();
			hf.colorInUI = LSData.ConvertColor(0xFF4628);

			Material ma = null;
			// One material copy is made from the first blink sprite, switched to the additive
			// shader with _Count 1, then shared by all of them; if there are no blink sprites,
			// none is made.
			for(int i=0;i < hf.blinkSprites.Length; i++) {
				UISprite blinkSprite = hf.blinkSprites[i];
				if (ma == null) {
					ma = new Material(blinkSprite.material);
					ma.shader = Shader.Find("UIEffect/Transparent Colored Additive Count");
					ma.SetFloat("_Count", 1);
				}
                
				blinkSprite.material = ma;
                blinkSprite.gameObject.SetActive(true);
			}
			
			// On the highlighted copy only sprites whose names end in "_wudi" stay active; all
			// others are hidden.
			for (int i = 0; i < hf.sprites.Length; i++) {
				UISprite sprite = hf.sprites[i];
                if (sprite.name.EndsWith("_wudi")) {
                    sprite.gameObject.SetActive(true);
                } else {
                    sprite.gameObject.SetActive(false);
                }
			}
		}

		/// <summary>
		/// Soldiers use their prefab for the named default skin, while kings give their prefab path
		/// directly; any other type returns null.
		/// </summary>
		private AssetName GetPath() {
			if (this.type == Type_Soldier) {
				IUnitSkin skin = ProtoItemManager.getIItem<IUnitSkin>("默认皮肤");
				AssetName prefabpath = this.isoldier.GetPrefabPath(skin);
				return prefabpath;
			} else if (this.type == Type_King) {
				return this.iking.prefabPath;
			}
			return null;
		}

		private void InitButtons()
		{
			// The catcher is 20 units wider and taller than the screen, so taps anywhere, edges
			// included, hit it.
			int w = UI.screenWidth + 20;
			int h = UI.screenHeight + 20;
			GameObject bgGo = new GameObject("bgbutton");
			Transform bgTf = bgGo.transform;
			
			bgGo.layer = (int)PhysicsLayer.UI;
			bgTf.SetParent(this.transform,false);
            bgTf.localPosition = Vector3.zero;
            bgTf.localScale = Vector3.one;
			
			UIWidget bgWidget = bgGo.AddComponent<UIWidget>();
			bgWidget.SetDimensions(w, h);
			bgWidget.depth = 10;
			
			BoxCollider boxCollider = bgGo.AddComponent<BoxCollider>();
			// A trigger box collider sized like the widget lets the full-screen widget take
			// clicks; at depth 10 and stored as _swallowGo, it is the close target.
			boxCollider.isTrigger = true;
			boxCollider.size = new Vector3(w, h);
			
			this._swallowGo = bgGo;
			UIEventListener.Get(bgGo, true).onClick = this.ButtonCloseClick;

            // The unit-name label also closes, since it may sit above the background catcher.
            Transform txtButtonTf = this.Find("anim/txt/bingzhong_name");
            UIEventListener.Get(txtButtonTf.gameObject, true).onClick = this.ButtonCloseClick;
		}

		private void ButtonCloseClick(GameObject go)
		{
			global::msgmodel.UserProfile up = UserManager.GetUserProfile();
			
			IItem item = null;
			if (this.type == Type_King) {
				item = ProtoItemManager.getIItem<IItem>(this.iking.chipItem);
			} else if (this.type == Type_Soldier) {
				item = ProtoItemManager.getIItem<IItem>(this.isoldier.chipItem);
			}

			// The owned chip count is read again at click time to show the final number when the
			// clip is cut short.
			global::msgmodel.Item pitem = up.GetPItembyItemid(item.shortId);
			
			int itemnum = 0;
			if (pitem != null) {
				itemnum = pitem.num;
			}
			
			// First click while playing: show the real count, jump the clip to its end and stamp
			// the time. Once the clip has stopped, a click more than 0.5 s later hides the view;
			// if no skip happened, the stamp is 0, so it hides at once.
			if (this.anim.isPlaying) {
				this.tiaoTxt.text = string.Format("{0}/{1}", itemnum, this.tiaoMax);
                this.tiaoTxt.gameObject.SetActive(true);
				this.anim[this.animName].normalizedTime = 1;
				this.animFastendDelayStart = Time.realtimeSinceStartup;
			} else if (Time.realtimeSinceStartup - this.animFastendDelayStart > AnimFastEndDelay) {
                Hide();
			}
		}
	}
}
