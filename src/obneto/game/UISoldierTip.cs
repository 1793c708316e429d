/*
 * Shows a short text tip about a unit's attack and armor types next to a given widget. The
 * localized descriptions for weapon and armor types 0-4 are built once into static dictionaries
 * the first time any tip loads, and all later tips share them. ViewDidLoad places the label beside
 * the anchor and fills it with the population line, for Bing units only, plus the two type
 * descriptions.
 */
using UnityEngine;
using System.Collections.Generic;
using obneto.game.tcp.pro;
using obneto.game.model;
using Lockstep;
namespace obneto.game {
    public class UISoldierTip : UICtrl {

        #region static 配置
        /// <summary>
        /// Keyed by weapon type and filled together with ArmorTypeDes by CheckStaticDes; null means
        /// not built yet.
        /// </summary>
        public static Dictionary<int, string> AtkTypeDes = null;
        public static Dictionary<int, string> ArmorTypeDes = null;


        #endregion
        private IUnit iunit;
        private GameObject alignGo;
        public static UISoldierTip Create(IUnit unit, GameObject alignGo) {
            UISoldierTip uictrl = Create<UISoldierTip>(MainUI.ui_soldierinfo_tip);
            uictrl.touchSideRemoveSelf = true;
            uictrl.iunit = unit;
            uictrl.alignGo = alignGo;
            uictrl.doAndroidKeyEscape = () => {
                uictrl.Hide();
            };
            return uictrl;
        }
        public override void ViewDidLoad() {
            CheckStaticDes();
            Transform bg = Find("anim/tip_txt");
            // Units of any other kind leave the label text as it is, but it is still activated.
            if (iunit.unitTypeEnum == IUnit.UnitType.Bing) {
                // The label sits at the anchor's position plus half its width plus 8, and half its
                // height minus 13. For example, an anchor at (100, 50) sized 40×20 gives (128,
                // 47). Duizhang units use 10 instead of 13.
                bg.localPosition = new Vector2(alignGo.transform.localPosition.x + alignGo.transform.GetComponent<UIWidget>().width / 2 + 8, alignGo.transform.localPosition.y + alignGo.transform.GetComponent<UIWidget>().height / 2 - 13);
                bg.GetComponent<UILabel>().text = string.Format("{0}\r\n \r\n{1}\r\n \r\n{2}", LanguageUtil.GetFormatText("人口占用提示", new string[] { iunit.space + "" }), AtkTypeDes[iunit.weaponType], ArmorTypeDes[iunit.armorType]);
            } else if (iunit.unitTypeEnum == IUnit.UnitType.Duizhang) {
                bg.localPosition = new Vector2(alignGo.transform.localPosition.x + alignGo.transform.GetComponent<UIWidget>().width / 2 + 8, alignGo.transform.localPosition.y + alignGo.transform.GetComponent<UIWidget>().height / 2 - 10);
                bg.GetComponent<UILabel>().text = string.Format("{0}\r\n \r\n{1}", AtkTypeDes[iunit.weaponType], ArmorTypeDes[iunit.armorType]);
            }
            bg.gameObject.SetActive(true);
        }

        void CheckStaticDes() {
            // Only AtkTypeDes is checked, because both dictionaries are created together.
            if (AtkTypeDes == null) {
                AtkTypeDes = new Dictionary<int, string>();
                ArmorTypeDes = new Dictionary<int, string>();
                string astr = LanguageUtil.GetText("普通攻击类型介绍");
                AtkTypeDes.Add(0, astr);
                astr = LanguageUtil.GetText("穿刺攻击类型介绍");
                AtkTypeDes.Add(1, astr);
                astr = LanguageUtil.GetText("魔法攻击类型介绍");
                AtkTypeDes.Add(2, astr);
                astr = LanguageUtil.GetText("攻城攻击类型介绍");
                AtkTypeDes.Add(3, astr);
                astr = LanguageUtil.GetText("神圣攻击类型介绍");
                AtkTypeDes.Add(4, astr);


                astr = LanguageUtil.GetText("无甲类型介绍");
                ArmorTypeDes.Add(0, astr);
                astr = LanguageUtil.GetText("轻甲类型介绍");
                ArmorTypeDes.Add(1, astr);
                astr = LanguageUtil.GetText("重甲类型介绍");
                ArmorTypeDes.Add(2, astr);
                astr = LanguageUtil.GetText("机械甲类型介绍");
                ArmorTypeDes.Add(3, astr);
                astr = LanguageUtil.GetText("神圣甲类型介绍");
                ArmorTypeDes.Add(4, astr);
            }

        }
    }

}
