/*
 * Popup that lists the supported languages and changes the player's language through the server.
 * ViewDidLoad clones a template row for each language and records which button stands for which
 * language. A click looks the language up, and ChangeLanguage either just closes the popup (same
 * language) or sends an update request. On success it updates the profile and the local text data,
 * runs the caller's callback, then quits the game so every screen reloads in the new language.
 */
using System.Collections.Generic;
using UnityEngine;
using msgmodel;
using obneto.game.tcp.pro;
using System;

namespace obneto.game
{
    public class UILanguageSelectPannel : UICtrl
    {
        public Action callback;
        private Dictionary<GameObject, GMLanguageType> map;

        /// <summary>
        /// Entries must stay in the same order as the lans array in ViewDidLoad, because row i
        /// pairs buttonText[i] with lans[i]. UISetting indexes this array by the integer value of
        /// Const.Language, so the order must also follow the enum's numeric values.
        /// </summary>
        public static string[] buttonText = new string[]
        {
            "简体中文",
            "英 文",
            "繁体中文",
            "俄 语"
        };

        public static UILanguageSelectPannel Create()
        {
            var ctrl = Create<UILanguageSelectPannel>(MainUI.ui_setting_languageselect);
            ctrl.touchSideRemoveSelf = true;
            ctrl.doAndroidKeyEscape = () => { ctrl.ButtonCloseClick(null); };

            return ctrl;
        }
        public override void ViewDidLoad()
        {
            // Keys are the cloned button objects, so the click handler can find the language from
            // the sender alone.
            map = new Dictionary<GameObject, GMLanguageType>();
            GMLanguageType[] lans = { GMLanguageType.Chinese, GMLanguageType.English, GMLanguageType.Chinese_zh_tw, GMLanguageType.Russian };
            var user = UserManager.GetUserProfile();

            UIEventListener.Get(Find("anim/an_quxiao").gameObject, true).onClick = ButtonCloseClick;
            UIGrid grid = Find("anim/scrollview/scrollview/grid").GetComponent<UIGrid>();
            Transform item = grid.transform.Find("item");
            for (int i = 0; i < lans.Length; i++)
            {
                Transform t = Pools.InstantiateUI(item, grid.transform);
                map.Add(t.Find("butn").gameObject, lans[i]);
                t.Find("txt").GetComponent<UILabel>().text = LanguageUtil.GetText(buttonText[i]);

                UIEventListener.Get(t.Find("butn").gameObject, true).onClick = ButtonLangClick;
                t.gameObject.SetActive(true);
            }
            // The template row only serves as the source for clones. Hiding it after the loop
            // keeps it out of the layout before Reposition arranges the visible rows.
            item.gameObject.SetActive(false);
            grid.Reposition();
        }
        private void ButtonLangClick(GameObject go)
        {
            ChangeLanguage(map[go]);
        }

        private void ChangeLanguage(GMLanguageType type)
        {
            // Choosing the current language sends no request and just closes the panel.
            if (Const.Language == type)
            {
                Hide();
                return;
            }
            CSUpdateLanguage csMsg = new CSUpdateLanguage();
            csMsg.player_guid = UserManager.GetUserProfile().player_guid;
            csMsg.lang = type;
            GTCPMessage gmsg = GTCPMessage.CreatMsg<CSUpdateLanguage, SCUpdateLanguage>(csMsg, new SCUpdateLanguage(), true, (scMsg) =>
            {
                SCUpdateLanguage scLang = (SCUpdateLanguage)scMsg.GetSCProtoB();
                if (scLang.code == ResponseCode.success)
                {
                    UserManager.GetUserProfile().lang = type;
                    LanguageUtil.UpdateLocallangdata();
                    Debug.Log($"更换语言成功，当前玩家语言版本{UserManager.GetUserProfile().lang}");
                    // The callback runs before QuitGame, so a caller such as the settings screen
                    // can refresh its language label first.
                    if (callback != null)
                        callback();
                    Manager.QuitGame(); // 切换语言后退出登录，重新登录才能更新界面文字
                    UIMain.NeedUpdateLadder = true;
                    Hide();
                }
                else
                {
                    // On failure the profile is left unchanged and the panel stays open.
                    Debug.LogError($"更换语言失败，当前玩家语言版本{UserManager.GetUserProfile().lang}");
                }
            }, null);
            gmsg.SendMessage();

        }
        void UpdateAllChirld()
        {
            IULocalize[] ls = Manager.curUI.uiroot.transform.GetComponentsInChildren<IULocalize>(true);
            for (int i = 0; i < ls.Length; i++)
            {
                ls[i].DoRefreshLocalize();
            }
        }

        public void ButtonCloseClick(GameObject go)
        {
            Hide();
        }
    }
}
