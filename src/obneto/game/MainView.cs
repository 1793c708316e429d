/*
 * Base class for the main-menu panels, plus a lazily built registry holding one instance of each
 * panel under a short key. The first read of MainViewDic creates a host object named "mainview"
 * and fills the scroll path list. It then builds every panel through CreatMainView, which sets
 * escape handling, the user profile and the scroll flag before calling MVFinishInit. Subclasses
 * override MVFinishInit, DoMVShow, DoMVHide and UpdateBySecond. MVShow and MVHide switch the
 * object on or off around those hooks and raise OnMVShow and OnMVHide.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using obneto.game.tcp.pro;

namespace obneto.game {
    using msgmodel;

    public class MainView : UICtrl {
        private static List<string> scrolls;
        private static MainView _instance;
        public static MainView Instance { get { return _instance; } }
        private Dictionary<string, MainView> _mainViewDic;

        
        public UserProfile user;
       
        protected string _title = "TitleMainView";
        public Action OnMVShow;
        public Action OnMVHide;
        public bool isScroll;
        public bool isShowBottombuttons = true;
        public bool isShowBackbutton;
        public bool isShowUserinfo = true;
        public bool isGrid = true;

        private float _startTime;
        public bool isShowRightTop = true;

        /// <summary>
        /// scrolls must be filled before the first CreatMainView call, because CreatMainView reads
        /// it to set isScroll. The host object only carries the dictionary.
        /// </summary>
        private static MainView instance {
            get {
                if (_instance == null) {
                    scrolls = new List<string>();
                    scrolls.Add("ui/fightmode/ui_fightmode");
                    scrolls.Add("ui/bingzhong/ui_bingzhong_color");
                    scrolls.Add("ui/friend/ui_shejiao");
                    scrolls.Add("ui/rank/ui_paihangbang");
                    scrolls.Add("ui/task/ui_chengjiu");
                    scrolls.Add("ui/activity/ui_huodong");
                    scrolls.Add("ui/juntuan/ui_juntuan");

                    _instance = new GameObject("mainview").AddComponent<MainView>();
                    _instance._mainViewDic = new Dictionary<string, MainView>();
					_instance._mainViewDic.Add("duizhan", CreatMainView<UIFightMode>("ui/fightmode/ui_fightmode"));
                    _instance._mainViewDic.Add("bingzhong", CreatMainView<UISoldierInfo>("ui/bingzhong/ui_bingzhong_color"));
                    _instance._mainViewDic.Add("shejiao", CreatMainView<UIFriend>("ui/friend/ui_shejiao"));
                    _instance._mainViewDic.Add("paihang", CreatMainView<UIRank>("ui/rank/ui_paihangbang"));
                    _instance._mainViewDic.Add("chengjiu", CreatMainView<UITask>("ui/task/ui_chengjiu"));
                    _instance._mainViewDic.Add("huodong", CreatMainView<UIActivity>("ui/activity/ui_huodong"));
                    _instance._mainViewDic.Add("juntuan", CreatMainView<UILegion>("ui/juntuan/ui_juntuan"));
                    // Paths from here on are not in scrolls, so info, store, mail, setting and
                    // teambattleready get isScroll false.
                    _instance._mainViewDic.Add("info", CreatMainView<UISelfInfo>("ui/playerinfo/ui_gerenxinxi"));
                    _instance._mainViewDic.Add("store", CreatMainView<UIStore>("ui/store/ui_shangcheng"));
                    _instance._mainViewDic.Add("mail", CreatMainView<UIMail>("ui/mail/ui_youjian"));
                    _instance._mainViewDic.Add("setting", CreatMainView<UISetting>("ui/setting/ui_shezhi"));

                    _instance._mainViewDic.Add("teambattleready", CreatMainView<UITeamBattleReady>("ui/fightmode/ui_tuanzhan"));
                }
                return _instance;
            }
        }

        

        /// <summary>
        /// The fight mode panel gets no Android back handler, while every other panel returns to
        /// the main fight screen. MVFinishInit runs last, after user and isScroll are set, so
        /// overrides can read them.
        /// </summary>
        private static MainView CreatMainView<T>(string path) where T : MainView
        {
            T mv = UICtrl.Create<T>(path);
            if (path.Equals("ui/fightmode/ui_fightmode"))
            {
                mv.doAndroidKeyEscape = null;
            }
            else
            {
                mv.doAndroidKeyEscape = () =>
                {
                    UIMain.OpenMainFight();
                };

            }
            // Seeding the timer here means the first UpdateBySecond comes a little over one second
            // after creation.
            mv._startTime = Time.realtimeSinceStartup;
            mv.user = UserManager.GetUserProfile();
            if (scrolls.Contains(path))
            {
                mv.isScroll = true;
            }
            else
            {
                mv.isScroll = false;
            }
            mv.MVFinishInit();
            return mv;
        }
        public string Title
        {
            get
            {
                return LanguageUtil.GetText( _title);
            }
        }

        public static Dictionary<string, MainView> MainViewDic {
            get {
                return instance._mainViewDic;
            }
        }

        /// <summary>
        /// Uses unscaled real time, so pausing via timeScale does not stop ticks. The timer resets
        /// to now rather than adding one second, so each tick drops the leftover fraction and ticks
        /// run slightly slower than once per second.
        /// </summary>
        void Update () {
			if (Time.realtimeSinceStartup - _startTime > 1	) {
                _startTime = Time.realtimeSinceStartup;
                UpdateBySecond();
            }
        }

        public virtual void UpdateBySecond() {
        }

        public virtual void MVFinishInit()
        {
        }

        public virtual void DoMVShow()
        {

        }
        public virtual void DoMVHide()
        {

        }
       
        /// <summary>
        /// There is no active check here, so showing an already visible panel runs DoMVShow and
        /// OnMVShow again.
        /// </summary>
        public void MVShow() {
            gameObject.SetActive(true);
            DoMVShow();

            if (null != OnMVShow) {
                OnMVShow();
            }

        }

        /// <summary>
        /// The hooks only run while the object is active, so a second hide fires nothing. They run
        /// before deactivation, so they still see the panel live.
        /// </summary>
        public void MVHide() {
            if (gameObject.activeSelf) {
                DoMVHide();
                if (null != OnMVHide) {
                    OnMVHide();
                }
                gameObject.SetActive(false);
            }
        }
    }
}
