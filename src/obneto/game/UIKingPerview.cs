/*
 * Shows a preview popup for one king item and lets the player buy or upgrade it. Create picks one
 * of two layouts, stores the options and calls Initdata, which loads the item definition and the
 * player's owned copy. ViewDidLoad reads those fields to work out costs and whether the action is
 * affordable. It then fills every label, the material bar, the stats and the skill text, shows
 * exactly one action button and builds the model. The buy and upgrade buttons send a TCP request;
 * on success the popup hides and the caller's callback runs.
 */
using System;
using UnityEngine;
using obneto.game.model;
using obneto.game.ls;
using obneto.game.tcp.pro;
using msgmodel;
using Lockstep;

namespace obneto.game
{
    /// <summary>
    /// Popup controller whose state is filled by Create and Initdata and read by ViewDidLoad and
    /// the click handlers.
    /// </summary>
    public class UIKingPerview : UICtrl
    {
        /// <summary>
        /// Static definition of the king, resolved from the item id passed to Create.
        /// </summary>
        private IKing iking;
		/// <summary>
		/// The player's owned copy; null when the king is not owned, and most display branches
		/// switch on that.
		/// </summary>
		private msgmodel.King pKing;
		private UserProfile user;
		/// <summary>
		/// Invoked after a successful buy or level-up, so the caller can refresh its own view.
		/// </summary>
		private Action _successCallback;
		/// <summary>
		/// When false, ViewDidLoad hides every action button at the end, leaving a read-only
		/// preview.
		/// </summary>
		private bool isShowButn;
		/// <summary>
		/// Optional ready model; when null the prefab named by the king's prefabPath is loaded
		/// instead.
		/// </summary>
		private GameObject skinGo;
		
        public UIKingPerview()
        {
        }

		/// <summary>
		/// Builds and configures the popup; it does not show it, so the caller is expected to call
		/// Show on the result.
		/// </summary>
		public static UIKingPerview Create(string id, System.Action callback,bool ishowbutn=true,GameObject skinGo=null)
        {
			UIKingPerview uictrl = null;
			// The two layouts differ in whether they are meant to carry action buttons; the flag
			// is also kept in isShowButn for ViewDidLoad.
			if(ishowbutn)
			{
           	 	uictrl = UICtrl.Create<UIKingPerview>(MainUI.ui_kinginfo_perview);
			}
			else
			{
				 uictrl = UICtrl.Create<UIKingPerview>(MainUI.ui_peibing_guowang_yulan);
			}
			uictrl.skinGo=skinGo;
			uictrl.Initdata(id,callback);
			uictrl.touchSideRemoveSelf=true;
			uictrl._successCallback = callback;
			uictrl.isShowButn=ishowbutn;
            // Android back key closes the popup the same way as the close button.
            uictrl.doAndroidKeyEscape = () => {
                uictrl.ButtonCloseClick(null);
            };
			return uictrl;
        }
        //初始化数据
        void Initdata(string id, System.Action callback)
        {
            // Must run before ViewDidLoad, which dereferences iking and uses pKing to decide owned
            // versus unowned.
            iking= ProtoItemManager.getIItem<IKing>(id);
			user = UserManager.GetUserProfile();
			pKing=user.GetPKingbyItemid(iking.shortId);
        }
        //界面初始化
        public override void ViewDidLoad()
        {
            // Builds the whole view in one pass: first the costs and the affordable flag, then the
            // labels, then the buttons, then the model.
            var iUnit = iking.iUnit;

			var gd=Find("anim/ban");//底图
			
			var gd_gongjifangyu = gd.Find("gongfangleixing");//攻击防御图标

			var gd_gongjifangyu_gongji = (gd_gongjifangyu.Find("gongjileixing")).GetComponent<UISprite>();
			var gd_gongjifangyu_fangyu = (gd_gongjifangyu.Find("fangyuleixing")).GetComponent<UISprite>();
			
			gd_gongjifangyu_gongji.spriteName = UISoldierPerview.GetAtkDefIcon(iUnit.weaponType, true);
			gd_gongjifangyu_fangyu.spriteName = UISoldierPerview.GetAtkDefIcon(iUnit.armorType, false);
			var bkeshengji = false;
			// The material bar under the description is only visible for type 4 kings.
			var bmanji = iking.type == 4;
			var duserprofile= UserManager.GetUserProfile();
			var iitem=ProtoItemManager.getIItem<IItem>(iking.chipItem);
			var pitem=duserprofile.GetPItembyItemid(iitem.shortId);

			// Unowned kings count as level 0, which sends the level checks below into the
			// below-max branches.
			var llevel=pKing!=null?pKing.level:0;
			var lbaowushuliang=0L;
			var lshengjixuyao=0L;
			// Upgrade gold for an owned king below max comes from upgradeCoin at index level minus
			// one: a level 3 king uses upgradeCoin[2]. Otherwise it is 0, and for unowned kings it
			// is replaced below.
			var lshengjixuyaojinbi =pKing!=null&&pKing.level<iking.levelMax?iking.upgradeCoin[llevel-1]:0;
			var hechegnxuyaojinbi=0L;
			var homebaowu=0L;
			if(pitem!=null)
			{
				lbaowushuliang= pitem.num;
			}

			// Unowned: the costs are acquisition prices, and the king's type picks which single
			// resource decides affordability.
			if(pKing==null)
			{
				lshengjixuyaojinbi=iking.coin;
				lshengjixuyao=iking.chipNum;
				homebaowu=iking.medal;
				hechegnxuyaojinbi=iking.diamond;

				// Type 4 needs enough chips and gold at least the unit's coin value. Types 0, 1
				// and 2 compare gold, diamonds and cups. Type 3 compares chips only. Any other
				// type stays unaffordable.
				if(iking.type==4 && lbaowushuliang>=lshengjixuyao && 
					duserprofile.gold>=iUnit.coin)
				{
					bkeshengji=true;
				}
				else if(iking.type==0 && duserprofile.gold>=lshengjixuyaojinbi)
				{
					bkeshengji=true;
				}
				else if(iking.type==1 && duserprofile.diamond>=hechegnxuyaojinbi)
				{
					bkeshengji=true;
				}
				else if(iking.type==2 && duserprofile.cup>=homebaowu)
				{
					bkeshengji=true;
				}
				else if(iking.type==3 && lbaowushuliang>=lshengjixuyao)
				{
					bkeshengji=true;
				}
			}
			else
			{
				// Owned: chips needed come from upgradeChip at index level minus one, and 0 at max
				// level. There the gold cost is also 0, so bkeshengji turns true, but every later
				// use checks the level first.
				lshengjixuyao=llevel<iking.levelMax?iking.upgradeChip[llevel-1]:0;

				// Upgrading requires both enough chips and enough gold.
				if(lbaowushuliang>=lshengjixuyao && duserprofile.gold>=lshengjixuyaojinbi)
				{
					bkeshengji=true;
				}
			}

			var sIlevelup=LanguageUtil.GetText(iking.nickName);
			(gd.Find("jieshao")).GetComponent<UILabel>().text = LanguageUtil.GetText(iking.description);//介绍

			//判断材料 满级 还是 缺少
			var gd_tiao=gd.Find("tiao");//条
			(gd_tiao).gameObject.SetActive(bmanji);

			var gd_manji=gd_tiao.Find("meiman");//材料不足
			var gd_fullmanji=gd_tiao.Find("manji");//满级
			var gd_baowu=gd_tiao.Find("keshengji");//可升级

			//判断材料 满级 还是 缺少
			Transform gd_done=null;
			
			
			// Below max, the bar shows the "missing" or "ready" variant depending on chips. At
			// max, it shows the full variant with the top-level text and a full fill.
			if(llevel < iking.levelMax)
			{
				(gd_fullmanji).gameObject.SetActive(false);
				(gd_manji).gameObject.SetActive(lbaowushuliang<lshengjixuyao);
				(gd_baowu).gameObject.SetActive(lbaowushuliang>=lshengjixuyao);
				
				// gd_done holds whichever variant is visible, so the count, fill and icon below
				// are written to that variant only.
				if(lbaowushuliang<lshengjixuyao)
				{
					gd_done=gd_manji;
				}
				else
				{
					gd_done=gd_baowu;	
				}
			}
			else
			{
				(gd_manji).gameObject.SetActive(false);
				(gd_baowu).gameObject.SetActive(false);
				(gd_fullmanji).gameObject.SetActive(true);
				
				gd_done=gd_fullmanji;
			}
			
			
			
			(gd_done.Find("shuliang")).GetComponent<UILabel>().text=(llevel < iking.levelMax) ?string.Format("{0}/{1}",lbaowushuliang,lshengjixuyao):LanguageUtil.GetText("最高等级");
			//设置条的状态 是否变绿
			(gd_done.Find("tiao")).GetComponent<UISprite>().fillAmount = (llevel < iking.levelMax) ? (float)lbaowushuliang/(float)lshengjixuyao : 1f;
			
			//宝物或者资源类型
			(gd_done.Find("shuliang_icon")).GetComponent<UISprite>().spriteName=iitem.smallIcon;


			// The level string stays empty for unowned kings and for kings whose levelMax is 1, so
			// neither title shows a level.
			var lvstr=string.Empty;
			if(pKing!=null&&iking.levelMax>1)
			{
				lvstr=string.Format("{0} {1}",LanguageUtil.GetText("等级"),pKing.level);
			}
			
			//名称+等级
			gd.Find("chenghaolevel").GetComponent<UILabel>().text =string.Format("[724D4DFF]{0}[-]  [E5511BFF]{1}[-]", sIlevelup,lvstr);
			
			//姓名
			(gd.Find("name")).GetComponent<UILabel>().text=LanguageUtil.GetText(iking.name);
			var gd_sx=gd.Find("shuxing");//属性
			var gd_bushengji=gd_sx.Find("shengming/bushengji");
			var gd_shengji=	gd_sx.Find("shengming/shengji");
			//生命
			if(pKing!=null&&bkeshengji&&llevel<iking.levelMax)
			{
				(gd_bushengji).gameObject.SetActive(false);
				(gd_shengji).gameObject.SetActive(true);
				(gd_shengji.Find("shuxing_shu")).GetComponent<UILabel>().text=iUnit.GetLevelHp(llevel)+string.Empty;
				(gd_shengji.Find("jia_shu")).GetComponent<UILabel>().text=string.Format("+{0}",iUnit.GetLevelHp(llevel+1)-iUnit.GetLevelHp(llevel));
			}
			else
			{
				(gd_bushengji).gameObject.SetActive(true);
				(gd_shengji).gameObject.SetActive(false);
				// Owned kings show HP for their level; unowned kings show the unit's base hp.
				if(pKing!=null)
				{
					((gd_bushengji.Find("shuxing_shu"))).GetComponent<UILabel>().text=iUnit.GetLevelHp(llevel)+string.Empty;
				}
				else
				{
					((gd_bushengji.Find("shuxing_shu"))).GetComponent<UILabel>().text=iUnit.hp+string.Empty;
				}
			}
			//速度
			((gd_sx.Find("sudu/shuxing_shu"))).GetComponent<UILabel>().text=
				NumberUtil.GetSpeedS(Math.Round(iUnit.moveSpeed.ToFloat(),3))+string.Empty;
			
			// Close just hides the popup; no callback runs.
			UIEventListener.Get((((gd.Find("an_quxiao")).gameObject))).onClick = ButtonCloseClick;//关闭按钮
			
			// The attack and defence tip button is wired only for owned kings.
			if(pKing!=null)
			UIEventListener.Get(gd_gongjifangyu.Find("atkdefinfobut").gameObject).onClick = ButtonAtkdefTipClick;//攻防类型注释按钮 
			
			// The skill block uses the same level string as the title, and its description comes
			// from GetSkillDes.
			var gd_skill=gd.Find("jn");//统帅技能
			var iski= ProtoItemManager.getIItem<ISkill>(iking.skill);
			(gd_skill.Find("jn_name")).GetComponent<UILabel>().text=LanguageUtil.GetText(iski.name);
			(gd_skill.Find("jn_icon")).GetComponent<UISprite>().spriteName=iski.icon;
			(gd_skill.Find("jn_txt")).GetComponent<UILabel>().text=GetSkillDes(pKing,iski,iUnit);
			
			(gd_skill.Find("level")).GetComponent<UILabel>().text=lvstr;
			(gd_skill.Find("jn_cd")).GetComponent<UILabel>().text=(Math.Round((iski.cooldown+(pKing==null?0L:pKing.level-1)*iski.cooldownUpgrade).ToFloat(),2))+LanguageUtil.GetText("秒");
			
			// Five mutually exclusive buttons: buy, upgrade, cannot buy, cannot upgrade, and max
			// level.
			var anniu_hecheng= gd.Find("anniu_hecheng").gameObject;
			var anniu_shengji=	gd.Find("anniu_shengji").gameObject;

			var anniu_bukehecheng= gd.Find("anniu_bukehecheng").gameObject;
			var anniu_bukeshengji=	gd.Find("anniu_bukeshengji").gameObject;

			var anniu_manji=	gd.Find("anniu_manji").gameObject;

			
			//需要的资源
			if(iking.type==4 ||iking.type==0)
			{
				(anniu_hecheng.transform.Find("shuliang_ziyuan")).GetComponent<UILabel>().text=lshengjixuyaojinbi+string.Empty;
			}
			else if(iking.type==1)
			{
				(anniu_hecheng.transform.Find("shuliang_ziyuan")).GetComponent<UILabel>().text=hechegnxuyaojinbi+string.Empty;
				(anniu_hecheng.transform.Find("icon_ziyuan")).GetComponent<UISprite>().spriteName=TopResoures.GetIconStr(RewardType.RewardDiamond);
			}
			else if(iking.type==2)
			{
				(anniu_hecheng.transform.Find("shuliang_ziyuan")).GetComponent<UILabel>().text=homebaowu+string.Empty;
				(anniu_hecheng.transform.Find("icon_ziyuan")).GetComponent<UISprite>().spriteName=TopResoures.GetIconStr(RewardType.RewardCup);
			}
			else if(iking.type==3)
			{
				(anniu_hecheng.transform.Find("shuliang_ziyuan")).GetComponent<UILabel>().text=lshengjixuyao+string.Empty;
				(anniu_hecheng.transform.Find("icon_ziyuan")).GetComponent<UISprite>().spriteName=iitem.smallIcon;
			}
			(anniu_shengji.transform.Find("shuliang_ziyuan")).GetComponent<UILabel>().text=lshengjixuyaojinbi+string.Empty;
			(anniu_bukehecheng.transform.Find("shuliang_ziyuan")).GetComponent<UILabel>().text=lshengjixuyaojinbi+string.Empty;
			(anniu_bukeshengji.transform.Find("shuliang_ziyuan")).GetComponent<UILabel>().text=lshengjixuyaojinbi+string.Empty;
			
			// Everything is hidden first, so exactly one button is turned on below.
			anniu_shengji.SetActive(false);
		    anniu_bukeshengji.SetActive(false);
			anniu_hecheng.SetActive(false);
			anniu_manji.SetActive(false);
			anniu_bukehecheng.SetActive(false);
			
			// Unowned shows buy or cannot-buy, owned below max shows upgrade or cannot-upgrade,
			// and max level shows only the max button.
			if(pKing==null)
			{
				anniu_hecheng.SetActive(bkeshengji);
				anniu_bukehecheng.SetActive(!bkeshengji);
			}
			else if(llevel<iking.levelMax)
			{
				anniu_shengji.SetActive(bkeshengji);
				anniu_bukeshengji.SetActive(!bkeshengji);
			}
			else
			{
				anniu_manji.SetActive(true);
			}
			
			//按钮事件设置
			if(anniu_hecheng.activeSelf)
			{
				// The handlers are attached only to the button that was turned on; activeSelf
				// reflects the SetActive calls just made.
				UIDataCachedStr.Get(anniu_hecheng).cacheS=iking.id;
				UIEventListener.Get(anniu_hecheng).onClick = ButtonBuyClick;		
			}

			if(anniu_shengji.activeSelf)
			{
				// Safe to dereference pKing here, because the upgrade button is only activated
				// when pKing is not null.
				UIDataCachedStr.Get(anniu_shengji).cacheS=string.Format("{0}",pKing.uid);
				UIEventListener.Get(anniu_shengji).onClick = ButtonLevelupClick;
			}
			
			//模型
			AssetName bg =iking.prefabPath;
			GameObject readygo=null;
			// A supplied model takes priority over loading the prefab.
			if(skinGo!=null)
			{
				readygo=skinGo;
			}
			else
			{
				readygo=Pools.Load(bg) as GameObject;
			}
			var trans=gd.Find("hero");
			// The scale is set on the parent, so the instantiated model inherits it.
			trans.localScale=new Vector3(120,120,120);
			var oground=Pools.InstantiateUI(readygo.transform,trans);
			//添加UI画面管理的层次
			NGUITools.SetChildLayer(oground,5);
			
			
			//位置设置
			oground.localPosition = new Vector3(0, 0, 0);
			// colorInUI is set on the HeroFields component, which is also where the sprite list
			// comes from.
			oground.gameObject.GetComponent<HeroFields>().colorInUI=LSData.ConvertColor(0xFF4628);
			// Unowned kings are drawn as a silhouette. Each sprite gets its own copy of the shared
			// material, and all sprites take the first sprite's colour with alpha 200.
			if(pKing==null)
			{
				var ha=oground.GetComponent<HeroFields>().sprites;

				var sca_eff=((Find("material")).GetComponent<UISprite>()).material;

				Color32 color32_eff=Color.red;
				bool defaultcolorfinished=false;
				for(var i = 0;i<ha.Length;i++)
				{
					var material = new Material(sca_eff);
					UISprite spt=ha[i];

					if(defaultcolorfinished==false)
					{
						color32_eff=spt.color;
						color32_eff.a=200;
						defaultcolorfinished=true;
					}
					XLUIEffectTools.SetSpriteSilhouette(spt, material);
					spt.color= color32_eff;
					spt.gameObject.SetActive(true);
				}
			}

			// Runs after every button decision, so a read-only preview hides whatever was turned
			// on above.
			if(isShowButn==false)
			{
				anniu_hecheng.SetActive(false);
				anniu_shengji.SetActive(false);
				anniu_bukehecheng.SetActive(false);
				anniu_bukeshengji.SetActive(false);
				anniu_manji.SetActive(false);
			}

        }

		/// <summary>
		/// Gets the skill des.
		/// </summary>
		/// <returns>The skill des.</returns>
		/// <param name="pKing">P king.</param>
		/// <param name="iskill">Iskill.</param>
		/// <param name="iUnit">I unit.</param>
		public static string GetSkillDes(msgmodel.King pKing,ISkill iskill,IUnit iUnit)
		{
			// Unowned kings are treated as level 1, so every (level minus one) upgrade term drops
			// to zero and base values are shown.
			var llevel=pKing!=null?pKing.level:1;

			// Each placeholder is replaced with a fixed-point field turned to float, plus level
			// minus one times its upgrade step, rounded to 2 places. For example, base 0.2 with
			// step 0.05 at level 3 gives 0.3.
			var desc= LanguageUtil.GetText(iskill.description);
			desc=desc.Replace("{fallDuration}",Math.Round(Lockstep.FixedMath.ToFloat(iskill.fallDuration),2)+string.Empty);
			desc=desc.Replace("{storeCount}",(iskill.storeCount)+string.Empty);
			desc=desc.Replace("{destoryTime}",Math.Round(Lockstep.FixedMath.ToFloat(iskill.destoryTime),2)+string.Empty);
			desc=desc.Replace("{hitBuffTime}",Math.Round(Lockstep.FixedMath.ToFloat(iskill.hitBuffTime)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuffTimeUpgrade),2)+string.Empty);
			desc=desc.Replace("{hitBuffParam}",Math.Round(Lockstep.FixedMath.ToFloat(iskill.hitBuffParam)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuffParamUpgrade),2)+string.Empty);
			// The "%" form formats the same value with the "P" percent specifier, so 0.3 is shown
			// as a percent such as 30.00 %, depending on the current culture.
			desc=desc.Replace("{hitBuffParam%}",Math.Round((Lockstep.FixedMath.ToFloat(iskill.hitBuffParam)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuffParamUpgrade)),2)
			                  .ToString("P"));
			// The "*" form multiplies the value by the unit's attack at that level, for example
			// 0.3 times an attack of 200 gives 60.
			desc=desc.Replace("{hitBuffParam*}",Math.Round(((Lockstep.FixedMath.ToFloat(iskill.hitBuffParam)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuffParamUpgrade)))*iUnit.GetLevelAtk(llevel),2)+string.Empty);
			desc=desc.Replace("{hitBuffParam2}",Math.Round(Lockstep.FixedMath.ToFloat(iskill.hitBuffParam2)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuffParam2Upgrade),2)+string.Empty);
			desc=desc.Replace("{hitBuffParam2%}",Math.Round((Lockstep.FixedMath.ToFloat(iskill.hitBuffParam2)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuffParam2Upgrade)),2)
				.ToString("P"));
			desc=desc.Replace("{hitBuffParam2*}",Math.Round(((Lockstep.FixedMath.ToFloat(iskill.hitBuffParam2)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuffParam2Upgrade)))*iUnit.GetLevelAtk(llevel),2)+string.Empty);
			desc=desc.Replace("{hitBuff2Time}",Math.Round(Lockstep.FixedMath.ToFloat(iskill.hitBuff2Time)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuff2TimeUpgrade),2)+string.Empty);
			desc=desc.Replace("{hitBuff2Param}",Math.Round(Lockstep.FixedMath.ToFloat(iskill.hitBuff2Param)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuff2ParamUpgrade),2)+string.Empty);
			desc=desc.Replace("{hitBuff2Param%}",Math.Round((Lockstep.FixedMath.ToFloat(iskill.hitBuff2Param)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuff2ParamUpgrade)),2)
				.ToString("P"));
			desc=desc.Replace("{hitBuff2Param*}",Math.Round(((Lockstep.FixedMath.ToFloat(iskill.hitBuff2Param)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuff2ParamUpgrade)))*iUnit.GetLevelAtk(llevel),2)+string.Empty);
			desc=desc.Replace("{hitBuff2Param2}",Math.Round(Lockstep.FixedMath.ToFloat(iskill.hitBuff2Param2)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuff2Param2Upgrade),2)+string.Empty);
			desc=desc.Replace("{hitBuff2Param2%}",Math.Round((Lockstep.FixedMath.ToFloat(iskill.hitBuff2Param2)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuff2Param2Upgrade)),2)
				.ToString("P"));
			desc=desc.Replace("{hitBuff2Param2*}",Math.Round(((Lockstep.FixedMath.ToFloat(iskill.hitBuff2Param2)+(llevel-1)*Lockstep.FixedMath.ToFloat(iskill.hitBuff2Param2Upgrade)))*iUnit.GetLevelAtk(llevel),2)+string.Empty);

			return desc;
		}
        /// <summary>
        /// 升级
        /// </summary>
        /// <param name="go"></param>
        void ButtonLevelupClick(GameObject go)
        {
            // Asks the server to level up this owned king by its uid. The reply handler runs when
            // SCLevelUpUnit arrives.
            GTCPMessage.CreatMsg(new CSLevelUpUnit
            {
                player_guid = UserManager.GetUserProfile().player_guid,
                uptype = CSLevelUpUnit.UpType.king,
                uid = pKing.uid,
            },
            new SCLevelUpUnit(),true,
                (scMsg) =>
                {
                    SCLevelUpUnit msgB = (SCLevelUpUnit)scMsg.GetSCProtoB();
                    string msg = string.Empty;
                    // ResponseCodeMes decides success from the reply code and fills msg, which is
                    // shown when the request fails.
                    if (ResponseCodeUtil.ResponseCodeMes(scMsg, msgB.code, out msg))
                    {
                        // The popup hides before the callback runs. Type 4 kings also play the
                        // level-up animation.
                        Hide();
						if(iking.type == 4)//兵种升级
						{
							UISoldierAnim.Create(iking, UnityAnimType.LevelUp).Show();
						}
                        if (_successCallback != null)
                            _successCallback();
                    }
                    else
                    {
                        Manager.ShowNewmessage(msg);
                    }
                }).SendMessage();
        }
        //购入统帅
        void ButtonBuyClick(GameObject go)
        {
            // iking.type is cast directly to the currency type, so the type numbers used in
            // ViewDidLoad also pick how the purchase is paid. One unit is bought by shortId.
            GTCPMessage.CreatMsg(new CSBuy()
            {
				player_guid = UserManager.GetUserProfile().player_guid,
				num = 1,
                moneyType = (ShoppingType)iking.type,
                type=CSBuy.Type.king,
                buyId=iking.shortId,
                 
            },
              new SCBuy(),true,
              (scMsg) =>
              {
                  SCBuy msgB = (SCBuy)scMsg.GetSCProtoB();
                  string msg = string.Empty;
                  if (ResponseCodeUtil.ResponseCodeMes(scMsg, msgB.code, out msg))
                  {
					  Hide();
					  // A successful type 4 purchase plays the composite animation instead of the
					  // level-up one.
					  if(iking.type == 4)//兵种购买
					  {
						  UISoldierAnim.Create(iking, UnityAnimType.Composite).Show();
					  }
					  if (_successCallback != null)
						  _successCallback();
                  }
                  else
                  {
                      Manager.ShowNewmessage(msg);
                  }
              }).SendMessage();
        }
		//攻防类型注释按钮
		void  ButtonAtkdefTipClick(GameObject go)
		{
			// Opens the attack and defence tip, anchored to the clicked button.
			var unit = iking.iUnit; 
			UISoldierTip.Create(unit,go).Show();
		}
		
		/// <summary>
		/// Used by the close button and the Android back key.
		/// </summary>
		void ButtonCloseClick(GameObject go)
        {
            Hide();
        }

    }

}
