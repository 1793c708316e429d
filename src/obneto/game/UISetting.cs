/*
 * Settings screen that shows how the player is logged in and the current language. It wires
 * buttons for quitting, help, gift codes, language choice, account binding, sound, music, fixed
 * joystick and a timed extra-games entry. MVFinishInit sets the view flags, finds center, then
 * runs InitText and InitButtons, both of which look up children through center. Sound and music
 * toggles apply locally and are saved, while the joystick setting goes through a server request.
 * UpdateBySecond keeps the extra-games countdown current.
 */
using System;
using obneto.game.tcp.pro;
using Lockstep;
using msgmodel;
using UnityEngine;

namespace obneto.game
{
    public class UISetting : MainView
	{
		private GameObject center;
	    /// <summary>
	    /// Null when the layout has no such child. UpdateMoreGame checks for that on every call.
	    /// </summary>
	    private Transform _moreGame;

		public UISetting()
		{
		}

		/// <summary>
		/// mvpanel初始化
		/// </summary>
		public override void MVFinishInit()
		{
			base.MVFinishInit();
			isShowUserinfo = false;
			isShowBackbutton = true;
			isGrid = false;
			_title = "设 置";
			center = Find("center/anim_center").gameObject;
            InitText();
		    InitButtons();
		}
        /// <summary>
        /// 文本初始化
        /// </summary>
	    private void InitText()
	    {
		    // This default is kept for any SDK type other than the two checked below, and for
		    // account types that are not listed.
		    string strText = "已游客登录";
            if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Haiwai)
	        {
                // Account types 1 to 3 share one label, and 4 and 5 each have their own. Type 0
                // and any other value keep the guest text.
                switch (G6SDKManage.LJAccountType)
                {
                    case 0:
                        strText = "已游客登录";
                        break;
                    case 1:
                    case 2:
                    case 3:
                        strText = "已Google登录";
                        break;
					case 4:
                        strText = "已Facebook登录";
                        break;
					case 5:
                        strText = "已Gameconter登录";
                        break;
                    default:
                        break;
                }
            }
			else if(SDKDefine.SDK_Type == VerfiyType.Cymevel_Guonei)
			{
				// For this SDK type the default is the platform's own account label, and only
				// types 6 and 7 replace it.
				strText = "已乐动账号登录";
				switch(G6SDKManage.LJAccountType)
				{
					case 6:
						strText = "已QQ登录";
						break;
					case 7:
						strText = "已登录微信";
						break;
				}
			}
		    center.transform.Find("logintypetxt").GetComponent<UILabel>().text = LanguageUtil.GetText(strText);
            center.transform.Find("yuyan/yuyan").GetComponent<UILabel>().text = LanguageUtil.GetText(UILanguageSelectPannel.buttonText[(int)Const.Language]);
        }
        /// <summary>
        /// 按钮初始化
        /// </summary>
        private void InitButtons()
        {
            UIEventListener.Get(center.transform.Find("anniu_tuichu").gameObject, true).onClick = ButtonQuitClick;
            UIEventListener.Get(center.transform.Find("anniu_help").gameObject, true).onClick = ButtonHelpClick;
            UIEventListener.Get(center.transform.Find("anniu_tuandui").gameObject, true).onClick = ButtonNotopenClick;
            UIEventListener.Get(center.transform.Find("anniu_fuwu").gameObject, true).onClick = ButtonNotopenClick;
            // Visibility is set from the client parameters now, and again each time those
            // parameters update through the subscribed callback.
            SetGiftcodeOpen();
            DSCGClientParameterMessage.UpdateCallback += SetGiftcodeOpen;
            UIEventListener.Get(center.transform.Find("anniu_duihuanma").gameObject, true).onClick = ButtonGiftCodeClick;

            UIEventListener.Get(center.transform.Find("yuyan/anniu_yuyan").gameObject, true).onClick = ButtonSelectLangClick;

		    if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Haiwai)
		    {
                GameObject facebookButton = center.transform.Find("anniu_bangding_facebook").gameObject;
                GameObject googleButton = center.transform.Find("anniu_bangding_google").gameObject;
                // These cached values are the account types passed to the native bind call: 4 for
                // the first button and 2 for the second.
                UIDataCachedInt.Get(facebookButton).intvalue = 4;
                UIDataCachedInt.Get(googleButton).intvalue = 2;
                // Both bind buttons disappear once an account is bound, and their handlers are
                // attached only while the account is unbound.
                facebookButton.SetActive(!G6SDKManage.HasLJHaiwaiBinded);
                googleButton.SetActive(!G6SDKManage.HasLJHaiwaiBinded);
                if (!G6SDKManage.HasLJHaiwaiBinded)
                {
                    UIEventListener.Get(facebookButton, true).onClick = ButtonBindLJHaiwai;
                    UIEventListener.Get(googleButton, true).onClick = ButtonBindLJHaiwai;
                }
            }
            // Each UISwitch clones a switch prefab under its holder, starting from the stored
            // setting. After every tap it calls the handler, which receives the already toggled
            // state.
            UISwitch YinxiaoSwitch = new UISwitch(center.transform.Find("switchyinxiao").gameObject, Const.IsYinxiaoOn, ButtonYinxiaoClick);
            UISwitch YinyueSwitch = new UISwitch(center.transform.Find("switchyinyue").gameObject, Const.IsYinyueOn, ButtonYinyueClick);
            UISwitch YaoganSwitch = new UISwitch(center.transform.Find("switchyaogan").gameObject, user.bFixedRocker, ButtonYaoganClick);
            #region 功能未开放  屏蔽功能
            // In review mode the service, help and team buttons are hidden, but their handlers
            // stay attached.
            if (Const.IsReview)
            {
                center.transform.Find("anniu_fuwu").gameObject.SetActive(false); // 服务
                center.transform.Find("anniu_help").gameObject.SetActive(false); // 帮助
                center.transform.Find("anniu_tuandui").gameObject.SetActive(false); // 团队
            }
                #endregion

            #region More Game
            _moreGame = center.transform.Find("anniu_moregame");
            if (_moreGame)
            {
                if (MoreGame.enabled)
                {
                    _moreGame.gameObject.SetActive(true);
                    UIEventListener.Get(_moreGame.gameObject, true).onClick = (a) =>
                    {
                        int now = TimeUtil.GetCurrentServerTimeSecond();
                        // Opening is allowed when server time has passed ljOpenTime or no time is
                        // set (0). Otherwise the click does nothing.
                        bool state = now > user.ljOpenTime || user.ljOpenTime == 0;
                        if (state)
                        {
                            MoreGame.Show();
                        }
                    };
                    _moreGame.Find("reward/num").GetComponent<UILabel>().text = UserManager.GetUserProfile().ljOpenMoney.ToString();
                }
                else
                {
                    _moreGame.gameObject.SetActive(false);
                }
            }
            #endregion
        }

        private void ButtonBindLJHaiwai(GameObject go)
        {
            // Reads back the account type that InitButtons stored on this button.
            int type = UIDataCachedInt.Get(go).intvalue;
            // The result handler is registered before the native call so the reply can be
            // received. A code of "1" means success.
            NativeObject.RegisterCallback("LJMessage", (json) =>
            {
                Debug.Log(string.Format("Bind result :{0}", json));
                string code = IDirectoryExtension.GetString(json, "code");
                if (code.Equals("1"))
                {
                    G6SDKManage.CheckIsBinded(json);
                    // Rebuilding the buttons after CheckIsBinded has updated the bind state is
                    // what hides the bind buttons.
                    InitButtons();
                    Manager.ShowNewmessage(LanguageUtil.GetText("绑定成功"));
                }
                else
                {
                    string message = IDirectoryExtension.GetString(json, "message");
                    Manager.ShowMessage(message);
                }
            });

            // This needs the Android Java bridge. The using block disposes the Java class
            // reference after the static call.
            using (var jc = new AndroidJavaClass("com.cymevel.application.LJApplication"))
            {
                jc.CallStatic("ljBind", type);
            }
        }

        private void ButtonHelpClick(GameObject go)
        {
            string url = "https://help.example/";
            // Opens the fixed help page through the platform's URL handler.
            Application.OpenURL(url);
        }
        #region More Game
        public override void UpdateBySecond()
        {
            base.UpdateBySecond();
            UpdateMoreGame();
        }
        private void UpdateMoreGame()
        {
            var user = UserManager.GetUserProfile();
            // There is nothing to update when the entry is missing or hidden, or when no profile
            // is loaded.
            if (!_moreGame || !_moreGame.gameObject.activeSelf || user == null)
            {
                return;
            }
            int now = TimeUtil.GetCurrentServerTimeSecond();
            // Uses the same availability rule as the click handler. Example: with ljOpenTime 1000
            // and now 940, state is false, so the countdown shows the 60 seconds left and the
            // reward and hint are hidden. At now 1001 the reward and hint show instead.
            bool state = now > user.ljOpenTime || user.ljOpenTime == 0;
            _moreGame.Find("reward").gameObject.SetActive(state);
            _moreGame.Find("cd_time").gameObject.SetActive(!state);
            if (!state)
            {
                _moreGame.Find("cd_time").GetComponent<UILabel>().text = TimeUtil.GetHMSTimeStr(user.ljOpenTime - now);
            }
            LSUtility.SetActiveIfNot(_moreGame.transform.Find("tishi").gameObject, state);
        }
        #endregion
		private void ButtonYaoganClick(UISwitch swit)
        {
            var isOpen = swit.isOn;
            CSPlayerSetFixedRocker csMsg = new CSPlayerSetFixedRocker();
            csMsg.player_guid = user.player_guid;
            // The switch has already flipped before this handler runs, so isOn is the new value
            // sent to the server.
            csMsg.bFixedRocker = swit.isOn;
            GTCPMessage tMsg = GTCPMessage.CreatMsg<CSPlayerSetFixedRocker, SCPlayerSetFixedRocker>(csMsg, new SCPlayerSetFixedRocker(), true, (scMsg) =>
            {
                string resMsg = string.Empty;
                SCPlayerSetFixedRocker protoB = (SCPlayerSetFixedRocker)scMsg.GetSCProtoB();
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, protoB.code, out resMsg))
                {
                    // The local profile changes only after the server confirms. On failure the
                    // error text is shown instead.
                    user.bFixedRocker = swit.isOn;
                }
                else
                {
                    Manager.ShowNewmessage(resMsg);
                }
            }, null);
            tMsg.SendMessage();
        }

        private void SetGiftcodeOpen()
        {
            center.transform.Find("anniu_duihuanma").gameObject.SetActive(GlobalDefinition.ClientParmeter.isOpenGiftcode);
        }
        private void ButtonGiftCodeClick(GameObject go)
        {
            UIGiftCodeUse.Create().Show();
        }

        private void ButtonNotopenClick(GameObject go)
        {
            Manager.ShowNewmessage(LanguageUtil.GetText("功能未开放_提示语"));
        }

        private void ButtonSelectLangClick(GameObject go)
        {
            UILanguageSelectPannel ctrl = UILanguageSelectPannel.Create();
            // The panel runs this callback after a successful change, just before quitting the
            // game, so the language label is refreshed.
            ctrl.callback = () =>
            {
                center.transform.Find("yuyan/yuyan").GetComponent<UILabel>().text = LanguageUtil.GetText(UILanguageSelectPannel.buttonText[(int)Const.Language]);
            };
            ctrl.Show();
        }

        private void ButtonYinxiaoClick(UISwitch swit)
        {
            var isYinxiaoPlay = swit.isOn;
            Const.IsYinxiaoOn = isYinxiaoPlay;
            // Saves the sound settings after Const is updated, so the stored value matches the
            // switch.
            UsernameUtil.SaveSoundSet();
        }

        private void ButtonYinyueClick(UISwitch swit)
        {
            Const.IsYinyueOn = swit.isOn;
            if (swit.isOn)
            {
                // Turning music on starts the background track at that resource path. Turning it
                // off stops whatever music is playing.
                Pools.SpawnMusic("music/bg_zhujiemian",true);
            }
            else
            {
                Pools.StopMusic();
            }
            UsernameUtil.SaveSoundSet();
        }

        private void ButtonQuitClick(GameObject go)
        {
            Manager.QuitGame();
        }

        public void ButtonCloseClick(GameObject go)
        {
            Hide();
        }
    }
}
