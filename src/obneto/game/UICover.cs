/*
 * Drives the title screen: it plays the cover intro animation and then loops it, sets the music,
 * shows the logo for the current language, and fills the button grid with the login options that
 * the current mode and SDK_Type allow. The account server connection and the notice fetch both
 * start as soon as the view loads. Each SDK or guest button builds a UserLoginLogic through
 * CreateLogic, which clones the loading template in step with the cover loop and hands it to the
 * logic. The account panels instead log in with typed credentials. Guest accounts use the device
 * id, or a random string when the device gives none.
 */
using UnityEngine;
using System.Collections;
using Lockstep;
using obneto.game.tcp.pro;
using obneto.game.ls;
using msgmodel;
using System.Text;

namespace obneto.game
{
    public class UICover : UICtrl<UICoverInfo>
    {
        /// <summary>
        /// Name of the entry clip, played once, on animFengmian.
        /// </summary>
        const string anim_chuxian = "fm_chuxian";
        /// <summary>
        /// Name of the looping clip; CreateLogic also uses it to sync each cloned loading node to
        /// the cover.
        /// </summary>
        const string anim_loop = "fm_loop";

        public UICover()
        {

        }

        /// <summary>
        /// Loads and wraps the prefab at this resource path; UICoverInfo supplies the scene
        /// references as _info.
        /// </summary>
        public static UICover Create()
        {
            var ui = Create<UICover>("ui/cover/ui_cover");
            return ui;
        }

        /// <summary>
        /// InitButtons must run before InitLogo, because it may reset SDK_Type to NOSDK, and
        /// InitLogo reads SDK_Type to decide on sign_in_english.
        /// </summary>
        public override void ViewDidLoad()
        {
            this.InitSounds();
            this.InitButtons();
            this.InitDebug();
            this.InitLogo();
            this.StartCoroutine(PlayAnim());

            ShowNotice();
            Pools.SpawnMusic("music/bg_fengmian", false);

            TCP.ConnectAccountServer(false);
        }

        /// <summary>
        /// Plays the entry clip and polls once per frame until it stops. It then switches to the
        /// loop clip. playAutomatically is cleared first so the component cannot start its default
        /// clip over this sequence.
        /// </summary>
        IEnumerator PlayAnim()
        {
            _info.animFengmian.playAutomatically = false;
            _info.animFengmian.Play(anim_chuxian);
            while (_info.animFengmian.isPlaying)
            {
                yield return null;
            }


            _info.animFengmian.Play(anim_loop);
        }

        /// <summary>
        /// UsernameUtil.InitSoundSet runs first; Const.IsYinyueOn then decides between starting and
        /// stopping the music.
        /// </summary>
        void InitSounds()
        {
            UsernameUtil.InitSoundSet();
            if (Const.IsYinyueOn)
            {
                Pools.PlayMusic();
            }
            else
            {
                Pools.StopMusic();
            }
        }

        /// <summary>
        /// The debug widgets are shown only in debug builds. A saved username only becomes the
        /// input's placeholder. With none saved, a generated account is written to debugLabelName,
        /// which ButtonGuestClick later reads as the guest name.
        /// </summary>
        void InitDebug()
        {
            LSUtility.SetActiveIfNot(this._info.debug, App.isDebug);

            string username, password;
            UsernameUtil.GetUsername(out username, out password);
            if (!string.IsNullOrEmpty(username))
            {
                this._info.debugInputName.defaultText = username;
            }
            else
            {
                string newAccount = this.GenRandomAccount();
                this._info.debugLabelName.text = newAccount;
            }
        }
        /// <summary>
        /// Fetches cover notices asynchronously. The callback opens UINotice only when the list has
        /// at least one entry, so an empty or null result shows nothing.
        /// </summary>
        void ShowNotice()
        {
            var notice = new CoverNoticeAction("CoverNoticeAction");
            notice.callback = (a) =>
            {
                // Unity's overloaded equality makes a destroyed UICover compare equal to false, so
                // a response that arrives after the screen is gone is dropped.
                if (this == false) return;
                if (notice.coverNotices != null && notice.coverNotices.Count > 0)
                {
                    UINotice.Create(notice.coverNotices, Message).Show();
                }
            };
            notice.Start();
        }

        /// <summary>
        /// Every child of rootLogo is hidden first, so only one language logo stays visible. zh_cn
        /// and zh_tw get their own logos, and any other language falls back to logo_en.
        /// </summary>
        void InitLogo()
        {
            for (int i = 0; i < this._info.rootLogo.childCount; i++)
            {
                var tr = this._info.rootLogo.GetChild(i);
                LSUtility.SetActiveIfNot(tr.gameObject, false);
            }

            if (Const.Language == GMLanguageType.Chinese_zh_cn)
            {
                _info.logo_cn.SetActive(true);
            }
            else if (Const.Language == GMLanguageType.Chinese_zh_tw)
            {
                _info.logo_fanti.SetActive(true);
            }
            else
            {
                _info.logo_en.SetActive(true);
            }

            // SDK_Type is read after InitButtons, so a value forced to NOSDK there keeps this sign
            // hidden.
            if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Haiwai)
            {
                _info.sign_in_english.SetActive(true);
            }


        }

        /// <summary>
        /// Every child of gridButton is hidden first, and then only the buttons for the active mode
        /// are enabled. The first branch offers the yonghuzhuce and yonghudenglu account panels.
        /// The second branch picks buttons by SDK_Type.
        /// </summary>
        void InitButtons()
        {
            var root = this._info.gridButton.transform;
            for (int i = 0; i < root.childCount; i++)
            {
                var tr = root.GetChild(i);
                LSUtility.SetActiveIfNot(tr.gameObject, false);
            }

            if (Const.IsReview)
            {
                AddButton(_info.buttonYonghuzhuce, ButtonRegistShowClick);
                AddButton(_info.buttonYonghudenglu, ButtonLoginShowClick);


                // Both account panels share the same back and confirm handlers; DoReviewLogin
                // finds its own panel by walking up from the clicked button.
                UIEventListener.Get(Find("yonghuzhuce/leftBottom/leftBottom_anim/anniu_fanhui").gameObject).onClick = HideReviewPanel;
                UIEventListener.Get(Find("yonghuzhuce/rightBottom/rightBottom_anim/anniu_queding").gameObject).onClick = DoReviewLogin;


                UIEventListener.Get(Find("yonghudenglu/leftBottom/leftBottom_anim/anniu_fanhui").gameObject).onClick = HideReviewPanel;
                UIEventListener.Get(Find("yonghudenglu/rightBottom/rightBottom_anim/anniu_queding").gameObject).onClick = DoReviewLogin;


                // Prefills the yonghudenglu panel with the saved username and password.
                string username, password;
                UsernameUtil.GetUsername(out username, out password);
                Find("yonghudenglu/conter/conter_anim/pannel/zhanghao_shuru").GetComponent<UILabel>().text = username;
                Find("yonghudenglu/conter/conter_anim/pannel/mima_shuru").GetComponent<UIInput>().value = password;
            }
            else
            {
                // Without SDK login, SDK_Type becomes NOSDK, which leaves only the plain guest
                // button from the final else.
                if (GatewayUtil.isSDKLogin == false)
                {
                    SDKDefine.SDK_Type = VerfiyType.NOSDK;
                }

                if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Haiwai)
                {
                    AddButton(this._info.buttonYouke, this.ButtonHaiwaiGuestClick);
                    AddButton(this._info.buttonGoogle, this.ButtonGoogleClick);
                    AddButton(this._info.buttonFacebook, this.ButtonFacebookClick);
                }
                else if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Guonei)
                {
                    AddButton(this._info.buttonEnterGame, this.ButtonLJGuoneiClick);
                }
                else if (SDKDefine.SDK_Type == VerfiyType.Cymevel_Guonei_WXQQ)
                {
                    AddButton(this._info.buttonWeixin, this.ButtonLJWeixinClick);
                    AddButton(this._info.buttonQQ, this.ButtonLJQQClick);
                }
                else
                {
                    AddButton(this._info.buttonEnterGame, this.ButtonGuestClick);
                }

                // The new-account debug button is wired only in this SDK branch.
                UIEventListener.Get(_info.debugButtonNewAccount, true).onClick = ButtonNewAccountClick;
            }



            // Re-lays out the grid after the set of active buttons has changed.
            this._info.gridButton.Reposition();
        }

        void AddButton(GameObject button, UIEventListener.VoidDelegate callback)
        {
            button.SetActive(true);
            UIEventListener.Get(button, true).onClick = callback;
        }

        /// <summary>
        /// The account and password are checked in that order, and only the first empty one is
        /// reported. When both are filled, the login starts without the loading node that
        /// CreateLogic would add.
        /// </summary>
        void DoReviewLogin(GameObject go)
        {
            // The confirm button sits three levels below its panel root (anniu_queding →
            // rightBottom_anim → rightBottom → panel), so one handler serves both yonghuzhuce and
            // yonghudenglu.
            Transform panel = go.transform.parent.parent.parent;

            var userName = panel.Find("conter/conter_anim/pannel/zhanghao_shuru").GetComponent<UILabel>().text;
            var userPass = panel.Find("conter/conter_anim/pannel/mima_shuru").GetComponent<UIInput>().value;

            if (!string.IsNullOrEmpty(userName))
            {
                if (!string.IsNullOrEmpty(userPass))
                {
                    new UserLoginLogic().Start(userName, userPass);
                }
                else
                {
                    Manager.ShowMessage("请输入密码");
                }
            }
            else
            {
                Manager.ShowMessage("请输入账号");
            }
        }

        void HideReviewPanel(GameObject go)
        {
            Find("yonghudenglu").gameObject.SetActive(false);
            Find("yonghuzhuce").gameObject.SetActive(false);
        }

        void ButtonLoginShowClick(GameObject go)
        {
            Find("yonghudenglu").gameObject.SetActive(true);
        }

        void ButtonRegistShowClick(GameObject go)
        {
            Find("yonghuzhuce").gameObject.SetActive(true);
        }


        void ButtonNewAccountClick(GameObject go)
        {
            var newAccount = this.GenRandomAccount();
            this._info.debugLabelName.text = newAccount;
        }

        /// <summary>
        /// Called by every SDK and guest login button. It clones loadingNode next to the template,
        /// hides that clone's hideList objects, and gives the clone to the new logic.
        /// </summary>
        UserLoginLogic CreateLogic()
        {
            var logic = new UserLoginLogic();
            var loadingNode = Pools.InstantiateUI(_info.loadingNode.transform, _info.loadingNode.transform.parent);
            var loading = loadingNode.GetComponent<UICoverLoadingNode>();
            for (int i = 0; i < loading.hideList.Length; i++)
                loading.hideList[i].SetActive(false);
            loading.anim.Play(anim_loop);
            // Copies the cover loop's current playback time, then Sample applies that pose at
            // once, so the clone starts on the same frame as the cover beneath it.
            loading.anim[anim_loop].time = _info.animFengmian[anim_loop].time;
            loading.anim.Sample();
            logic.CreateLoading(loadingNode);
            return logic;
        }

        void ButtonGoogleClick(GameObject go)
        {
            LJLoginType logintype = LJLoginType.login_type_google;
            CreateLogic().StartLJ_Login((int)logintype, VerfiyType.Cymevel_Haiwai);
        }

        void ButtonLJQQClick(GameObject go)
        {
            CreateLogic().StartLJ_Login((int)obneto.game.LJLoginType.login_type_qq, VerfiyType.Cymevel_Guonei_WXQQ);
        }

        void ButtonLJGuoneiClick(GameObject go)
        {
            CreateLogic().StartLJ_Login((int)obneto.game.LJLoginType.login_type_ixinhuang, SDKDefine.SDK_Type);
        }

        /// <summary>
        /// Forces the PT_WX platform before it reads the saved credentials. If the app is missing,
        /// it stops with a message. With no saved username, it runs the SDK login first. Otherwise
        /// it logs in directly with the saved pair.
        /// </summary>
        void ButtonWeixinClick(GameObject go)
        {
            string username, password;
            UsernameUtil.Platform_Type = PlatformType.PT_WX;
            UsernameUtil.GetUsername(out username, out password);
            if (!Wechat.isWXAppInstalled())
            {
                Manager.ShowNewmessage(LSData.Local("微信未安装"));
                return;
            }
            if (string.IsNullOrEmpty(username))
            {
                Wechat.Login(new WechatRequest { needUserinfo = true }, (response) =>
                {
                    if (response.success)
                    {
                        // The SDK's openid becomes both the username and the password.
                        username = response.openid;
                        password = response.openid;

                        CreateLogic().Start(username, password);
                    }
                    else
                    {
                        Manager.ShowNewmessage("Wechat login fail!");
                        Debug.Log("error: " + response.error);
                    }
                });
            }
            else
            {
                CreateLogic().Start(username, password);
            }
        }

        void ButtonLJWeixinClick(GameObject go)
        {
            CreateLogic().StartLJ_Login((int)obneto.game.LJLoginType.login_type_wxqq, VerfiyType.Cymevel_Guonei_WXQQ);
        }

        /// <summary>
        /// The guest name comes from debugLabelName, and the password is the same string. Because
        /// of that, the emptiness check is really testing the name alone, and an empty label gets a
        /// fresh generated account.
        /// </summary>
        void ButtonGuestClick(GameObject go)
        {
            UsernameUtil.Platform_Type = PlatformType.PT_NULL;

            var username = this._info.debugLabelName.text;
            var password = username;

            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                var newAccount = this.GenRandomAccount();
                username = password = newAccount;
            }

            CreateLogic().Start(username, password);
        }

        void ButtonHaiwaiGuestClick(GameObject go)
        {
            CreateLogic().StartLJ_Login((int)LJLoginType.login_type_guest, VerfiyType.Cymevel_Haiwai);
        }

        void ButtonFacebookClick(GameObject go)
        {
            CreateLogic().StartLJ_Login((int)LJLoginType.login_type_facebook, VerfiyType.Cymevel_Haiwai);
        }

        void ButtonGamecenterClick(GameObject go)
        {
            CreateLogic().StartLJ_Login((int)LJLoginType.login_type_gamecenter, VerfiyType.Cymevel_Haiwai);
        }

        /// <summary>
        /// Uses the device unique id when the device reports one. Otherwise it builds a random
        /// string from a 34-character alphabet.
        /// </summary>
        string GenRandomAccount()
        {
            var mac = G6SDKManage.GetDeviceUniqueId();
            Debug.Log("mac:" + mac);
            if (string.IsNullOrEmpty(mac))
            {
                var s = "abcdefghijklmnpqrstuvwxyz123456789";
                var strLen = s.Length;
                // The integer Random.Range excludes its upper bound, so the result is 4 to 9
                // characters; the index range 0..33 covers the whole alphabet.
                var randomCount = Random.Range(4, 10);
                var sb = new StringBuilder();
                for (int i = 0; i < randomCount; i++)
                {
                    sb.Append(s.Substring(Random.Range(0, strLen), 1));
                }
                mac = sb.ToString();
            }

            return mac;
        }

    }
}
