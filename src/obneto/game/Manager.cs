/*
 * Tracks the current scene and drives scene switches, and also hosts shared popups: toasts,
 * confirm dialogs, a reference-counted waiting indicator and two queues of reward popups.
 * LoadLevel records the target in static fields and starts the DoLoadLevel coroutine, which shows
 * or reuses a loading screen and reloads the Unity scene and its asset bundles when needed. It
 * then builds a Scene, UI and Logic component trio from a lazily built type table and runs their
 * OnCtor, OnLoad, OnSteup and OnStart phases in order. The reward queues share one flag, so only
 * one display coroutine runs at a time, and each coroutine hands over to the other queue when it
 * finishes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using obneto.game.tcp.pro;
using obneto.game.model;
using msgmodel;

namespace obneto.game
{
    public class Manager
    {
        /// <summary>
        /// True from the start of DoLoadLevel until its last step.
        /// </summary>
        public static bool loading = false;
        /// <summary>
        /// DoLoadLevel sets this back to true when it finishes, so setting it to false skips the
        /// reload of an already active scene for just the next load.
        /// </summary>
        public static bool reload = true;
        /// <summary>
        /// Loading screen kept between loads when it is not auto-destroyed, so the next DoLoadLevel
        /// continues from its progress instead of creating a new one.
        /// </summary>
        public static UIRootLoading loadingObj = null;
        public static SceneType curType = SceneType.GATEWAY;
		/// <summary>
		/// Optional bundle override read by DoLoadLevel; when set, it replaces the table's scene
		/// name and bundle name.
		/// </summary>
		public static AssetName curBundle = null;
        public static string curName = string.Empty;
        public static SceneType lastType = SceneType.GATEWAY;
        /// <summary>
        /// Updated only after DoLoadLevel has built the new trio, and before its OnLoad phases run.
        /// </summary>
        public static Scene curScene = null;
        public static UI curUI = null;
        public static Logic curLogic = null;

        /// <summary>
        /// Describes one scene type: the three component types to add to the scene object, plus the
        /// Unity scene name and bundle name to load.
        /// </summary>
        private class SceneInfo
        {
            public Type scene;
            public Type ui;
            public Type logic;
            public string name;
			public string bundle;
        }

        /// <summary>
        /// Equality comparer for the scene table; it compares SceneType values directly and hashes
        /// by their integer value.
        /// </summary>
        private class SceneTypeComparer : IEqualityComparer<SceneType>
        {
            public static readonly SceneTypeComparer Default = new SceneTypeComparer();

            public bool Equals(SceneType x, SceneType y)
            {
                return x == y;
            }

            public int GetHashCode(SceneType obj)
            {
                return (int)obj;
            }
        }

        public static bool InBattle()
        {
            if (curType == SceneType.BATTLELS)
            {
                return true;
            }

            return false;
        }

        private static Dictionary<SceneType, SceneInfo> _sceneInfo = null;
        /// <summary>
        /// Builds the table on the first call and returns null for any type it does not register.
        /// BATTLELS leaves name and bundle unset, so for it DoLoadLevel takes those names from the
        /// bundle passed to LoadLevel.
        /// </summary>
        private static SceneInfo _GetSceneInfo(SceneType type)
        {
            SceneInfo info = null;
            if (_sceneInfo == null)
            {
                _sceneInfo = new Dictionary<SceneType, SceneInfo>(SceneTypeComparer.Default);
                _sceneInfo[SceneType.GATEWAY] = new SceneInfo {
                    scene = typeof(Scene),
                    ui = typeof(GatewayUI),
                    logic = typeof(Logic),
                    name = "gateway",
					bundle = "scenes/gateway",
                };
                _sceneInfo[SceneType.COVER] = new SceneInfo {
                    scene = typeof(Scene),
                    ui = typeof(CoverUI),
                    logic = typeof(Logic),
                    name = "cover",
					bundle = "scenes/cover",
                };
                _sceneInfo[SceneType.MAIN] = new SceneInfo {
                    scene = typeof(Scene),
                    ui = typeof(MainUI),
                    logic = typeof(Logic),
                    name = "main",
					bundle = "scenes/main",
                };
                _sceneInfo[SceneType.BATTLELS] = new SceneInfo {
                    scene = typeof(obneto.game.ls.BattleLSScene),
                    ui = typeof(obneto.game.ls.BattleLSUI),
                    logic = typeof(obneto.game.ls.BattleLSLogic),
                };
            }
            _sceneInfo.TryGetValue(type, out info);
            return info;
        }

        public static T GetScene<T>() where T: Scene
        {
            // The as cast yields null when the current scene is not a T, and also before any scene
            // has loaded.
            return curScene as T;
        }

        public static T GetUI<T>() where T: UI
        {
            return curUI as T;
        }

        public static T GetLogic<T>() where T: Logic
        {
            return curLogic as T;
        }

        public static void QuitGame()
        {
            // With an SDK configured, the SDK logout runs first and DoQuit is passed as its
            // completion callback; otherwise DoQuit runs at once with null arguments.
            if (SDKDefine.SDK_Type != VerfiyType.NOSDK)
            {
                G6SDKManage.LogoutLJ(SDKDefine.SDK_Type, DoQuit);
            }
            else
            {
                DoQuit(null, null);
            }
        }

        public static void DoQuit(string s1, string s2)
        {
            // Clears per-user state in several managers, then returns to the cover scene. Both
            // string arguments are ignored.
            ClearData();
            LoadLevel(SceneType.COVER);
        }

        public static void ClearData()
        {
            UserManager.Clear();
            NoticeManager.ClearNotices();
			UIMain.QuitClear ();
            UISeasonReawards.ClearSeasonreward();
            QRUtil.Destroy();
            IconbutDesUtil.ClearData();
            UIMainGuide.CearData();
            ProtoItemManager.ClearLevelLadderDic();
        }

        public static void LoadLevel(SceneType type, AssetName bundle = null)
        {
            // curType and curBundle must be set before the coroutine starts, because DoLoadLevel
            // reads them at its start.
            lastType = curType;
            curType = type;
			curBundle = bundle;
			Scheduler.StartCoroutin(DoLoadLevel());
		}

        public static UIConfirmOld ShowConfirmOld(string text, Action<int> callback, List<string> buttons = null)
        {
            UIConfirmOld cc = UIConfirmOld.Create();
            cc.text = text;
            cc.callback = callback;
            // Without a list, the dialog keeps whatever buttons UIConfirmOld.Create set up.
            if (buttons != null)
            {
                cc.buttons = buttons;
            }
            cc.Show();
            return cc;
        }

        public static UIConfirm ShowConfirm(string contentText, string buttonText, params Action [] callback)
        {
            UIConfirm cc = UIConfirm.Create(contentText, buttonText, callback);
            cc.Show();
            return cc;
        }

        public static UIConfirm ShowDiamondJump(params Action [] callbacks)
        {
            UIConfirm cc = UIConfirm.Create(LanguageUtil.GetText("钻石不足，是否前往购买？"), "钻石不足", "前 往", callbacks);
            cc.Show();
            return cc;
        }

        private static UIMessage _message = null;
        public static void ShowMessage(string text)
        {
            // A single UIMessage is reused. The first call creates it with a callback that only
            // deactivates its GameObject, and later calls restart it with Begin, so a new text
            // replaces the old one.
            UIMessage msg = _message;
            if (!msg)
            {
                msg = UIMessage.Create();
                msg.callback = delegate()
                {
                    msg.gameObject.SetActive(false);
                };
                msg.Show();
                _message = msg;
            }
            else
            {
                msg.Begin();
            }
            msg.SetText(text);
        }

        public static void ShowMessageLocal(string text)
        {
            ShowMessage(obneto.game.ls.LSData.Local(text));
        }

        private static bool isShowCachedReward = false;
        /// <summary>
        /// 有缓存的reward情况下 通知管理器显示reward
        /// </summary>
        public static void ShowNewmessageCached()
        {
            // Starts the data queue only when nothing is being shown. If a box display is already
            // running, that coroutine starts the data queue itself once it ends.
            if (cachedList != null)
            {
                if (isShowCachedReward)
                {
                    return;
                }
                isShowCachedReward = true;
                Scheduler.StartCoroutin(doShowCacheddata());
            }
        }

        /// <summary>
        /// 当次显示宝箱的缓存
        /// </summary>
        public class Cachedata
        {
            /// <summary>
            /// Amounts and items shown by one UIReward popup, queued by InsertCachedData.
            /// </summary>
            public int gold;
            public int diamond;
            public int cup;
            public string text;
            public List<Reward> items;
        }
        private static List<Cachedata> cachedList = null;
        private static List<DSCPushReward> boxList = null;
        private static UIReward _newMessage = null;

        public static void ShowBoxReward(DSCPushReward pro)
        {
            InsertCachedBox(pro);
            // The box is always queued. A display coroutine is started only if none is running,
            // and a running one picks up the new entry because its loop re-reads Count.
            if (!isShowCachedReward)
            {
                isShowCachedReward = true;
                Scheduler.StartCoroutin(doShowCachedBox());
            }
        }

        static IEnumerator doShowCachedBox()
        {
            for (int i = 0; i < boxList.Count; i++)
            {
                DSCPushReward cd = boxList[i];
                // An unknown box id falls back to a silver animation and is logged instead of
                // skipped.
                IBoxList boxls = ProtoItemManager.getIItem<IBoxList>(cd.boxId);
                BoxColor color = BoxColor.Silver;
                if (boxls != null)
                {
                    color = (BoxColor)boxls.color;
                }
                else
                {
                    UnityEngine.Debug.Log("IBoxList id 不存在:" + cd.boxId);
                }
                UIOpenboxAnimColor uiAnim = UIOpenboxAnimColor.Create(cd.pushRewards, color);
                uiAnim.Show();
                // The coroutine yields on this fresh operation, so the next box appears only after
                // that operation is finished.
                uiAnim.ShowByAsync = new AsyncOperation();
                yield return uiAnim.ShowByAsync;
            }
            // Clearing also resets isShowCachedReward, which lets the hand-off below, or a later
            // caller, start a new display.
            ClearCachedBoxs();
            if (cachedList != null && cachedList.Count > 0)
            {
                isShowCachedReward = true;
                Scheduler.StartCoroutin(doShowCacheddata());
            }
        }
        /// <summary>
        /// 显示所有宝箱缓存 缓存读取完后 清空宝箱
        /// </summary>
        static IEnumerator doShowCacheddata()
        {
            // The first popup waits 0 seconds; each later popup waits the length of the previous
            // popup's "an_jiangli_tanchu" clip, so the popups come in sequence instead of all at
            // once.
            float waitTime = 0f;
            for (int i = 0; i < cachedList.Count; i++)
            {
                yield return new UnityEngine.WaitForSeconds(waitTime);
                Cachedata cd = cachedList[i];
                UIReward newMsg = UIReward.Create();
                newMsg.InsertData(cd.gold, cd.diamond, cd.cup, cd.text, cd.items);
                newMsg.Show();
                waitTime = newMsg.GetComponent<UnityEngine.Animation>()["an_jiangli_tanchu"].clip.length;
                Pools.SpawnSound("music/ui_jiangli", false, null);
            }
            // After the data queue is emptied, any boxes queued in the meantime are shown next,
            // alternating with the box coroutine.
            ClearCacheddata();
            if (boxList != null && boxList.Count > 0)
            {
                isShowCachedReward = true;
                Scheduler.StartCoroutin(doShowCachedBox());
            }
        }

        /// <summary>
        /// Only queues the entry; nothing is shown until ShowNewmessageCached or the box
        /// coroutine's hand-off starts doShowCacheddata.
        /// </summary>
        public static void InsertCachedData(int gold, int diamond, int cup, string text, List<Reward> its)
        {
            Cachedata cd = new Cachedata();
            cd.gold = gold;
            cd.diamond = diamond;
            cd.cup = cup;
            cd.text = text;
            cd.items = its;
            GetCachedList().Add(cd);
        }
        static List<Cachedata> GetCachedList()
        {
            if (cachedList == null)
            {
                cachedList = new List<Cachedata>();
            }
            return cachedList;
        }

        public static void InsertCachedBox(DSCPushReward rd)
        {
            if (boxList == null)
            {
                boxList = new List<DSCPushReward>();
            }
            boxList.Add(rd);
        }

        public static void InsertCachedData(Cachedata cd)
        {
            GetCachedList().Add(cd);
        }

        public static void ClearCacheddata()
        {
            isShowCachedReward = false;
            if (cachedList != null)
            {
                cachedList.Clear();
            }
        }
        public static void ClearCachedBoxs()
        {
            isShowCachedReward = false;
            if (boxList != null)
            {
                boxList.Clear();
            }
        }

        public static void ShowNewmessage(string text)
        {
            UIReward newMsg = UIReward.Create();
            newMsg.text = text;
            newMsg.Show();
        }

        private static UIWaiting _waiting = null;
        /// <summary>
        /// Counts open ShowWaiting calls. The indicator is hidden only when a matching number of
        /// HideWaiting calls brings it back to zero.
        /// </summary>
        private static int _waitingCount = 0;
        public static void ShowWaiting(float time=1f)
        {
            UIWaiting waiting = _waiting;
            // The first call creates the indicator and sets the count to 1 even if creation fails.
            // Later calls restart an inactive indicator with a fixed 1 second instead of time.
            if (!waiting)
            {
                waiting = UIWaiting.Create();
                if (waiting)
                {
                    waiting.Show();
                    waiting.Begin(time);
                    _waiting = waiting;
                }
                _waitingCount = 1;
            }
            else
            {
                if (!waiting.active)
                {
                    waiting.Begin(1f);
                }
                _waitingCount++;
            }
        }

        public static void HideWaiting()
        {
            UIWaiting waiting = _waiting;
            _waitingCount--;
            // Clamped so that extra HideWaiting calls cannot push the count below zero, which
            // would need more ShowWaiting calls before the indicator could be hidden.
            if (_waitingCount < 0)
                _waitingCount = 0;
            if (_waitingCount <= 0 && waiting)
            {
                waiting.active = false;
            }
        }

        public static void HideAllWaiting()
        {
            // Forcing the count to 1 lets the single HideWaiting call bring it to 0 and hide the
            // indicator, however many ShowWaiting calls are still open.
            _waitingCount = 1;
            HideWaiting();
        }

        static LJSuccessCB mj = null;
        /// <summary>
        /// The coroutine body of LoadLevel. It reads curType and curBundle, reloads the scene and
        /// bundles if needed, builds the component trio, then runs their phases one after another,
        /// each phase across all three before the next.
        /// </summary>
        private static IEnumerator DoLoadLevel()
        {
            Manager.loading = true;
			SceneInfo info = _GetSceneInfo(curType);
			string name = (curBundle != null) ? Bundle.ToAssetName(curBundle) : info.name;
            UIRootLoading loading;
            float startProgress;
            if (loadingObj)
            {
                loading = loadingObj;
                startProgress = loadingObj.GetProgress();
            }
            else
            {
                loading = UIRootLoading.Create(null);
                loadingObj = loading;
                yield return Scheduler.StartCoroutin(loading.ShowCo());
                startProgress = 0.0f;
            }
            // Maps a 0..1 value onto the part of the bar that is still free. For example, with
            // startProgress 0.5 a value of 0.1 gives 0.5 + 0.1 × 0.5 = 0.55.
            Action<float, float> setProgress = delegate(float value, float time) {
                loading.SetProgress(startProgress + value * (1.0f - startProgress), time);
            };
            float sceneProgress = 0.2f + startProgress;
            // Lets the UI report its own loading as 0..1 within the range from sceneProgress up to
            // 1 minus loadTimeLeft, then passes the result through setProgress. For example, with
            // startProgress 0 and loadTimeLeft 0.1, a value of 0.5 gives 0.2 + 0.5 × 0.7 = 0.55.
            Action<float, float> sceneSetProgress = delegate(float value, float time) {
                setProgress(sceneProgress + value * (1.0f - sceneProgress - loading.loadTimeLeft), time);
            };
            List<LoadedAssetBundle> sceneDependsBundle = null;
            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != name || reload)
            {
                yield return null;
				// Unloads every bundle and unused asset before the new scene loads, so the new
				// scene starts without the old one's assets.
				Bundle.UnloadAll();
                UnityEngine.Resources.UnloadUnusedAssets();
				string bundleName = (curBundle != null) ? Bundle.ToBundleName(curBundle) : info.bundle;
				bool needLoadScene = true;
				LoadedAssetBundle loadedAssetBundle = null;
				setProgress(0.1f, 2f);
				if (!string.IsNullOrEmpty(bundleName))
				{
					string[] depends = Bundle.GetDependsBundleName(bundleName);
					// Each dependency bundle is retained so it stays loaded until all three OnLoad
					// phases have run, and released after them.
					for (int i=0; depends!=null && i<depends.Length; ++i)
					{
						OutValue outValue = OutValue.Acquire();
						yield return Scheduler.StartCoroutin(Bundle.LoadBundleCo(depends[i], outValue));
						loadedAssetBundle = OutValue.GetValue<LoadedAssetBundle>(outValue);
						if (loadedAssetBundle != null)
						{
							loadedAssetBundle.Retain();
							if (sceneDependsBundle == null)
							{
								sceneDependsBundle = new List<LoadedAssetBundle>();
							}
							sceneDependsBundle.Add(loadedAssetBundle);
						}
					}
					LoadOperation asyn = Bundle.LoadSceneAsync(bundleName, name);
					yield return asyn;
					// The bundle loader reports whether Unity still has to load the scene by name;
					// if not, the step below is skipped.
					needLoadScene = asyn.needLoadScene;
					loadedAssetBundle = asyn.loadedAssetBundle;
					if (loadedAssetBundle != null)
					{
						loadedAssetBundle.Retain();
					}
				}
				setProgress(0.1f, 0.2f);
				if (needLoadScene)
				{
					UnityEngine.AsyncOperation async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name);
					while (!async.isDone)
					{
						yield return null;
						// Unity's scene load progress is scaled into the 0.1 to 0.2 part of the
						// bar.
						setProgress(0.1f + async.progress * 0.1f, 0.2f);
					}
					if (loadedAssetBundle != null)
					{
						// The scene bundle was retained only for the length of the scene load, and
						// is released once the load is done.
						loadedAssetBundle.Release();
					}
				}
                UnityEngine.Resources.UnloadUnusedAssets();
                yield return null;
            }

            curName = name;
            SceneInfo cls = info;
            UnityEngine.GameObject sceneGo = new UnityEngine.GameObject("Scene(" + name + ")");
            // These locals hide the static fields of the same names. The statics are assigned only
            // after all three components are linked.
            Scene curScene = sceneGo.AddComponent(cls.scene) as Scene;
            curScene.OnCtor();
            UI curUI = sceneGo.AddComponent(cls.ui) as UI;
            curUI.OnCtor();
            Logic curLogic = sceneGo.AddComponent(cls.logic) as Logic;
            curLogic.OnCtor();
            // Every component gets references to all three, so during OnLoad each can reach the
            // others without going through Manager.
            curScene.SetRef(curScene, curUI, curLogic);
            curUI.SetRef(curScene, curUI, curLogic);
            curLogic.SetRef(curScene, curUI, curLogic);
            curUI.setProgress = sceneSetProgress;
            Manager.curScene = curScene;
            Manager.curUI = curUI;
            Manager.curLogic = curLogic;
            // UI, Scene and Logic load one after another in this order. Each waits for the
            // previous one to finish, and the statics are already set for them.
            yield return Scheduler.StartCoroutin(curUI.OnLoad());
            yield return Scheduler.StartCoroutin(curScene.OnLoad());
            yield return Scheduler.StartCoroutin(curLogic.OnLoad());

            if (sceneDependsBundle != null)
            {
                for (int b=0; b<sceneDependsBundle.Count; ++b)
                {
                    sceneDependsBundle[b].Release();
                }
            }

            curUI.OnSteup();
            curScene.OnSteup();
            curLogic.OnSteup();
            // A loading screen that does not auto-destroy stays in loadingObj, and the next scene
            // load continues its progress from where it stopped.
            if (loading.autoDestroy)
            {
                setProgress(1f, 0.2f);
                loading.Hide();
                loadingObj = null;
            }
            curUI.OnStart();
            curScene.OnStart();
            curLogic.OnStart();
            Manager.loading = false;
            // Restores the default, so a reload = false set by a caller applies to one load only.
            reload = true;
        }
    }
}
