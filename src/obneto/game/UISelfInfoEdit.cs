/*
 * Runs the profile edit dialog for nickname, avatar, sex and country. ViewDidLoad copies the
 * current profile into working fields (header, userSex and _countrySelect), and the buttons change
 * only those fields. The country picker's choice is read back when it closes, and the avatar
 * sprite is refreshed from header when the avatar editor closes. On confirm the nickname is
 * cleaned and checked, then a name request and an info request are sent in sequence. The info
 * request goes out only after the name request succeeds, and the profile object changes only on
 * successful replies. GetSexIcon is also used by UISelfInfo.
 */
using System;
using obneto.game.tcp.pro;
using obneto.game.model;
using msgmodel;
using UnityEngine;
using obneto.game.ls;

namespace obneto.game
{
    public class UISelfInfoEdit : UICtrl
    {
        GameObject center;

        /// <summary>
        /// The shared profile object; its fields are written only in the success callbacks below.
        /// </summary>
        UserProfile user;
        /// <summary>
        /// Working sex choice, compared with user.sex on confirm.
        /// </summary>
        int userSex;

        #region 常量

        public const int Sex_Male = 0;
        public const int Sex_Female = 1;

        #endregion

        /// <summary>
        /// Working avatar sprite name. It is compared with user.header on confirm and shown when
        /// the avatar editor closes.
        /// </summary>
        public string header;

        /// <summary>
        /// Holds the most recently created dialog; each Create call overwrites it, and GetInstance
        /// returns it.
        /// </summary>
        private static UISelfInfoEdit _instance;
        private UISprite _countrySprite;
        /// <summary>
        /// Working country id, compared with user.country on confirm.
        /// </summary>
        private int _countrySelect;

        public UISelfInfoEdit()
        {

        }

        public static UISelfInfoEdit Create()
        {
            _instance = UICtrl.Create<UISelfInfoEdit>(MainUI.ui_selfinfo_edit);
            _instance.touchSideRemoveSelf = true;
            // The Android back key closes the dialog the same way as the cancel button.
            _instance.doAndroidKeyEscape = delegate() { _instance.ButtonCloseClick(null); };
            return _instance;
        }


        /// <summary>
        /// center must be found before InitButtons and UpdateSexSelect, since both look up children
        /// under it.
        /// </summary>
        public override void ViewDidLoad()
        {
            user = UserManager.GetUserProfile();
            header = user.header;
            center = Find("anim/ban").gameObject;
            InitButtons();
            UpdateSexSelect(user.sex);
        }

        public static UISelfInfoEdit GetInstance()
        {
            return _instance;
        }

        private void InitButtons()
        {
            UIEventListener.Get(center.transform.Find("an_quxiao").gameObject).onClick = ButtonCloseClick;
            UIEventListener.Get(center.transform.Find("an_queren").gameObject).onClick = ButtonOKClick;
            UIEventListener.Get(center.transform.Find("anniu_xiugai").gameObject).onClick = ButtonChangetouxiangClick;

            UIEventListener.Get(center.transform.Find("xingbie_nan/bt").gameObject).onClick = ButtonSexMaleClick;
            UIEventListener.Get(center.transform.Find("xingbie_nv/bt").gameObject).onClick = ButtonSexFemaleClick;

            Transform icon = center.transform.Find("dingwei/icon");
            Transform changeButton = center.transform.Find("dingwei/anniu_genghuan");

            _countrySprite = icon.GetComponent<UISprite>();
            UIEventListener.Get(changeButton.gameObject).onClick = ButtonCountryChange;
            // Called with no argument, so the default -1 makes it take the profile's country.
            UpdateCountryFlag();

            center.transform.Find("name").GetComponent<UIInput>().value = user.name;
            center.transform.Find("touxiang").GetComponent<UISprite>().spriteName = header;
        }

        #region Button回调

        private void ButtonChangetouxiangClick(GameObject go)
        {
            UIEditHeader ui = UIEditHeader.Create();
            // The avatar sprite is redrawn from header when the editor begins to hide.
            ui.onAnimHideStart = delegate()
            {
                center.transform.Find("touxiang").GetComponent<UISprite>().spriteName = header;
            };
            ui.Show();
        }


        private void ButtonSexMaleClick(GameObject go)
        {
            UpdateSexSelect(Sex_Male);
        }

        /// <summary>
        /// Any value other than Sex_Male marks the female option.
        /// </summary>
        private void UpdateSexSelect(int sex)
        {
            userSex = sex;
            GameObject Mark_Male = center.transform.Find("xingbie_nan/mark").gameObject;
            GameObject Mark_Female = center.transform.Find("xingbie_nv/mark").gameObject;
            Mark_Male.SetActive(sex == Sex_Male);
            Mark_Female.SetActive(sex != Sex_Male);
        }

        /// <summary>
        /// Any value other than Sex_Female maps to the male icon.
        /// </summary>
        public static string GetSexIcon(int sex)
        {
            if (sex == Sex_Male)
            {
                return "ui_nan";
            }
            if (sex == Sex_Female)
            {
                return "ui_nv";
            }
            return "ui_nan";
        }


        /// <summary>
        /// Opens the country picker preset to the working country and reads its select value back
        /// when the picker begins to hide.
        /// </summary>
        private void ButtonCountryChange(GameObject go)
        {
            var ctrl = UICountrySelect.Create();
            ctrl.select = _countrySelect;
            ctrl.Show();
            ctrl.onAnimHideStart = delegate()
            {
                UpdateCountryFlag(ctrl.select);
            };
        }

        /// <summary>
        /// -1 means "use the profile's country". The sprite name is built from the id, for example
        /// 3 gives "flag_3".
        /// </summary>
        void UpdateCountryFlag(int select = -1)
        {
            UserProfile userProfile = UserManager.GetUserProfile();
            if (select == -1 && userProfile != null)
            {
                select = userProfile.country;
            }
            _countrySelect = select;
            _countrySprite.spriteName = "flag_" + select;
        }

        private void ButtonSexFemaleClick(GameObject go)
        {
            UpdateSexSelect(Sex_Female);
        }

        public void ButtonCloseClick(GameObject go)
        {
            Hide();
        }

        /// <summary>
        /// A name change goes through UpdateNameMsg, which chains to UpdateInfoMsg when sex, avatar
        /// or country also changed. Those fields alone go straight to UpdateInfoMsg. With nothing
        /// changed the dialog simply closes, and on a rejected name it stays open.
        /// </summary>
        public void ButtonOKClick(GameObject go)
        {
            bool nameEdit = false;
            bool newInfo = false;
            // Reads the label, which holds the text as displayed, rather than UIInput.value.
            string namez = center.transform.Find("name").GetComponent<UILabel>().text;

            namez = CheckNewName(namez);
            if(namez == null){
                return;
            }

            nameEdit = !user.name.Equals(namez);
            if (!user.header.Equals(header) || userSex != user.sex || _countrySelect != user.country)
            {
                newInfo = true;
            }

            if (nameEdit)
            {
                UpdateNameMsg(namez, newInfo);
            }

            if (newInfo && !nameEdit)
            {
                UpdateInfoMsg();
            }

            if (!newInfo && !nameEdit)
            {
                Hide();
            }
        }

        #endregion

        /// <summary>
        /// Returns the cleaned name, or null after showing a notice. Line breaks are removed before
        /// trimming so that interior ones go too; for example " Bob\r\n " becomes " Bob " and then
        /// "Bob".
        /// </summary>
        public static string CheckNewName(string name)
        {
            name = name.Replace("\n", string.Empty).Replace("\r", string.Empty);
            name = name.Trim();
            if (string.IsNullOrEmpty(name))
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("昵称不能为空"));
                return null;
            }

            if (TextFiltra.IsIillegalS(name))
            {
                Manager.ShowNewmessage(LanguageUtil.GetText("屏蔽字库_提示语"));
                return null;
            }

            return name;
        }

        /// <summary>
        /// Sends sex, avatar and country together. On success it copies them into the profile and
        /// closes; on failure it shows the server message and the dialog stays open.
        /// </summary>
        private void UpdateInfoMsg()
        {
            EditInfo t = new EditInfo();
            t.sex = userSex;
            t.header = header;
            t.country = _countrySelect;
            GTCPMessage.CreatMsg(new CSEditInfo() { player_guid = user.player_guid, info = t }, new SCEditInfo(), true, delegate(GTCPMessage scMsg)
            {
                SCEditInfo scm = (SCEditInfo)scMsg.GetSCProtoB();
                string msgString = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, scm.code, out msgString))
                {
                    user.sex = userSex;
                    user.header = header;
                    user.country = _countrySelect;
                    Hide();
                }
                else
                {
                    Manager.ShowNewmessage(msgString);
                }
            }).SendMessage();
        }

        /// <summary>
        /// The flag is true when any of sex, avatar or country changed, and the info request is
        /// then sent only after the rename succeeds. If the rename fails, nothing else is sent.
        /// </summary>
        private void UpdateNameMsg(string newName, bool updateSex)
        {
            GTCPMessage.CreatMsg(new CSChangeName() { player_guid = user.player_guid, name = newName }, new SCChangeName(), true, delegate(GTCPMessage scMsg)
            {
                SCChangeName scm = (SCChangeName)scMsg.GetSCProtoB();
                string msgString = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, scm.code, out msgString))
                {
                    user.name = newName;
                    if (updateSex)
                    {
                        UpdateInfoMsg();
                    }
                    else
                    {
                        Hide();
                    }
                }
                else
                {
                    Manager.ShowNewmessage(msgString);
                }
            }).SendMessage();
        }
    }
}
