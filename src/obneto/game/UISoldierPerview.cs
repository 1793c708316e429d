/*
 * Shows a preview panel for one soldier unit. Create picks one of two layouts and stores the unit
 * id and options; ViewDidLoad then fills the attack and defense icons, chip progress, stats, a
 * model and one action button from the unit's config and the player's profile. Whether the player
 * owns the soldier decides between the produce path, priced by unit type, and the upgrade path,
 * priced from the per-level coin and chip tables. The buttons send CSBuy or CSLevelUpUnit; on a
 * success code the panel hides, type 4 units play an animation and the stored callback runs.
 */
using UnityEngine;
using System;
using msgdefine;
using msgmodel;
using Lockstep;
using Debugger = obneto.Debugger;
using obneto.game.model;
using obneto.game.tcp.pro;
using obneto.game.ls;

namespace obneto.game {
    public class UISoldierPerview : UIStore.UIPerview {

        /// <summary>
        /// Unit config id given to Create; ViewDidLoad and the attack/defense tip both look the
        /// unit up by it.
        /// </summary>
        private string itemIdS;
        /// <summary>
        /// False selects the layout without action buttons, and ViewDidLoad hides every button at
        /// its end.
        /// </summary>
        private bool isShowButn;
        /// <summary>
        /// Optional ready-made model used instead of loading the unit's default-skin prefab.
        /// </summary>
        private GameObject skinGo;

        /// <summary>
        /// Sets the fields ViewDidLoad reads. A touch outside the panel and the Android back key
        /// both close it through ButtonCloseClick.
        /// </summary>
        public static UISoldierPerview Create(string id, Action callback, bool ishowbutn = true, GameObject skinGo = null) {
            UISoldierPerview uictrl = null;
            // The flag only picks the prefab here; the buttons are hidden separately at the end of
            // ViewDidLoad.
            if (ishowbutn) {
                uictrl = Create<UISoldierPerview>(MainUI.ui_soldierinfo_perview);
            } else {
                uictrl = Create<UISoldierPerview>(MainUI.ui_peibing_bingzhong_yulan);
            }
            uictrl.skinGo = skinGo;
            uictrl.itemIdS = id;
            uictrl.isShowButn = ishowbutn;
            uictrl.touchSideRemoveSelf = true;
            uictrl._successCallback = callback;
            uictrl.doAndroidKeyEscape = () => {
                uictrl.ButtonCloseClick(null);
            };
            return uictrl;
        }
        /// <summary>
        /// Everything is derived in one pass: costs and canProduce first, then the chip bar, name
        /// and level, stats, buttons and the model last. For a soldier the player does not own yet,
        /// the unit's type picks the currency: 0 coins, 1 diamonds, 2 cups, 3 chips, 4 both chips
        /// and coins. An owned soldier pays upgrade chips plus upgrade coins.
        /// </summary>
        public override void ViewDidLoad() {
            IUnit iunit = ProtoItemManager.getIItem<IUnit>(itemIdS);
            ISkill iskill = ProtoItemManager.getIItem<ISkill>(iunit.attackSkill);
            Transform anim = Find("anim/ban");
            /**  伤害、防御类型 **/
            UILabel popu = anim.Find("gongfangleixing/renkou/shu").GetComponent<UILabel>();
            UISprite atktyeico = anim.Find("gongfangleixing/gongjileixing").GetComponent<UISprite>();
            atktyeico.spriteName = UISoldierPerview.GetAtkDefIcon(iunit.weaponType, true);
            UISprite deftyeico = anim.Find("gongfangleixing/fangyuleixing").GetComponent<UISprite>();
            deftyeico.spriteName = UISoldierPerview.GetAtkDefIcon(iunit.armorType, false);
            // Population space; it is replaced with "?" below when the soldier is not owned.
            popu.text = iunit.space + "";

            bool canProduce = false;
            /** 判断是否可以合成/升级 **/
            bool ishuigui = iunit.type == 4;
            UserProfile userProfile = UserManager.GetUserProfile();
            Soldier psodlier = userProfile.GetPSoldierbyItemid(iunit.shortId);
            IItem chipItem = ProtoItemManager.getIItem<IItem>(iunit.chipItem);
            Item pitem = userProfile.GetPItembyItemid(chipItem.shortId);
            // Level 0 stands for not owned. Owned levels index the upgrade tables as level - 1, so
            // level 1 reads entry 0.
            int soldierLevel = psodlier != null ? psodlier.level : 0;
            int pitemNum = 0;
            int price = 0;
            // Coin cost of the next level, e.g. level 3 reads upgradeCoin[2]. At max level or when
            // not owned it is 0 here, and the not-owned branch below replaces it with the unit's
            // coin price.
            int cost = (psodlier != null && psodlier.level < iunit.levelMax) ? iunit.upgradeCoin[soldierLevel - 1] : 0;
            int cup = 0;
            int diamond = 0;
            if (pitem != null) {
                pitemNum = pitem.num;
            }
            if (psodlier == null) {
                popu.text = "?";
                cost = iunit.coin;
                price = iunit.chipNum;
                cup = iunit.medal;
                diamond = iunit.diamond;
                // Each type compares a different wallet against its own price; a type outside 0-4
                // leaves canProduce false.
                if (iunit.type == 4) {
                    if (pitemNum >= price && userProfile.gold >= iunit.coin) {
                        canProduce = true;
                    }
                } else if (iunit.type == 0) {
                    if (userProfile.gold >= cost) {
                        canProduce = true;
                    }
                } else if (iunit.type == 1) {
                    if (userProfile.diamond >= diamond) {
                        canProduce = true;
                    }
                } else if (iunit.type == 2) {
                    if (userProfile.cup >= cup) {
                        canProduce = true;
                    }
                } else if (iunit.type == 3) {
                    if (pitemNum >= price) {
                        canProduce = true;
                    }
                }
            } else {
                // An owned soldier below max level needs upgradeChip[level - 1] chips. At max
                // level price is 0 and canProduce may turn true, but the max-level branches below
                // do not use it.
                price = soldierLevel < iunit.levelMax ? iunit.upgradeChip[soldierLevel - 1] : 0;
                if (pitemNum >= price && userProfile.gold >= cost) {
                    canProduce = true;
                }
            }
            string soldierName = LanguageUtil.GetText(iunit.name);
            anim.Find("jieshao").GetComponent<UILabel>().text = LanguageUtil.GetText(iunit.description);
            anim.Find("tiao").gameObject.SetActive(ishuigui);
            Transform tiao_meiman = anim.Find("tiao/meiman");
            Transform tiao_manji = anim.Find("tiao/manji");
            Transform tiao_keshengji = anim.Find("tiao/keshengji");

            Transform usedtiao = null;
            // Below max level the bar switches from the not-enough variant to the can-upgrade
            // variant once pitemNum reaches price. At max level only the full variant shows.
            if (soldierLevel < iunit.levelMax) {//没满级
                tiao_manji.gameObject.SetActive(false);
                tiao_meiman.gameObject.SetActive(pitemNum < price);
                tiao_keshengji.gameObject.SetActive(pitemNum >= price);
                if (pitemNum < price) {
                    usedtiao = tiao_meiman;
                } else {
                    usedtiao = tiao_keshengji;
                }
            } else {
                tiao_meiman.gameObject.SetActive(false);
                tiao_keshengji.gameObject.SetActive(false);
                tiao_manji.gameObject.SetActive(true);
                usedtiao = tiao_manji;
            }
            usedtiao.Find("shuliang").GetComponent<UILabel>().text = soldierLevel < iunit.levelMax ? string.Format("{0}/{1}", pitemNum, price) : LanguageUtil.GetText("最高等级");
            // Fill is the chip ratio, e.g. 3 of 10 chips gives 0.3; at max level the bar is full.
            usedtiao.Find("tiao").GetComponent<UISprite>().fillAmount = soldierLevel < iunit.levelMax ? pitemNum / (float)price : 1;
            usedtiao.Find("shuliang_icon").GetComponent<UISprite>().spriteName = chipItem.smallIcon;
            string levelS = string.Empty;
            // Level text appears only for owned units that can level at all, meaning levelMax
            // above 1.
            if (psodlier != null && iunit.levelMax > 1) {
                levelS = string.Format("{0} {1}", LanguageUtil.GetText("等级"), psodlier.level);
            }
            // NGUI color tags tint the name and the level separately, and [-] closes each tag.
            anim.Find("namelevel").GetComponent<UILabel>().text = string.Format("[724D4DFF]{0}[-]  [E5511BFF]{1}[-]", soldierName, levelS);
            Transform shuxing = anim.Find("shuxing/grid");
            Transform shengming_nobuf = shuxing.Find("shengming/bushengji");
            Transform shengming_buf = shuxing.Find("shengming/shengji");
            Transform shanghai_nobuf = shuxing.Find("shanghai/bushengji");
            Transform shanghai_buf = shuxing.Find("shanghai/shengji");

            // Two specific unit ids relabel the attack row with their own text and icon; other
            // units keep what the prefab shows.
            if (iunit.id.Equals("牧师")) {
                shanghai_nobuf.Find("shuxing_name").GetComponent<UILabel>().text = "治疗";
                shanghai_buf.Find("shuxing_name").GetComponent<UILabel>().text = "治疗";
                shanghai_nobuf.Find("icon").GetComponent<UISprite>().spriteName = "sx_tb_jiaxue";
                shanghai_buf.Find("icon").GetComponent<UISprite>().spriteName = "sx_tb_jiaxue";
            } else if (iunit.id.Equals("吟游者")) {
                shanghai_nobuf.Find("shuxing_name").GetComponent<UILabel>().text = "攻击提升";
                shanghai_buf.Find("shuxing_name").GetComponent<UILabel>().text = "攻击提升";
                shanghai_nobuf.Find("icon").GetComponent<UISprite>().spriteName = "sx_tb_jiagong";
                shanghai_buf.Find("icon").GetComponent<UISprite>().spriteName = "sx_tb_jiagong";
            }


            // The rows showing the current value plus the gain to the next level appear only for
            // an owned, affordable soldier below max level. Otherwise the plain rows show.
            if (psodlier != null && canProduce && psodlier.level < iunit.levelMax) {//推动等级且可以升级
                shengming_nobuf.gameObject.SetActive(false);
                shengming_buf.gameObject.SetActive(true);
                shanghai_nobuf.gameObject.SetActive(false);
                shanghai_buf.gameObject.SetActive(true);
                shengming_buf.Find("shuxing_shu").GetComponent<UILabel>().text = iunit.GetLevelHp(psodlier.level) + "";
                shanghai_buf.Find("shuxing_shu").GetComponent<UILabel>().text = iunit.GetLevelAtk(psodlier.level) + "";
                // The gain is the difference between consecutive levels, e.g. HP 120 at level 2
                // and 135 at level 3 shows +15.
                shengming_buf.Find("jia_shu").GetComponent<UILabel>().text = string.Format("+{0}", iunit.GetLevelHp(psodlier.level + 1) - iunit.GetLevelHp(psodlier.level));
                shanghai_buf.Find("jia_shu").GetComponent<UILabel>().text = string.Format("+{0}", iunit.GetLevelAtk(psodlier.level + 1) - iunit.GetLevelAtk(psodlier.level));
                //特定兵种特别处理
                if (iunit.id.Equals("吟游者")) {
                    // For this unit the attack row shows its skill's hit buff as a whole percent
                    // (P0): the base plus the per-level step times (level - 1). For example, 0.10
                    // + 0.05 × 2 at level 3 gives 0.20, shown as 20%.
                    shanghai_buf.Find("shuxing_shu").GetComponent<UILabel>().text = System.Math.Round(iskill.hitBuffParam.ToFloat() + iskill.hitBuffParamUpgrade.ToFloat() * (psodlier.level - 1) , 2).ToString("P0");
                    shanghai_buf.Find("jia_shu").GetComponent<UILabel>().text = string.Format("+{0}", System.Math.Round(iskill.hitBuffParamUpgrade.ToFloat(), 2).ToString("P0"));
                }

            } else {
                shengming_nobuf.gameObject.SetActive(true);
                shengming_buf.gameObject.SetActive(false);
                shanghai_nobuf.gameObject.SetActive(true);
                shanghai_buf.gameObject.SetActive(false);
                if (psodlier != null) {
                    shengming_nobuf.Find("shuxing_shu").GetComponent<UILabel>().text = iunit.GetLevelHp(psodlier.level) + "";
                    shanghai_nobuf.Find("shuxing_shu").GetComponent<UILabel>().text = iunit.GetLevelAtk(psodlier.level) + "";
                    if (iunit.id.Equals("吟游者")) {
                        shanghai_nobuf.Find("shuxing_shu").GetComponent<UILabel>().text = System.Math.Round(iskill.hitBuffParam.ToFloat() + iskill.hitBuffParamUpgrade.ToFloat() * (psodlier.level - 1) , 2).ToString("P0");
                    }
                } else {
                    // Not owned: the base hp and attack from the config are shown instead of the
                    // level curve.
                    shengming_nobuf.Find("shuxing_shu").GetComponent<UILabel>().text = iunit.hp + "";
                    shanghai_nobuf.Find("shuxing_shu").GetComponent<UILabel>().text = iunit.attack + "";
                    if (iunit.id.Equals("吟游者")) {
                        shanghai_nobuf.Find("shuxing_shu").GetComponent<UILabel>().text = System.Math.Round(iskill.hitBuffParam.ToFloat() , 2).ToString("P0");
                    }
                }



            }
            // Config values are converted with ToFloat and rounded to three decimals; attack speed
            // gets a localized seconds suffix.
            shuxing.Find("sudu/shuxing_shu").GetComponent<UILabel>().text = NumberUtil.GetSpeedS(System.Math.Round(iunit.moveSpeed.ToFloat(),3))+ "";
            shuxing.Find("gongsu/shuxing_shu").GetComponent<UILabel>().text = System.Math.Round(iunit.attackSpeed.ToFloat(),3) + LanguageUtil.GetText("秒");
            shuxing.Find("shecheng/shuxing_shu").GetComponent<UILabel>().text = System.Math.Round(iunit.attackRange.ToFloat(), 3) + "";
            shuxing.Find("mubiao/shuxing_shu").GetComponent<UILabel>().text = LanguageUtil.GetText(iunit.target);



            UIEventListener.Get(anim.Find("an_quxiao").gameObject).onClick = ButtonCloseClick;

            // The attack/defense tip opens only for owned soldiers.
            if (psodlier != null) {
                UIEventListener.Get(anim.Find("gongfangleixing/atkdefinfobut").gameObject).onClick = ButtonAtkdefTipClick;
            }
            GameObject hechengBtn = anim.Find("anniu_hecheng").gameObject;//合成兵种按钮
            GameObject shengjiBtn = anim.Find("anniu_shengji").gameObject;//升级兵种按钮
            GameObject bukehechengBtn = anim.Find("anniu_bukehecheng").gameObject;//不可合成兵种按钮
            GameObject bukeshengjiBtn = anim.Find("anniu_bukeshengji").gameObject;//不可升级兵种按钮
            GameObject manjiBtn = anim.Find("anniu_manji").gameObject;//兵种已满级

            // The produce button's price label and icon follow the same type-to-currency mapping
            // as canProduce. Types 0 and 4 keep the prefab's icon and show the coin cost.
            if (iunit.type == 4 || iunit.type == 0) {//兵币
                hechengBtn.transform.Find("shuliang_ziyuan").GetComponent<UILabel>().text = cost + "";
            } else if (iunit.type == 1) {//钻石
                hechengBtn.transform.Find("shuliang_ziyuan").GetComponent<UILabel>().text = diamond + "";
                hechengBtn.transform.Find("icon_ziyuan").GetComponent<UISprite>().spriteName = TopResoures.GetIconStr(RewardType.RewardDiamond);
            }else if (iunit.type == 2) {//奖杯
                hechengBtn.transform.Find("shuliang_ziyuan").GetComponent<UILabel>().text = cup + "";
                hechengBtn.transform.Find("icon_ziyuan").GetComponent<UISprite>().spriteName = TopResoures.GetIconStr(RewardType.RewardCup);
            } else if (iunit.type == 3) {//消耗动画奖励
                hechengBtn.transform.Find("shuliang_ziyuan").GetComponent<UILabel>().text = price + "";
                hechengBtn.transform.Find("icon_ziyuan").GetComponent<UISprite>().spriteName = chipItem.smallIcon;

            }

            // The other buttons show the coin cost. All five buttons are then hidden and exactly
            // one is re-enabled: produce or cannot-produce when not owned, upgrade or
            // cannot-upgrade below max level, otherwise max level.
            shengjiBtn.transform.Find("shuliang_ziyuan").GetComponent<UILabel>().text = cost + "";
            bukehechengBtn.transform.Find("shuliang_ziyuan").GetComponent<UILabel>().text = cost + "";
            bukeshengjiBtn.transform.Find("shuliang_ziyuan").GetComponent<UILabel>().text = cost + "";
            shengjiBtn.SetActive(false);
            bukeshengjiBtn.SetActive(false);
            hechengBtn.SetActive(false);
            manjiBtn.SetActive(false);
            bukehechengBtn.SetActive(false);
            if (psodlier == null) {
                hechengBtn.SetActive(canProduce);
                bukehechengBtn.SetActive(!canProduce);
            } else {
                if (psodlier.level < iunit.levelMax) {
                    shengjiBtn.SetActive(canProduce);
                    bukeshengjiBtn.SetActive(!canProduce);
                } else {
                    manjiBtn.SetActive(true);
                }
            }

            // Handlers go only on an active button, and that button carries the id its click
            // handler needs: the unit id for producing, the soldier's uid for upgrading.
            if (hechengBtn.activeSelf) {//合成
                UIDataCachedStr.Get(hechengBtn).cacheS = iunit.id;
                UIEventListener.Get(hechengBtn).onClick = ButtonBuyClick;
            }
            if (shengjiBtn.activeSelf) {//升级
                UIDataCachedStr.Get(shengjiBtn).cacheS = psodlier.uid + "";
                UIEventListener.Get(shengjiBtn).onClick = ButtonLevelupClick;
            }
            // The model comes from the default skin unless a skinGo was passed in.
            IUnitSkin skin = ProtoItemManager.getIItem<IUnitSkin>("默认皮肤");
            AssetName assetName = iunit.GetPrefabPath(skin);
            GameObject pre = null;
            if (skinGo != null) {
                pre = skinGo;
            } else {
                pre = Pools.Load(assetName) as GameObject;
            }
            Transform modeL = anim.Find("bingzhong");

            // The container is scaled by 160. The copy is put on layer 5 and centred at the
            // container's origin.
            modeL.localScale = new Vector3(160,160,160);
            Transform obj = Pools.InstantiateUI(pre.transform, modeL);
            NGUITools.SetChildLayer(obj, 5);
            obj.localPosition = new Vector3(0f, 0f, 0f);
            obj.gameObject.GetComponent<HeroFields>().colorInUI = Actorcolor.ConvertColor();

            // Unowned soldiers are drawn as a silhouette. Each sprite gets its own copy of the
            // panel's material, and all sprites take the first sprite's color with alpha set to
            // 200 of 255.
            if(psodlier == null){
                 UISprite[] allSprites = obj.GetComponent<HeroFields>().sprites as UISprite[];
                 Material silhouetteMat = Find("material").GetComponent<UISprite>().material;
                 Color32 col = Color.red;
                 bool firstColor = false;
                 for (int j = 0; j < allSprites.Length; ++j) {
                    Material material = new Material(silhouetteMat);
                    UISprite sprite = allSprites[j];
                    if (!firstColor) {
                        col = sprite.color;
                        col.a = 200;
                        firstColor = true;
                    }
                    XLUIEffectTools.SetSpriteSilhouette(sprite, material);
                    sprite.color = col;
                    sprite.gameObject.SetActive(true);
                 } 
            }
            

            // This runs last so that it overrides the button choices above when the panel was
            // created without buttons.
            if (!isShowButn) {
                hechengBtn.SetActive(false);
                shengjiBtn.SetActive(false);
                bukehechengBtn.SetActive(false);
                bukeshengjiBtn.SetActive(false);
                manjiBtn.SetActive(false);
            }



        }

        /// <summary>
        /// Maps a weapon type (isAtk true) or armor type from 0 to 4 to its sprite name; any other
        /// type gives an empty string.
        /// </summary>
        public static string GetAtkDefIcon(int type, bool isAtk) {
            string icon = string.Empty;
            if (isAtk) {
                switch (type) {
                    case 0:
                        icon = "gl_tb_putong";
                        break;
                    case 1:
                        icon = "gl_tb_chuanci";
                        break;
                    case 2:
                        icon = "gl_tb_mofa";
                        break;
                    case 3:
                        icon = "gl_tb_baopo";
                        break;
                    case 4:
                        icon = "gl_tb_yingxiong";
                        break;
                }
            } else {
                switch (type) {
                    case 0:
                        icon = "fl_tb_wujia";
                        break;
                    case 1:
                        icon = "fl_tb_qingjia";
                        break;
                    case 2:
                        icon = "fl_tb_zhongjia";
                        break;
                    case 3:
                        icon = "fl_tb_baopojia";
                        break;
                    case 4:
                        icon = "fl_tb_yingxiongjia";
                        break;
                }
            }
            return icon;
        }

        /// <summary>
        /// Re-reads the unit config by the stored id and opens the tip aligned to the tapped
        /// button.
        /// </summary>
        void ButtonAtkdefTipClick(GameObject go) {
            IUnit iunit = ProtoItemManager.getIItem<IUnit>(itemIdS);
            UISoldierTip.Create(iunit, go).Show();
        }
        /** 合成 **/
        void ButtonBuyClick(GameObject go) {
            // Buys one of the unit whose id is stored on the button. A success response hides the
            // panel and runs the callback; otherwise the error text is shown.
            string itemid = go.GetComponent<UIDataCachedStr>().cacheS;
            IUnit iunit = ProtoItemManager.getIItem<IUnit>(itemid);
            // moneyType casts the unit's type number directly, so the type codes and ShoppingType
            // values have to line up.
            GTCPMessage.CreatMsg<CSBuy, SCBuy>(new CSBuy() {
                player_guid = UserManager.GetUserProfile().player_guid,
                num = 1,
                moneyType = (ShoppingType)iunit.type,
                type = CSBuy.Type.Soldier,
                buyId = iunit.shortId
            }, new SCBuy(), true, (scMsg) => {
                SCBuy scBeginChallenge = (SCBuy)scMsg.GetSCProtoB();
                string desc = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, scBeginChallenge.code, out desc)) {
                    Hide();
                    if (iunit.type == 4) {
                        UISoldierAnim.Create(iunit, UnityAnimType.Composite).Show();
                    }
                    if (_successCallback != null) { _successCallback(); }
                } else {
                    Manager.ShowNewmessage(desc);
                }
            }).SendMessage();
        }
        /** 升级 **/
        void ButtonLevelupClick(GameObject go) {
            // Parses the soldier uid stored on the button.
            ulong soldieruid = ulong.Parse(go.GetComponent<UIDataCachedStr>().cacheS);
            GTCPMessage.CreatMsg<CSLevelUpUnit, SCLevelUpUnit>(new CSLevelUpUnit() {
                player_guid = UserManager.GetUserProfile().player_guid,
                uptype = CSLevelUpUnit.UpType.Soldier,
                uid = soldieruid
            }, new SCLevelUpUnit(), true, (scMsg) => {
                SCLevelUpUnit scBeginChallenge = (SCLevelUpUnit)scMsg.GetSCProtoB();
                string desc = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, scBeginChallenge.code, out desc)) {
                    Hide();
                    UserProfile userProfile = UserManager.GetUserProfile();
                    // The unit is found through the profile's soldier by uid, not through itemIdS.
                    Soldier soldier = userProfile.GetPSoldiersItem(soldieruid);
                    IUnit iunit = ProtoItemManager.getIItem<IUnit>(soldier.itemId);
                    if (iunit.type == 4) {
                        UISoldierAnim.Create(iunit, UnityAnimType.LevelUp).Show();
                    }
                    if (_successCallback != null) { _successCallback(); }
                } else {
                    Manager.ShowNewmessage(desc);
                }
            }).SendMessage();
        }
    }
}
