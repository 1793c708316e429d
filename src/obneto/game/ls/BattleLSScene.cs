// 用的是SceneNGUI是为了提供UIPanel的图层
using Lockstep;
using BehaviorDesigner.Runtime;
using obneto.game.model;
using obneto.game.tcp.pro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Profiling;
using obneto.game.ls.bt;

namespace obneto.game.ls
{
    /// <summary>
    /// Battle scene that loads the battle packs with staged progress and fills object pools ahead
    /// of play. It measures the map from the Env markers, wraps the camera in a follower, and wires
    /// touch input and battle start once connected. It also keeps per-block and per-unit "tip
    /// shown" flags that are read from Save on load and written back on destroy.
    /// </summary>
    public class BattleLSScene : SceneNGUI<BattleLSSceneInfo>
    {
        /// <summary>
        /// Set in OnCtor to the overlap panel's transform, so anything parented here draws under
        /// the depth-1500 panel.
        /// </summary>
        public Transform skillDirectParent;

        /// <summary>
        /// Effect assets in the particle pack; using the const pack_xffect declared below is fine,
        /// because consts are resolved at compile time.
        /// </summary>
        public static AssetName xft_dead = new AssetName(pack_xffect, "dead");
        public static AssetName xft_dead_captain = new AssetName(pack_xffect, "dead_guowang");
        public static AssetName xft_baoxiang_dead = new AssetName(pack_xffect, "baoxiang_dead");
        public static AssetName xft_guangbiao = new AssetName(pack_xffect, "guangbiao");
		public static AssetName xft_converge = new AssetName(pack_xffect, "buff_jihuo");
		public static AssetName xft_bigger = new AssetName(pack_xffect, "shengji");
		public static AssetName buff_jiansu = new AssetName(pack_xffect, "buff_jiansu");
		public static AssetName buff_jiasu = new AssetName(pack_xffect, "buff_jiasu");
        public static AssetName xft_bianguowang = new AssetName(pack_xffect, "bianguowang");        
        public static AssetName xft_mubiaodian = new AssetName(pack_xffect, "mubiaodian");
        public static AssetName xft_guowang_chuxian = new AssetName(pack_xffect, "guowang_chuxian");
        public static AssetName xft_hun_chuxian = new AssetName(pack_xffect, "hun_chuxian");
        public static AssetName xft_dead_jiadou = new AssetName(pack_xffect, "dead_jiadou");
        public static AssetName xft_dead_jiaxue = new AssetName(pack_xffect, "dead_jiaxue");
        /// <summary>
        /// Kept as a bare asset name string rather than an AssetName, so any caller must supply the
        /// pack itself.
        /// </summary>
        public const string asset_xft_pugong_beida = "pugong_beida";

        /// <summary>
        /// Pack paths; OnLoad preloads every pack listed here, together with pack_sound and
        /// pack_share.
        /// </summary>
        public const string pack_xffect = "battle/particle";
        public const string pack_bing = "battle/bing";
        public const string pack_ls = "battle/ls";
        /// <summary>
        /// Assets from the ls pack; several of them are pre-instantiated into pools by
        /// CollectPreCreate.
        /// </summary>
        public static AssetName ls_hero = new AssetName(pack_ls, "hero");
        public static AssetName ls_hun = new AssetName(pack_ls, "hun");
        public static AssetName ls_herotip = new AssetName(pack_ls, "herotip_new");
		public static AssetName ls_bullet = new AssetName(pack_ls, "bullet");
		public static AssetName ls_skillbullet = new AssetName(pack_ls, "skillbullet");
		public static AssetName ls_skillregion = new AssetName(pack_ls, "skillregion");
		public static AssetName ls_skilldrop = new AssetName(pack_ls, "skilldrop");
        public static AssetName ls_skillfeigou = new AssetName(pack_ls, "skillfeigou");
        public static AssetName ls_ai = new AssetName(pack_ls, "ai");
        public static AssetName guide_wangguan = new AssetName(pack_ls, "guide_wangguan");
        public static AssetName guide_zhenxing = new AssetName(pack_ls, "guide_zhenxing");
        public static AssetName pop_fenshu = new AssetName(pack_ls, "pop_fenshu");
        public static AssetName ls_baoxiang = new AssetName(pack_ls, "boxagent");
        public static AssetName pop_jiadou = new AssetName(pack_ls, "pop_jiadou");

        /// <summary>
        /// Sound assets; pack_sound is a const declared further down, so the order is harmless
        /// here.
        /// </summary>
        public static AssetName music_bg_battle = new AssetName(pack_sound, "bg_battle");
        public static AssetName music_gameover = new AssetName(pack_sound, "zd_gameover");
        public static AssetName sound_daojishi = new AssetName(pack_sound, "zd_daojishi");
        public static AssetName sound_die = new AssetName(pack_sound, "zd_die");
		public static AssetName sound_eat = new AssetName(pack_sound, "zd_eat");
        public static AssetName sound_beking = new AssetName(pack_sound, "zd_beking");
        public static AssetName sound_zd_rongyu = new AssetName(pack_sound, "zd_rongyu");
        public static AssetName sound_zd_duanweishengji = new AssetName(pack_sound, "zd_duanweishengji");
        // 战斗音乐语音
        public static AssetName yy_1xue = new AssetName(pack_sound, "yy_1xue");
        public static AssetName yy_2sha = new AssetName(pack_sound, "yy_2sha");
        public static AssetName yy_3sha = new AssetName(pack_sound, "yy_3sha");
        public static AssetName yy_4sha = new AssetName(pack_sound, "yy_4sha");
        public static AssetName yy_5sha = new AssetName(pack_sound, "yy_5sha");
        public static AssetName yy_6sha = new AssetName(pack_sound, "yy_6sha");
        public static AssetName yy_3liansha = new AssetName(pack_sound, "yy_3liansha");
        public static AssetName yy_4liansha = new AssetName(pack_sound, "yy_4liansha");
        public static AssetName yy_5liansha = new AssetName(pack_sound, "yy_5liansha");
        public static AssetName yy_6liansha = new AssetName(pack_sound, "yy_6liansha");
        public static AssetName yy_7liansha = new AssetName(pack_sound, "yy_7liansha");
        public static AssetName yy_8liansha = new AssetName(pack_sound, "yy_8liansha");
        public static AssetName yy_zhongjie = new AssetName(pack_sound, "yy_zhongjie");
        public const string pack_sound = "battle/sound";

        /// <summary>
        /// UI prefabs loaded as part of pack_ui.
        /// </summary>
        public const string pack_ui = "battle/ui";
        public static AssetName ui_rocker = new AssetName(pack_ui, "ui_rocker");
        public static AssetName ui_zhandoujieshu = new AssetName(pack_ui, "ui_zhandoujieshu2");
        public static AssetName ui_zhandou = new AssetName(pack_ui, "ui_zhandou");
        public static AssetName ui_siwang = new AssetName(pack_ui, "ui_zhandou_siwang");
        public static AssetName ui_siwang2 = new AssetName(pack_ui, "ui_zhandou_siwang3");
        public static AssetName ui_zhanjiyilan_ninpaiming = new AssetName(pack_ui, "ui_zhandoujieshu_ninpaiming");
        public static AssetName ui_zhandoujieshu_boss = new AssetName(pack_ui, "ui_zhandoujieshu_boss");
        public static AssetName ui_zhanjiyilan_tuanzhan = new AssetName(pack_ui, "ui_zhandoujieshu_tuanduizhanji");
        public static AssetName ui_duanweishengji = new AssetName(pack_ui, "ui_duanweishengji"); 
        public static AssetName ui_jiantou = new AssetName(pack_ui, "jiantou");      
        public static AssetName ui_fanwei = new AssetName(pack_ui, "fanwei");
        public static AssetName ui_guide = new AssetName(pack_ui, "ui_guide");
        public static AssetName ui_guide_tiaoqguo = new AssetName(pack_ui, "ui_zhandou_tiaoguo");
        public static AssetName ui_yindaojieshu = new AssetName(pack_ui, "ui_yindaojieshu");
        public static AssetName ui_zhandoujieshu_chiji = new AssetName(pack_ui, "ui_zhandoujieshu_chiji");
        public static AssetName ui_yindao_jiantou = new AssetName(pack_ui, "ui_yindao_jiantou");
        public static AssetName ui_zhandou_yindao = new AssetName(pack_ui, "ui_zhandou_yindao");
        public static AssetName ui_yindao_tip = new AssetName(pack_ui, "ui_yindao_tip");

        /// <summary>
        /// Unlike the other packs this is a static field, not a const, and static initializers run
        /// in textual order, so it must stay above the three AssetNames that use it.
        /// </summary>
        public static string pack_share = "battle/share";
        public static AssetName share_uiroot = new AssetName(pack_share, "uiroot_share");
        public static AssetName share_ui_duanweishengji = new AssetName(pack_share, "ui_duanweishengji_xuanyao");
        public static AssetName share_ui_zhandoujieshu = new AssetName(pack_share, "ui_zhandoujieshu_xuanyao");

        /// <summary>
        /// Layer panels found by child name under uitrans in OnCtor; GetPanel exposes only some of
        /// them.
        /// </summary>
        public UIPanel bg_noanim;
        public UIPanel bg_anim1;
        public UIPanel hero;
        public UIPanel bg_anim2;
        public UIPanel hero_air;
        public UIPanel overlap;

        #region override
        /// <summary>
        /// The map is built only when no object named Env exists yet; OnSteup later looks up Env
        /// and its left/right/top/bottom children.
        /// </summary>
        public override void OnCtor()
        {
            if (GameObject.Find("Env") == null) BattleLSSceneMap.Make(LSBattleManager.iScene);
            base.OnCtor();
            bg_noanim = uitrans.Find("bg_noanim").GetComponent<UIPanel>();
            bg_anim1 = uitrans.Find("bg_anim1").GetComponent<UIPanel>();
            hero = uitrans.Find("hero").GetComponent<UIPanel>();
            bg_anim2 = uitrans.Find("bg_anim2").GetComponent<UIPanel>();
            hero_air = uitrans.Find("hero_air").GetComponent<UIPanel>();
            // 只是为了提供一个depth，以覆盖所有3D
            GameObject overlapGo = new GameObject("overlap");
            overlapGo.transform.ResetParent(uitrans);
            overlap = overlapGo.AddComponent<UIPanel>();
            overlap.depth = 1500;
            overlap.sortingOrder = 1500;
            skillDirectParent = overlap.transform;
        }

        /// <summary>
        /// Maps a layer to its panel; hero_air, overlap and any unlisted layer give null, so
        /// callers must check the result.
        /// </summary>
        public UIPanel GetPanel(SceneLayer layer)
        {
            switch (layer)
            {
                case SceneLayer.bg_noanim: return bg_noanim;
                case SceneLayer.bg_anim1: return bg_anim1;
                case SceneLayer.hero: return hero;
                case SceneLayer.bg_anim2: return bg_anim2;
                default: return null;
            }
        }

        /// <summary>
        /// Pool sizes derived from the scene description in CollectPreCreate.
        /// </summary>
        private obneto.game.model.IScene _iScene;
        private int _playerCount;
        private int _unitCount;
        private int _unitTotalCount;
        private int _hunCount;
        private int _aiCount;
		private int _boxCount;
		private int _otherCount;
		// 加载用的默认参数是32,32
		// 需要加载的资源
		// 需要预实例化的对象
		// 统一需要加载的资源
        public override IEnumerator OnLoad()
        {
            ui.setProgress(0.1f, 1);
            yield return null;
            // 统一加载MessageItem
            yield return StartCoroutine(ProtoItemManager.InitLocal());
			// 收集预加载资源与预实例化对象
			Preload preload = new Preload();
            preload.AddPacks(new string[] { pack_bing, pack_xffect, pack_sound, pack_ui, pack_share, pack_ls }, false);
			preload.Add(MainUI.AssestInBattle);
            // Both guide modes also need the guide variant of the main UI.
            if (LSBattleManager.curType == LSBattleType.Guide
            || LSBattleManager.curType == LSBattleType.LocalGuide)
            {
                preload.Add("ui/main/ui_main_guide", false, 0, string.Empty);
            }
            // Tip flags are read from Save here, before play, and written back in OnDestroy.
            CollectBlockTipHasShow();
            CollectIUnitTipHasShow();           
            yield return null;
            // 资源加载进度0.5
            yield return StartCoroutine(
                // 加载资源
                preload.loadAsyncCo(value => ui.setProgress(0.1f + 0.4f * value, 0.2f), true)
                );
            // 预实例化进度0.5
            // 收集预加载信息
            CollectPreCreate(preload);
            yield return StartCoroutine(
                // 创建预实例化对象
                preload.PreCreate(value => ui.setProgress(0.5f + 0.3f * value, 0.2f))
                );
            // 处理预创建过的对象
            yield return StartCoroutine(
                ProcessPreCreate(value => ui.setProgress(0.8f + 0.2f * value, 0.2f))
                );
            yield return null;
        }

        // 只有在全部实例化后才带进度
        private void CollectPreCreate(Preload preload)
        {
            // Counts follow the scene limits. With playerMax 30 and unitMax 90, _unitCount is 30:
            // that gives 30 heroes in the main pool, 30 in the air pool, 10 bullets, 10 score
            // pops, 60 death effects and 60 audio sources. Boxes get at least 4, even when
            // boxMaxCount is smaller.
            _iScene = LSBattleManager.iScene;

            _playerCount = _iScene.playerMax;
            _unitCount = _iScene.unitMax / 3;
            _unitTotalCount = _iScene.playerMax;
			// 魂的预实例化缓存将大于实际需要的缓存，目前没办法精确定位
			_hunCount = _iScene.soulMaxCount;
			_aiCount = _iScene.playerMax;
			_boxCount = Mathf.Max(_iScene.boxMaxCount, 4);

			// 游戏中不会产生的技能类型时不预实例化
			_otherCount = 2;
			// 需要预实例化对象的资源
            // NGUI界面
			preload.AddPreCreate(ls_hero, _unitTotalCount, Pools.poolAgentCache, typeof(Agent));
			// The same hero prefab is pre-created a second time into a separate air pool, sized
			// from unitMax rather than playerMax.
			preload.AddPreCreate(ls_hero, _unitCount, Pools.poolAgentCacheAir, typeof(Agent));
			preload.AddPreCreate(ls_baoxiang, _boxCount, Pools.poolAgentCache, typeof(Agent));
			preload.AddPreCreate(ls_herotip, _unitTotalCount, Pools.poolOverlap, typeof(HeroTip));

			// 非NGUI界面
			preload.AddPreCreate(ls_bullet, _unitTotalCount / 3 , Pools.poolBullet, typeof(Agent));
			preload.AddPreCreate(ls_hun, _hunCount , Pools.poolHunCache, typeof(Agent));
			preload.AddPreCreate(ls_ai, _aiCount , Pools.aiPool, typeof(obneto.game.ls.Ai));

			// 技能
			preload.AddPreCreate(ls_skillbullet, _playerCount , Pools.poolBullet, typeof(Agent));
			preload.AddPreCreate(ls_skillregion, _playerCount , Pools.poolBullet, typeof(Agent));
            preload.AddPreCreate(ls_skillfeigou, _playerCount, Pools.poolBullet, typeof(Agent));
			preload.AddPreCreate(pop_fenshu, _unitCount / 3 , Pools.poolAgentCache, typeof(HeroFenshu));

			// 预实例化的特效
			preload.AddPreCreate(xft_dead, _unitCount * 2, Pools.poolParticle, typeof(ParticleFields));
            preload.AddPreCreate(xft_baoxiang_dead, 1, Pools.poolParticle, typeof(ParticleFields));
            preload.AddPreCreate(xft_guangbiao, 3, Pools.poolParticle, typeof(ParticleFields));
            preload.AddPreCreate(xft_converge, 1, Pools.poolParticle, typeof(ParticleFields));
            preload.AddPreCreate(xft_bigger, _unitCount, Pools.poolParticle, typeof(ParticleFields));

            preload.AddPreCreate(Const.asset_sound, _unitCount* 2, Pools.audioPool, typeof(AudioSource));

		}


        /// <summary>
        /// Runs after PreCreate has filled aiPool and poolAgentCache. It initializes the external
        /// behavior of every behaviour tree in them, inactive ones included, so that this work
        /// happens during loading. The Initialized check keeps a behavior shared by several trees
        /// from being set up twice. Progress reports 1/2 and then 2/2, which OnLoad maps to 0.9 and
        /// 1.0.
        /// </summary>
        private IEnumerator ProcessPreCreate(System.Action<float> processFunc)
        {
            int processLength = 2;
            int process = 0;
            // 预创建的AI可实例化后得到更好的优化
            Pools.aiPool.GetComponentsInChildren<BehaviorTree>(true,_btTreeList);

            for (var i = 0; i < _btTreeList.Count; i++)
            {
                var btTree = _btTreeList[i];
                if (btTree.ExternalBehavior.Initialized == false)
                {
                    btTree.ExternalBehavior.Init();
                }
            }
            processFunc(++process / (float)processLength);
            yield return null;
            // The same static list is reused for the second pool, so the first pool's entries are
            // not kept.
            Pools.poolAgentCache.GetComponentsInChildren<BehaviorTree>(true,_btTreeList);

            for (var i = 0; i < _btTreeList.Count; i++)
            {
                var btTree = _btTreeList[i];
                if (btTree.ExternalBehavior.Initialized == false)
                {
                    btTree.ExternalBehavior.Init();
                }
            }
            processFunc(++process / (float)processLength);
            yield return null;

        }
        // BehaviorTree.ExternalBehavior.Init()
        private static List<BehaviorTree> _btTreeList = new List<BehaviorTree>(32);

        /// <summary>
        /// Writes back the block and unit tip flags gathered during the battle.
        /// </summary>
        public override void OnDestroy()
        {
            SaveBlockTipHasShow();
            SaveIUnitTipHasShow();
        }

		private class PreloadCount
		{
			public GameObject prefab; public int count;
		}

		#endregion
		#region preloadCache

		private Dictionary<int, FastQueue<GameObject>> _preloadCache = new Dictionary<int, FastQueue<GameObject>>();
		private Transform _preloadCacheParent;
		/// <summary>
		/// Created on first access; Unity's null check also recreates it if the object was
		/// destroyed.
		/// </summary>
		private Transform preloadCacheParent { get {
				if (_preloadCacheParent == null)
				{
					var go = new GameObject("_preloadCache");
					_preloadCacheParent = go.transform;
				}
				return _preloadCacheParent;
			}
		}
		/// <summary>
		/// Cached instances are keyed by the prefab's instance id. One instance is popped, and the
		/// queue is removed once empty, so a later miss falls through to Instantiate. Position and
		/// rotation are applied only on that Instantiate path; a cached instance is just
		/// reactivated where it lies.
		/// </summary>
		private GameObject PopPreloadCache(GameObject prefab, Vector3 pos, Quaternion rot)
		{
			var insId = prefab.GetInstanceID();
			FastQueue<GameObject> queue;
			if (_preloadCache.TryGetValue(insId, out queue))
			{
				var ins = queue.Pop();
				if (queue.Count == 0)
				{
					_preloadCache.Remove(insId);
				}
				ins.SetActive(true);
				return ins;
			}
			else
			{
				return GameObject.Instantiate(prefab, pos, rot);
			}
		}

        #endregion
        #region scene

        [System.NonSerialized]
        public Transform env;
        [System.NonSerialized]
        public int mapWidthHalf;
        [System.NonSerialized]
        public int mapHeightHalf;

        /// <summary>
        /// Half sizes come from the marker spacing. Left at -50 and right at 50 gives mapWidthHalf
        /// 50; a spacing of 75 gives 37.5, which RoundToInt makes 38. OnConnected uses these values
        /// to build the grid, so this must run first.
        /// </summary>
        public override void OnSteup()
        {
			// 播放背景音乐提升战斗氛围
			Pools.SpawnMusic(music_bg_battle,true);
			env = GameObject.Find("Env").transform;
            mapWidthHalf = Mathf.RoundToInt((env.Find("right").position.x - env.Find("left").position.x) / 2);
            mapHeightHalf = Mathf.RoundToInt((env.Find("top").position.z - env.Find("bottom").position.z) / 2);
            // 摄像机由LateUpdate.Update移到LateUpdate
            AddCameraFollow();
        }

        // LateUpdate时对自身向摄像机进行对齐
        protected void AddCameraFollow()
        {
            if (camera)
            {
                var cameraGo = camera.gameObject;
                var trans = cameraGo.transform;
                var camfollowGo = new GameObject("CameraFollow");
                var trans2 = camfollowGo.transform;
                trans2.SetParent(trans.parent, false);
                trans2.localPosition = trans.localPosition;
                cameraFollow = camfollowGo.AddComponent<LSCameraFollow>();
                cameraFollow.Init(camera);

                trans.SetParent(trans2, false);
                trans.localPosition = Vector3.zero;
            }
        }

        /// <summary>
        /// Called by BattleLSLogic.OnStart in every mode. It builds a grid of twice the half sizes,
        /// centred on the origin: half sizes 50 and 40 give 100 by 80 starting at (-50, -40). The
        /// battle UI and rocker are created only at this point, and the input callbacks are routed
        /// to one LSBattleTouch.
        /// </summary>
        public void OnConnected()
        {
            // 实例化全局网格行为
            GridManager.Settings = new GridSettings(mapWidthHalf * 2, mapHeightHalf * 2, FixedMath.Create(-mapWidthHalf), FixedMath.Create(-mapHeightHalf), true);
			// 联网成功后再添加摇杆，设置模式
			uiZhandou = UILSZhandou.Create();
			uiZhandou.Show();

			var battle = LSBattleManager.instance;
            msgmodel.UserProfile userProfile = UserManager.GetUserProfile();
            LSBattleTouch button = new LSBattleTouch();
            button.manager = battle;
            var ls_touch = ui.uitrans.Find("touch");
            BattleLSSceneTouch sceneTouch = ls_touch.gameObject.AddComponent<BattleLSSceneTouch>();
            // A missing profile, or one without bFixedRocker, gives the floating rocker.
            if (userProfile != null && userProfile.bFixedRocker){
                sceneTouch.SetType(BattleLSSceneTouch.Type.Fixed, this, uiZhandou);
            }
            else {
                sceneTouch.SetType(BattleLSSceneTouch.Type.Float, this, uiZhandou);
            }
            // Plain and control clicks both go to the same UIPanelClick handler.
            sceneTouch.onUIPanelClick = button.UIPanelClick;
            sceneTouch.onUIPanelClickCtrl = button.UIPanelClick;
            sceneTouch.onUIPanelDrag = button.UIPanelDrag;
            this.sceneTouch = sceneTouch;
            // The formation control is optional in the UI, so its handlers are wired only when it
            // exists.
            if(uiZhandou.zhenxing)
            {
                uiZhandou.zhenxing.onUIPanelClick = button.OnZhenxingClick;
                uiZhandou.zhenxing.onUIPanelDrag = button.OnZhenxingDrag;
                
            }  
            uiZhandou.onGongjiChange = button.OnGongjiChagne;

            // 确定性检测
            if (LSSetting.DebugReplay)
            {
                // Determinism checking is added only for local, local guide and replay battles,
                // and only while LSSetting.DebugReplay is on.
                if (LSBattleManager.curType == LSBattleType.Local || LSBattleManager.curType == LSBattleType.LocalGuide)
                {
                    env.gameObject.AddComponent<DeterminismTester>();
                }
                else if (LSBattleManager.curType == LSBattleType.Replay)
                {
                    env.gameObject.AddComponent<DeterminismTester>();
                }
            }
            // 新手指引
            if (LSBattleManager.curType == LSBattleType.Guide || LSBattleManager.curType == LSBattleType.LocalGuide)
            {
                env.gameObject.AddComponent<LSBattleGuide>();
            }
            // Added to Env after the guide and tester components. For replays, playback is handed
            // to ReplayManager before DoStart.
            LSBattleStart levelStart = env.gameObject.AddComponent<LSBattleStart>();
            // replay回放
            if (LSBattleManager.isReplay)
            {
                Replay replay = LSBattleManager.curParam.replay;
                ReplayManager.Play(replay);
            }
            levelStart.DoStart();
        }
        #endregion
        #region cameraFollow
        public LSCameraFollow cameraFollow;

        /// <summary>
        /// Adds cameraFollow as the scene's one behaviour helper.
        /// </summary>
        public void GetBehaviourHelpers(FastList<BehaviourHelper> output)
        {
            output.Add(cameraFollow);
        }

        #endregion
        #region 战斗heroFenshu
        // 真正分数显示提取到这里，在同一个摄像机下的mesh显示优化
        public void ShowScore(Vector3 pos, int score)
        {
            var fenshu = Pools.SpawnAgent<HeroFenshu>(pop_fenshu);
            fenshu.Init(this);
            fenshu.transform.localPosition = pos;
            fenshu.transform.localRotation = Quaternion.identity;
            fenshu.Show(score);
        }

        /// <summary>
        /// Same pooled pop as ShowScore, but showing text instead of a number.
        /// </summary>
        public void ShowPopText(Vector3 pos, string txt)
        {
            var fenshu = Pools.SpawnAgent<HeroFenshu>(pop_fenshu);
            fenshu.Init(this);
            fenshu.transform.localPosition = pos;
            fenshu.transform.localRotation = Quaternion.identity;
            fenshu.Show(txt);
        }

        /// <summary>
        /// Returns a pop taken by ShowScore or ShowPopText to its pool.
        /// </summary>
        public void CacheFenshu(HeroFenshu fenshu)
        {
            Pools.DespawnAgent(fenshu);
        }

        #endregion
        public UILSZhandou uiZhandou;
        public BattleLSSceneTouch sceneTouch;

        // Tip信息
        private bool _needShowBlockTip;
        public bool needShowBlockTip { get { return _needShowBlockTip; } }
        private Dictionary<IBlock, bool> _blockTipShow = new Dictionary<IBlock, bool>();
        /// <summary>
        /// Only blocks with a non-empty tip are tracked, each keyed by block id in Save.
        /// needShowBlockTip turns true when at least one of them is still unseen.
        /// </summary>
        private void CollectBlockTipHasShow()
        {
            _needShowBlockTip = false;
            var blocks = LSData.allBlocks;
            for (int i = 0; i < blocks.Count; i++)
            {
                IBlock block = blocks[i];
                if (!string.IsNullOrEmpty(block.tip))
                {
                    bool hasShow = Save.GetBool(block.id, false);
                    _blockTipShow[block] = hasShow;
                    if (!hasShow)
                    {
                        _needShowBlockTip = true;
                    }
                }
            }
        }
        /// <summary>
        /// Saves only when some tip was unseen at load time; otherwise every tracked flag was
        /// already true.
        /// </summary>
        private void SaveBlockTipHasShow()
        {
            if (_needShowBlockTip)
            {
                var iter = _blockTipShow.GetEnumerator();
                while (iter.MoveNext())
                {
                    var kvp = iter.Current;
                    Save.SetBool(kvp.Key.id, kvp.Value);
                }
                Save.SaveNow();
            }
        }
        /// <summary>
        /// Untracked blocks, including those without a tip, count as already shown, so no tip
        /// appears for them.
        /// </summary>
        public bool GetBlockTipHasShow(IBlock block)
        {
            bool hasShow;
            if(_blockTipShow.TryGetValue(block, out hasShow))
            {
                return hasShow;
            }
            return true;
        }
        public void SetBlockTipHasShow(IBlock block)
        {
            _blockTipShow[block] = true;
        }
        // 死亡等单位类型
        private Dictionary<model.IUnit, bool> _iUnitTipShow = new Dictionary<model.IUnit, bool>();
        /// <summary>
        /// Runs in guide battles only. Every unit's flag is read by its id, and the death guide
        /// flag is read under a fixed key.
        /// </summary>
        public void CollectIUnitTipHasShow()
        {
            if (!LSBattleManager.curParam.isGuide) { return; }
            var output = LSData.allUnits;
            for (var i = 0; i < output.Count; i++)
            {
                var obneto = output[i];
                bool hasShow = Save.GetBool(obneto.id, false);
                _iUnitTipShow[obneto] = hasShow;
            }
            hasGuideSiwang = Save.GetBool("hasGuideSiwang", false);
        }
        /// <summary>
        /// Skipped outside guide battles, matching the collect step, so nothing is written back for
        /// normal battles.
        /// </summary>
        public void SaveIUnitTipHasShow()
        {
            if (!LSBattleManager.curParam.isGuide) { return; }
            var iter = _iUnitTipShow.GetEnumerator();
            while (iter.MoveNext())
            {
                var kvp = iter.Current;
                Save.SetBool(kvp.Key.id, kvp.Value);
            }
            Save.SetBool("hasGuideSiwang", hasGuideSiwang);
            Save.SaveNow();
        }
        /// <summary>
        /// Untracked units, including every unit outside guide battles, count as already shown.
        /// </summary>
        public bool GetIUnitTipHasShow(IUnit iUnit)
        {
            bool hasShow;
            if (_iUnitTipShow.TryGetValue(iUnit, out hasShow))
            {
                return hasShow;
            }
            return true;
        }
        public void SetIUnitTipHasShow(IUnit iUnit)
        {
            _iUnitTipShow[iUnit] = true;
        }
        /// <summary>
        /// Loaded and saved together with the unit tip flags under the key "hasGuideSiwang".
        /// </summary>
        public bool hasGuideSiwang { get; set; }
    }

    /// <summary>
    /// Per-scene data type given to SceneNGUI as its generic parameter; it holds the duwu node.
    /// </summary>
    public class BattleLSSceneInfo : MonoBehaviour
    {
        public DuwuNode duwu_node;
    }
}
