/*
 * Drives the battle HUD. It draws a minimap dot for every live group and scales 2D world positions
 * to minimap pixels. It keeps score, survivor and boss panels current from manager events, and
 * polls the countdown clock and ping icon twice a second while ticking. Timed pop-ups (kill
 * banners, messages, tips, the hit flash) run as coroutines. Player input from the skill rocker,
 * emoji, team-call and attack buttons is turned into manager or network commands. ViewDidLoad must
 * run first: it subscribes to the manager, computes the map scale, picks the panels and calls the
 * Init methods whose fields Update and LateUpdate read.
 */
namespace obneto.game.ls {
    using System.Collections.Generic;
    using System.Collections;
    using System.Text;
    using UnityEngine;
    using Lockstep;
    using model;
    using bt;
    using System;
    using msgmodel;

    /// <summary>
    /// Reads its widgets through _info, which the base UICtrl supplies typed as UILSZhandouCom.
    /// </summary>
    public class UILSZhandou : UICtrl<UILSZhandouCom> {
        BattleLSScene _scene;
        BattleLSUI _ui;
        BattleLSLogic _logic;

        /// <summary>
        /// Builds the controller through the generic UICtrl factory, using the layout path held in
        /// BattleLSScene.ui_zhandou.
        /// </summary>
        public static UILSZhandou Create() {
            return UICtrl.Create<UILSZhandou>(BattleLSScene.ui_zhandou);
        }

        /// <summary>
        /// Sets the name and the touch flag, then caches the scene, UI and logic objects that
        /// Manager returns for this battle type.
        /// </summary>
        public override void OnCtor(string path) {
            base.OnCtor(path);
            name = "ui_zhandou";
            swallowTouch = false;
            _scene = Manager.GetScene<BattleLSScene>();
            _ui = Manager.GetUI<BattleLSUI>();
            _logic = Manager.GetLogic<BattleLSLogic>();
        }

        #region MapNode

        /// <summary>
        /// Minimap pixels per world unit. For example, a 512-pixel map background over a mapWidth
        /// of 256 gives 2, so a group at (10, -5) is drawn at (20, -10).
        /// </summary>
        float _mapDistanceScale;
        Transform _mapNode;
        UILabel _labelTime;
        List<GameObject> _heroTypeSeqBg;
        List<UISprite> _heroTypeSeqSprite;
        Transform _bingzhong;
        Transform _jiantou;
        /// <summary>
        /// Half the width and half the height of tipWidget. UpdateJiantou clamps edge indicators to
        /// this rectangle.
        /// </summary>
        float _jiantouWidgetWidthHalf;
        float _jiantouWidgetHeightHalf;
        /// <summary>
        /// Half-diagonal of tipWidget. A vector of this length always reaches the rectangle's
        /// border, so UpdateJiantou only ever has to pull it back in.
        /// </summary>
        float _jiantouWidgetDistance;
        Animation _peibingAnim;
        UILabel _peibingLabel;
        Transform _biaoqingChuxian;
        Transform _biaoqing;
        List<GameObject> _biaoqingList;
        /// <summary>
        /// Number of emoji buttons, found by the names bq_0 to bq_3. A button's position in
        /// _biaoqingList is the emoji id that gets sent.
        /// </summary>
        public const int BiaoqingCount = 4;

        LSBattleManager _manager;
        UILSZhenxing _zhenxing;
        GameObject _zhenxingGo;
        /// <summary>
        /// One minimap node per group. LateUpdate creates a node the first time it sees a group,
        /// and OnGroupRemove despawns it. Team-mode teammate tips are stored on the node.
        /// </summary>
        Dictionary<GroupCtrl, MapNode> _cacheGroups = new Dictionary<GroupCtrl, MapNode>();
        /// <summary>
        /// Rows used by UpdateScore in the boss and score layouts. The last row is always reserved
        /// for the controlled group.
        /// </summary>
        List<ScoreNode> _scoreNodes = new List<ScoreNode>();
        UILabel _nodeLiveLabel;
        /// <summary>
        /// Ping icon currently shown, so UpdateTime toggles objects only when the ping bucket
        /// changes.
        /// </summary>
        GameObject _lastWifi;
        /// <summary>
        /// Position of the controlled group from the last frame. When no group is controlled,
        /// indicators keep measuring from this point.
        /// </summary>
        Vector3 _lastCtrlPos;

        public UILSZhenxing zhenxing {
            get { return _zhenxing; }
        }

        /// <summary>
        /// Precondition for Update and LateUpdate: they use _manager, _peibingAnim, _lastWifi and
        /// _mapDistanceScale without checking them, and all of these are assigned here.
        /// </summary>
        public override void ViewDidLoad() {
            _manager = LSBattleManager.instance;
            _manager.onGroupAdd.Add(OnGroupAdd);
            _manager.onGroupRemove.Add(OnGroupRemove);
            _manager.onGroupScoreChange.Add(OnGroupScoreChange);
            _manager.onGroupBeKill.Add(OnGroupBeKill);

            // The debug buttons appear only in the BATTLELS scene type, and each one has its own
            // flag checked separately.
            if (LSSetting.Debug || LSSetting.DebugButtonChonglai || LSSetting.DebugButtonFuhuo) {
                if (Manager.curType == SceneType.BATTLELS) {
                    if (LSSetting.Debug || LSSetting.DebugButtonChonglai) {
                        Find("rightTop/chonglai").gameObject.SetActive(true);
                        // Local, local-guide and replay battles get a reload action. Every other
                        // battle type gets a leave action, and the label text is switched to
                        // match.
                        if (LSBattleManager.curType == LSBattleType.Local || LSBattleManager.curType == LSBattleType.LocalGuide || LSBattleManager.curType == LSBattleType.Replay) {
                            Find("rightTop/chonglai").GetChild(0).GetComponent<UILabel>().text = "重来";
                            UIEventListener.Get(Find("rightTop/chonglai").gameObject, true).onClick = (go) => { LSBattleManager.Reload(); };
                        } else {
                            Find("rightTop/chonglai").GetChild(0).GetComponent<UILabel>().text = "离开";
                            UIEventListener.Get(Find("rightTop/chonglai").gameObject, true).onClick = (go) => { LSBattleManager.Leave(true); };
                        }
                    }

                    if (LSSetting.Debug || LSSetting.DebugButtonFuhuo) {
                        Find("rightTop/fuhuo").gameObject.SetActive(true);
                        UIEventListener.Get(Find("rightTop/fuhuo").gameObject, true).onClick = (go) => {
                            LSBattleManager manager = LSBattleManager.instance;
                            // Revives whichever group is controlled at the moment of the click,
                            // not at the time of setup.
                            manager.SendRevive(manager.groupCtrlInCtrl, false, null, null);
                        };
                    }

                    if (LSSetting.Debug) {
                        Find("rightTop/huifang").gameObject.SetActive(true);
                        UIEventListener.Get(Find("rightTop/huifang").gameObject, true).onClick = (go) => { LSBattleManager.Replay(); };
                    }
                }
            }

            if (Const.IsReview) {
                Find("rightTop/tuichu").gameObject.SetActive(true);
                UIEventListener.Get(Find("rightTop/tuichu").gameObject, true).onClick = (go) => { LSBattleManager.Leave(true); };
            }

            _mapNode = _info.map_node;
            // The background is loaded synchronously and made pixel perfect before its width is
            // read. The scale is then based on the sprite's native size rather than its size in
            // the layout.
            Async.SetIconSync(_info.map_bg, "bg_map/" + LSBattleManager.iScene.mapView);
            _info.map_bg.MakePixelPerfect();
            int widthInt = _info.map_bg.width;
            float width = LSBattleManager.iScene.mapWidth.ToFloat();
            // mapWidth is fixed point and is converted to float before dividing.
            _mapDistanceScale = widthInt / width;

            // Exactly one panel is chosen. The boss scene takes precedence over fight type; after
            // that come survival, then team, and every other type falls back to the score panel.
            CSReqFight.Type fightType = LSBattleManager.fightType;
            _info.nodeScorePanel.SetActiveIfNot(false);
            _info.nodeLiveCount.SetActiveIfNot(false);
            _info.nodeBossPanel.SetActiveIfNot(false);
            if (LSBattleManager.isBossScene) {
                _info.nodeBossPanel.SetActiveIfNot(true);
                for (int i = 0; i < _info.nodeBossPanelNode.Length; i++) {
                    _scoreNodes.Add(_info.nodeBossPanelNode[i]);
                }
            } else if (fightType == CSReqFight.Type.SurvivalMode) {
                _info.nodeLiveCount.SetActiveIfNot(true);
                _nodeLiveLabel = _info.nodeLiveLabel;
            } else if (fightType == CSReqFight.Type.TeamMode) {
                _info.nodeTeamPanel.SetActiveIfNot(true);
            } else {
                _info.nodeScorePanel.SetActiveIfNot(true);
                for (int i = 0; i < _info.nodeScorePanelNode.Length; i++) {
                    _scoreNodes.Add(_info.nodeScorePanelNode[i]);
                }
            }

            // Both clock labels start hidden. UpdateTime turns on whichever one was chosen below,
            // at its first tick.
            _info.topTime.gameObject.SetActiveIfNot(false);
            _info.bossTime.gameObject.SetActiveIfNot(false);
            if (LSBattleManager.isBossScene) {
                _labelTime = _info.bossTime;
            } else {
                _labelTime = _info.topTime;
            }

            UIWidget widget = _info.tipWidget;
            _jiantouWidgetWidthHalf = widget.width * .5f;
            _jiantouWidgetHeightHalf = widget.height * .5f;
            // For example, a 200×100 widget gives half sizes of 100 and 50, and a half-diagonal of
            // about 111.8.
            _jiantouWidgetDistance = Mathf.Sqrt(_jiantouWidgetHeightHalf * _jiantouWidgetHeightHalf + _jiantouWidgetWidthHalf * _jiantouWidgetWidthHalf);

            // Only single mode gets the leader indicator. In other modes _jiantou stays null, so
            // LateUpdate skips it.
            if (LSBattleManager.fightType == CSReqFight.Type.SingleMode) {
                _jiantou = _info.tipGuowang;
                _jiantou.gameObject.SetActive(false);
            }

            // The emoji panel starts hidden until SetBiaoqingVisible or SetOperateUIVisble shows
            // it.
            Transform biaoqing = _info.biaoqing;
            biaoqing.gameObject.SetActive(false);
            _biaoqing = biaoqing;
            UIEventListener.Get(biaoqing.Find("button").gameObject, true).onClick = OnBiaoqingOpenClick;
            _biaoqingChuxian = biaoqing.Find("bq_chuxian");
            _biaoqingList = new List<GameObject>();
            // Every button shares one click handler, which recovers the button's index with
            // IndexOf.
            for (int i = 0; i < BiaoqingCount; i++) {
                GameObject go = _biaoqingChuxian.Find("bq_" + i).gameObject;
                UIEventListener.Get(go.gameObject, true).onClick = OnBiaoqingButtonClick;
                _biaoqingList.Add(go);
            }

            _peibingAnim = _info.peibingAnim;
            _peibingLabel = _peibingAnim.transform.Find("label").GetComponent<UILabel>();

            // Guide battles hide every ping icon. Other battles start on the first icon and
            // remember it, so UpdateTime can swap it later.
            if (LSBattleManager.curType == LSBattleType.Guide) {
                for (int i = 0; i < _info.goWifi.Length; i++) {
                    _info.goWifi[i].SetActiveIfNot(false);
                }
            } else {
                for (int i = 0; i < _info.goWifi.Length; i++) {
                    if (i == 0) {
                        _lastWifi = _info.goWifi[i];
                        _lastWifi.SetActiveIfNot(true);
                    } else {
                        _info.goWifi[i].SetActiveIfNot(false);
                    }
                }
            }

            _zhenxingGo = _info.zhenxingInfo.gameObject;
            _zhenxing = _zhenxingGo.GetComponent<UILSZhenxing>();
            _zhenxing.Init(this, _info.zhenxingInfo);

            // Fills the panels from the current manager state, so they are correct before the
            // first group event arrives.
            UpdateScore();
            UpdateLiveCount();
            InitHanhua();
            InitGongji();
            InitRenkou();
        }

        /// <summary>
        /// Does nothing when the formation component is missing; the check uses Unity's null
        /// comparison.
        /// </summary>
        public void SetZhenxing(FormationType type) {
            if (_zhenxing) {
                _zhenxing.SetType(type);
            }
        }

        /// <summary>
        /// Shows or hides the three input widgets together. SetRenkouVisiable also resets its bars
        /// to empty.
        /// </summary>
        public void SetOperateUIVisble(bool value) {
            SetGongjiVisible(value);
            SetBiaoqingVisible(value);
            SetRenkouVisiable(value);
        }

        public void SetGongjiVisible(bool value) {
            if (_info.gongji) {
                _info.gongji.gameObject.SetActiveIfNot(value);
            }
        }

        public void SetBiaoqingVisible(bool value) {
            if (_biaoqing) {
                _biaoqing.gameObject.SetActiveIfNot(value);
            }
        }

        public void SetJinengVisible(bool value) {
            _info.skillIcon.gameObject.SetActiveIfNot(value);
        }

        /// <summary>
        /// Each frame, makes sure every allocated group has a minimap node, classifies it, and sets
        /// its alpha and position. It then updates the leader indicator, the teammate indicators
        /// and the map signs. Because this runs in LateUpdate, it reads positions after this
        /// frame's Update calls.
        /// </summary>
        private void LateUpdate() {
            FastBucket<GroupCtrl> groups = _manager.groupCtrls;
            Vector3 ctrlPos = _lastCtrlPos;
            GroupCtrl ctrl = _manager.groupCtrlInCtrl;
            bool isTeamMode = LSBattleManager.fightType == CSReqFight.Type.TeamMode;
            if (ctrl != null) {
                ctrlPos = ctrl.pos2d;
            }

            MapNode followNode = null;
            List<GroupCtrl> sortPlayers = GetSortPlayers();
            // FastBucket can leave empty slots, so the loop runs up to PeakCount and skips any
            // slot whose allocation flag is off.
            for (int i = 0; i < groups.PeakCount; i++) {
                if (!groups.arrayAllocation[i]) {
                    continue;
                }

                GroupCtrl group = groups[i];
                MapNode node;
                if (!_cacheGroups.TryGetValue(group, out node)) {
                    node = new MapNode(group, _info.mapPool, _info.mapNodePrefab.transform);
                    _cacheGroups[group] = node;
                }

                // Type priority is: leader (outside team mode), then self, then team num 0, then
                // own team, then on camera, then off camera. If the controlled group leads in
                // single mode, it is marked First rather than Self.
                if (!isTeamMode && sortPlayers.Count > 0 && sortPlayers[0] == group) {
                    node.SetIndex(MapNode.Type.First);
                    followNode = node;
                } else if (ctrl == group) {
                    node.SetIndex(MapNode.Type.Self);
                } else if (isTeamMode && group.team.num == 0) {
                    node.SetIndex(MapNode.Type.Visible);
                } else if (isTeamMode && ctrl != null && group.team == ctrl.team) {
                    node.SetIndex(MapNode.Type.Auto);
                } else if (Pools.InCamera3Screen(group.pos3d)) {
                    node.SetIndex(MapNode.Type.InCamera);
                } else {
                    node.SetIndex(MapNode.Type.OutCamera);
                }

                // Hidden nodes are given alpha 0 rather than being deactivated. Position is
                // refreshed only while the captain is active, so an inactive node keeps its old
                // spot.
                if (node.type != MapNode.Type.OutCamera) {
                    if (node.group.heroCount > 0) {
                        HeroAgent heroAgent = node.group.captain;
                        if (heroAgent && heroAgent.IsActive) {
                            // First and Visible nodes are fully opaque. Other nodes follow the
                            // captain's alphaAnim.
                            if (node.type == MapNode.Type.First || node.type == MapNode.Type.Visible) {
                                node.sprite.alpha = 1;
                            } else {
                                node.sprite.alpha = heroAgent.alphaAnim;
                            }

                            node.node.localPosition = group.pos2d * _mapDistanceScale;
                        } else {
                            node.sprite.alpha = 0;
                        }
                    } else {
                        node.sprite.alpha = 0;
                    }
                } else {
                    node.sprite.alpha = 0;
                }
            }

            // Saved so that a frame without a controlled group can fall back to this position.
            _lastCtrlPos = ctrlPos;

            if (_jiantou) {
                if (followNode != null && followNode.group.isActive) {
                    _jiantou.gameObject.SetActiveIfNot(true);
                    UpdateJiantou(_jiantou, ctrlPos, followNode);
                } else {
                    _jiantou.gameObject.SetActiveIfNot(false);
                }
            }

            // In team mode, one indicator is kept per teammate, excluding the controlled group
            // itself. Each is cloned lazily from tipDuiyou, tinted with the teammate's color and
            // cached on its node.
            if (isTeamMode && ctrl != null) {
                var team = ctrl.team;
                var grs = team.groups;
                for (int i = 0; i < grs.Count; i++) {
                    GroupCtrl gr = grs[i];
                    if (gr == ctrl) {
                        continue;
                    }
                    MapNode node;
                    if (_cacheGroups.TryGetValue(grs[i], out node)) {
                        Transform tip = node.tipWidget;
                        // The indicator is created only once per node; later frames reuse the
                        // cached transform.
                        if (!tip) {
                            tip = node.tipWidget = Pools.InstantiateUI(_info.tipDuiyou, _info.tipDuiyou.parent);
                            tip.ResetLocal();
                            tip.GetChild(0).GetComponent<UISprite>().color = node.group.GetColor();
                        }
                        if (gr.isActive) {    // 活着的时间
                            tip.gameObject.SetActiveIfNot(true);
                            UpdateJiantou(tip, ctrlPos, node);
                        } else {
                            tip.gameObject.SetActiveIfNot(false);
                        }
                    }
                }
            }

            UpdateMapSign();
        }

        /// <summary>
        /// Places the indicator on the border of the tipWidget rectangle, pointing from ctrlPos
        /// toward the target. It hides the indicator when the target is null, inactive or inside
        /// the camera view.
        /// </summary>
        void UpdateJiantou(Transform jiantou, Vector3 ctrlPos, MapNode followNode) {
            if (followNode != null) {
                if (followNode.group.isActive) {
                    if (!Pools.InCamera11(followNode.group.pos3d)) {
                        Vector3 delta = followNode.group.pos2d - ctrlPos;
                        bool show = true;
                        // Worked example with half sizes of 100 and 50: delta (3, 4) normalizes to
                        // (0.6, 0.8), times 111.8 gives (67.1, 89.4). y exceeds 50, so y becomes
                        // 50 and x becomes 3/4 × 50 = 37.5.
                        Vector3 pos = delta.normalized * _jiantouWidgetDistance;
                        // The branches keep the direction but slide the point onto whichever side
                        // of the rectangle the ray crosses. Dividing by delta.x or delta.y is
                        // reached only when that component is non-zero.
                        if (pos.x >= _jiantouWidgetWidthHalf) {
                            pos.x = _jiantouWidgetWidthHalf;
                            pos.y = delta.y / delta.x * pos.x;
                        } else if (pos.x <= -_jiantouWidgetWidthHalf) {
                            pos.x = -_jiantouWidgetWidthHalf;
                            pos.y = delta.y / delta.x * pos.x;
                        } else if (pos.y >= _jiantouWidgetHeightHalf) {
                            pos.y = _jiantouWidgetHeightHalf;
                            pos.x = delta.x / delta.y * pos.y;
                        } else if (pos.y <= -_jiantouWidgetHeightHalf) {
                            pos.y = -_jiantouWidgetHeightHalf;
                            pos.x = delta.x / delta.y * pos.y;
                        } else {
                            show = false;
                        }
                        if (show) {
                            jiantou.gameObject.SetActiveIfNot(true);
                            jiantou.localPosition = pos;
                            // Atan2 measures from +x; subtracting 90 measures from +y instead. A
                            // target straight above, with delta (0, 1), gives a rotation of 0, and
                            // one to the right gives -90.
                            jiantou.localEulerAngles = new Vector3(0, 0, (Mathf.Atan2(delta.y, delta.x) * Mathf.Rad2Deg) - 90);
                        } else {
                            jiantou.gameObject.SetActiveIfNot(false);
                        }
                    } else {
                        jiantou.gameObject.SetActiveIfNot(false);
                    }
                } else {
                    jiantou.gameObject.SetActiveIfNot(false);
                }
            } else {
                jiantou.gameObject.SetActiveIfNot(false);
            }
        }

        bool _updateTime;
        float _updateTimeNext;
        /// <summary>
        /// Turns on half-second polling in Update and draws the clock immediately.
        /// </summary>
        public void StartTick() {
            _updateTime = true;
            UpdateTime();
        }

        /// <summary>
        /// Draws one final value before polling stops.
        /// </summary>
        public void StopTick() {
            UpdateTime();
            _updateTime = false;
        }

        /// <summary>
        /// Starts at -1 so the first UpdateTime always draws.
        /// </summary>
        int _lastLeftTime = -1;
        StringBuilder _sb = new StringBuilder(5);
        /// <summary>
        /// Converts the remaining frames to whole seconds and does its work only when that second
        /// changes. For example, at 30 frames per second, 1830 frames gives 61, shown as "01:01".
        /// </summary>
        void UpdateTime() {
            if (LSBattleManager.curParam == null) {
                return;
            }

            int leftTime = LSBattleManager.leftFrame / LSConst._1S_DeltaFrame;
            if (_lastLeftTime != leftTime) {
                // Survival scenes show no clock, but the ping icon is still refreshed.
                if (LSBattleManager.iScene.typeEnum != ISceneType.Survival) {
                    int loiMinute = leftTime / 60;
                    int loiSecond = leftTime % 60;
                    _sb.Remove(0, _sb.Length);
                    // Each part is zero-padded to two digits. Minutes above 99 simply print more
                    // digits.
                    if (loiMinute <= 9) {
                        _sb.Append("0");
                    }
                    _sb.Append(loiMinute).Append(":");
                    if (loiSecond <= 9) {
                        _sb.Append("0");
                    }
                    _sb.Append(loiSecond);
                    string str = _sb.ToString();
                    _labelTime.gameObject.SetActiveIfNot(true);
                    _labelTime.text = str;

                    // During the last ten seconds, including zero, the countdown animation, labels
                    // and sound restart once for each new second.
                    if (leftTime <= 10) {
                        _info.animDaojishi.gameObject.SetActive(true);
                        _info.animDaojishi.Stop();
                        _info.animDaojishi.Play();
                        string leftSecondStr = leftTime.ToStringFast();
                        for (int i = 0; i < _info.labelDaojishi.Length; i++) {
                            _info.labelDaojishi[i].text = leftSecondStr;
                        }
                        Pools.SpawnSound(BattleLSScene.sound_daojishi, false);
                    }
                }

                // Ping buckets: up to 100 gives icon 0, up to 200 gives icon 1, anything higher
                // gives icon 2. For example, 150 gives icon 1. goWifi must hold at least three
                // objects.
                if (LSBattleManager.curType != LSBattleType.Guide) {
                    int ping = tcp.pro.PingLogic.ping;
                    GameObject nowWifi = null;
                    if (ping <= 100) {
                        nowWifi = _info.goWifi[0];
                    } else if (ping <= 200) {
                        nowWifi = _info.goWifi[1];
                    } else {
                        nowWifi = _info.goWifi[2];
                    }
                    if (nowWifi != _lastWifi) {
                        if (_lastWifi) {
                            _lastWifi.SetActiveIfNot(false);
                        }
                        _lastWifi = nowWifi;
                        if (_lastWifi) {
                            _lastWifi.SetActiveIfNot(true);
                        }
                    }
                }

                // Updated after the ping check, so the ping icon also refreshes only when the
                // displayed second changes.
                _lastLeftTime = leftTime;
            }
        }

        /// <summary>
        /// Gap between the two messages in DoShowLeftOneMinutes.
        /// </summary>
        WaitForSeconds _waitShowLeftOneMinutes = new WaitForSeconds(2);
        public void ShowLeftOneMinutes() {
            // Skipped while the HUD is hidden through SetVisible.
            if (!_visible) {
                return;
            }
            StartCoroutine(DoShowLeftOneMinutes());
        }

        /// <summary>
        /// Both messages go through ShowMessage, so the second one replaces the first in the same
        /// label and animation.
        /// </summary>
        public IEnumerator DoShowLeftOneMinutes() {
            ShowMessage(LSData.Local("最后一分钟_提示语"));
            yield return _waitShowLeftOneMinutes;
            ShowMessage(LSData.Local("全员加速_提示语"));
        }

        /// <summary>
        /// Returns the manager's own list, already sorted by the manager; callers only read it.
        /// </summary>
        public List<GroupCtrl> GetSortPlayers() {
            return _manager.groupCtrlsSorts;
        }

        int _lastLiveCount = -1;
        /// <summary>
        /// Active only in survival mode, where _nodeLiveLabel is set. Single digits are padded, so
        /// 7 becomes "07" and 12 stays "12".
        /// </summary>
        void UpdateLiveCount() {
            if (_nodeLiveLabel) {
                int liveCount = LSBattleManager.instance.groupCtrlLiveCount;
                if (_lastLiveCount != liveCount) {
                    if (liveCount < 10) {
                        StringBuilder builder = StringBuilderCache.Acquire(256);
                        builder.Append("0").Append(liveCount);
                        _nodeLiveLabel.text = StringBuilderCache.GetStringAndRelease(builder);
                    } else {
                        _nodeLiveLabel.text = liveCount.ToStringFast();
                    }
                    _lastLiveCount = liveCount;
                }
            }
        }

        /// <summary>
        /// Three layouts: boss damage share, team score and single-mode score. Survival and the
        /// other fight types have nothing to redraw here. In each layout, the rows before the last
        /// show the ranking and the last row shows the controlled group, so the controlled group
        /// can appear twice when it ranks high.
        /// </summary>
        void UpdateScore() {
            GroupCtrl ctrl = _manager.groupCtrlInCtrl;
            CSReqFight.Type fightType = LSBattleManager.fightType;
            if (LSBattleManager.isBossScene) {
                // Total boss damage of all groups; each row shows its share of this total.
                int scoreSum = _manager.allGroupDamageBossValue;
                List<GroupCtrl> sortPlayers = GetSortPlayers();
                for (int i = 0; i < _scoreNodes.Count; i++) {
                    ScoreNode node = _scoreNodes[i];
                    if (i == _scoreNodes.Count - 1) {
                        if (ctrl == null) {
                            node.root.gameObject.SetActiveIfNot(false);
                        } else {
                            float bfh = 0;
                            // A zero total leaves the share at 0 instead of dividing by zero.
                            if (scoreSum > 0) {
                                bfh = 1f * ctrl.damageBossValueInt / scoreSum;
                            }

                            node.root.gameObject.SetActiveIfNot(true);
                            node.labelName.text = ctrl.name;
                            // For example, 100 out of 400 damage gives 0.25: the text shows 25 and
                            // the bar is 26 wide (106 × 0.25 = 26.5, truncated).
                            node.labelScore.text = ((int)(100 * bfh)).ToStringPercentFast();
                            // num is shown one-based.
                            node.labelNum.text = (ctrl.num + 1).ToStringFast();
                            node.labelName.color = ctrl.GetColor();
                            node.spriteColor.width = (int)(106 * bfh);
                        }
                    } else if (i < sortPlayers.Count) {
                        GroupCtrl other = sortPlayers[i];
                        node.root.gameObject.SetActiveIfNot(true);

                        node.labelName.text = other.name;
                        float bfh = 0;
                        if (scoreSum > 0) {
                            bfh = 1f * other.damageBossValueInt / scoreSum;
                        }
                        node.labelScore.text = ((int)(100 * bfh)).ToStringPercentFast();
                        node.labelName.color = other.GetColor();
                        node.spriteColor.width = (int)(106 * bfh);
                    } else {
                        node.root.gameObject.SetActiveIfNot(false);
                    }
                }
            } else if (fightType == CSReqFight.Type.TeamMode) {
                // Ranked team rows show only the score and a color bar. The bar's width is 167 ×
                // team.percent, so 0.4 gives 66.
                List<Team> sortTeams = _manager.GetSortTeams();
                ScoreNode[] nodes = _info.nodeTeamPanelNode;
                for (int i = 0; i < nodes.Length; i++) {
                    ScoreNode node = nodes[i];
                    if (i == nodes.Length - 1) {
                        if (ctrl == null) {
                            node.root.gameObject.SetActiveIfNot(false);
                        } else {
                            node.root.gameObject.SetActiveIfNot(true);

                            node.labelName.text = ctrl.name;
                            node.labelScore.text = ctrl.scoreCur.ToStringFast();
                            // The own-group row shows the team's one-based num and takes its color
                            // from the team.
                            node.labelNum.text = (ctrl.team.num + 1).ToStringFast();
                            node.labelName.color = ctrl.team.color;
                        }
                    } else if (i < sortTeams.Count) {
                        Team team = sortTeams[i];
                        node.root.gameObject.SetActiveIfNot(true);

                        node.labelScore.text = team.scoreCur.ToStringFast();
                        node.spriteColor.color = team.color;
                        node.spriteColor.width = (int)(167 * team.percent);
                    } else {
                        node.root.gameObject.SetActiveIfNot(false);
                    }
                }
            } else if (fightType == CSReqFight.Type.SingleMode) {
                List<GroupCtrl> sortPlayers = GetSortPlayers();
                for (int i = 0; i < _scoreNodes.Count; i++) {
                    ScoreNode node = _scoreNodes[i];
                    if (i == _scoreNodes.Count - 1) {
                        if (ctrl == null) {
                            node.root.gameObject.SetActiveIfNot(false);
                        } else {
                            node.root.gameObject.SetActiveIfNot(true);

                            node.labelName.text = ctrl.name;
                            node.labelScore.text = ctrl.scoreCur.ToStringFast();
                            node.labelNum.text = (ctrl.num + 1).ToStringFast();
                            node.labelName.color = ctrl.GetColor();
                        }
                    } else if (i < sortPlayers.Count) {
                        GroupCtrl other = sortPlayers[i];
                        node.root.gameObject.SetActiveIfNot(true);

                        node.labelName.text = other.name;
                        node.labelScore.text = other.scoreCur.ToStringFast();
                        node.labelName.color = other.GetColor();
                    } else {
                        node.root.gameObject.SetActiveIfNot(false);
                    }
                }
            }
        }

        /// <summary>
        /// Score events redraw only the scores.
        /// </summary>
        void OnGroupScoreChange(GroupCtrl group) {
            UpdateScore();
        }

        void OnGroupAdd(GroupCtrl group) {
            UpdateScore();
            UpdateLiveCount();
        }

        /// <summary>
        /// Despawns the group's minimap node and drops it from the cache, so the pooled object is
        /// returned and LateUpdate will not draw it again.
        /// </summary>
        void OnGroupRemove(GroupCtrl group) {
            MapNode node;
            if (_cacheGroups.TryGetValue(group, out node)) {
                node.Despawn();
                _cacheGroups.Remove(group);
            }

            UpdateScore();
            UpdateLiveCount();
        }

        /// <summary>
        /// A kill changes only the survivor count, not the scores.
        /// </summary>
        void OnGroupBeKill(GroupCtrl group) {
            UpdateLiveCount();
        }
        #endregion

        /// <summary>
        /// _killMsg is the latest banner request. _msgCom is the banner widget currently on screen,
        /// or null when none is showing.
        /// </summary>
        KillMsgShow _killMsg;
        UILSMessageCom _msgCom;
        /// <summary>
        /// While a Guowang banner is still showing, any other kind is dropped. Otherwise the new
        /// banner replaces whatever is running: the old coroutine is stopped and a fresh one
        /// starts.
        /// </summary>
        public void ShowKillMsg(ref KillMsgShow param) {
            if (!_visible) {
                return;
            }

            if (Pools.noNeedUpdate) {
                return;
            }

            // 正在显示过往了并且优先级高
            if (param.type != KillType.Guowang && _killMsg.type == KillType.Guowang && _msgCom != null) {
                return;
            }
            // The request is copied into the field, and the coroutine reads it from there.
            _killMsg = param;

            if (_DoShowKillMsg != null) {
                StopCoroutine(_DoShowKillMsg);
            }

            _DoShowKillMsg = DoShowKillMsg();
            StartCoroutine(_DoShowKillMsg);
        }

        IEnumerator _DoShowKillMsg;
        WaitForSeconds _killMsgsWait = new WaitForSeconds(3);
        /// <summary>
        /// Hides the previous widget first, because a stopped coroutine never reached its own hide
        /// step. The widget is picked by the KillType value as an array index, so messageComs must
        /// have an entry for every type used.
        /// </summary>
        IEnumerator DoShowKillMsg() {
            if (_msgCom != null) {
                _msgCom.root.SetActiveIfNot(false);
            }
            _msgCom = _info.messageComs[(int)_killMsg.type];
            _msgCom.root.SetActiveIfNot(true);
            _msgCom.anim.Stop();
            _msgCom.anim.Play();
            if (_msgCom.left) {
                // Empty text becomes an empty label. A color with zero alpha falls back to white.
                _msgCom.left.text = !string.IsNullOrEmpty(_killMsg.left) ? _killMsg.left : string.Empty;
                _msgCom.left.color = _killMsg.leftColor.a > 0 ? _killMsg.leftColor : Color.white;
            }
            if (_msgCom.right) {
                _msgCom.right.text = !string.IsNullOrEmpty(_killMsg.right) ? _killMsg.right : string.Empty;
                _msgCom.right.color = _killMsg.rightColor.a > 0 ? _killMsg.rightColor : Color.white;
            }
            if (_msgCom.text) {
                _msgCom.text.text = !string.IsNullOrEmpty(_killMsg.text) ? _killMsg.text : string.Empty;
            }

            yield return _killMsgsWait;

            _msgCom.root.SetActiveIfNot(false);

            // Clearing _msgCom lets the next non-Guowang banner through after a Guowang one has
            // finished.
            _msgCom = null;
            _DoShowKillMsg = null;
        }

        /// <summary>
        /// Restarts the message animation from the start. Update deactivates the object once the
        /// animation stops playing.
        /// </summary>
        public void ShowMessage(string text) {
            if (Pools.noNeedUpdate) {
                return;
            }

            _peibingLabel.text = text;
            _peibingAnim.gameObject.SetActive(true);
            _peibingAnim.Stop();
            _peibingAnim.Play();
        }

        bool _skillPointIsOut;
        public Action<int> onSkillMoveStart;
        public Action<int, Vector3, bool, bool> onSkillMove;
        /// <summary>
        /// A null skill hides the icon. Otherwise a click casts the captain skill, and a drag
        /// starts aiming with a rocker of radius 125.
        /// </summary>
        public void InitSkillCD(ISkill iSkill) {
            var skillIcon = _info.skillIcon;
            UIRocker rocker = skillIcon.rocker;
            Transform skillTrans = skillIcon.transform;
            if (iSkill != null) {
                skillTrans.gameObject.SetActive(true);
                UIEventListener icon;
                skillIcon.Init(iSkill, out icon);
                rocker.radius = 125;
                rocker.Init();
                icon.onClick = OnCaptainSkillClick;
                icon.onDragStart = OnCaptainSkillDragStart;
                icon.onDragEnd = OnCaptainSkillDragEnd;
            } else {
                skillTrans.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Per frame: feeds drag aiming while a drag is active, and polls the clock on real time
        /// every 0.5 s, so time scale does not affect it. It also hides the finished message and
        /// lets the attack button close after its minimum open time.
        /// </summary>
        private void Update() {
            if (_lastSkillMove != -1) {
                UISkillMove(_lastSkillMove, false);
            }
            if (_updateTime) {
                float now = Time.realtimeSinceStartup;
                if (now > _updateTimeNext) {
                    UpdateTime();
                    _updateTimeNext = now + 0.5f;
                }
            }
            if (_peibingAnim.gameObject.activeSelf && !_peibingAnim.isPlaying) {
                _peibingAnim.gameObject.SetActiveIfNot(false);
            }
            UpdateGongji();
        }

        void OnCaptainSkillClick(GameObject go) {
            _manager.SendCaptainSkill(_manager.groupCtrlInCtrl, false);
        }

        /// <summary>
        /// -1 means no drag is in progress. Otherwise the index passed to the skill callbacks,
        /// which this class always sets to 0.
        /// </summary>
        int _lastSkillMove = -1;
        int _lastSkillTouch = -1;
        /// <summary>
        /// Saves the touch id so UISkillMove can find that same touch in later frames. It also
        /// shows the rocker and the cancel area.
        /// </summary>
        void OnCaptainSkillDragStart(GameObject go) {
            _lastSkillMove = 0;
            _lastSkillTouch = UICamera.currentTouchID;
            UIRocker rocker = GetSkillRocker();
            rocker.SetVisible(true);
            onSkillMoveStart?.Invoke(_lastSkillMove);
            _skillPointIsOut = false;
            _info.goSkillQuxiao.SetActiveIfNot(true);
        }

        /// <summary>
        /// Sends one last move with finish set, then clears the drag state so Update stops calling
        /// UISkillMove.
        /// </summary>
        void OnCaptainSkillDragEnd(GameObject go) {
            if (_lastSkillMove != -1) {
                UISkillMove(_lastSkillMove, true);
                _lastSkillMove = -1;
                _lastSkillTouch = -1;
            }
        }

        /// <summary>
        /// Converts the screen point into the cancel widget's local space and tests a rectangle
        /// centered on its origin. For example, a 100×60 widget accepts local x from -50 to 50 and
        /// y from -30 to 30.
        /// </summary>
        bool IsCancel(Vector3 screenPos) {
            Vector3 worldPos = UICamera.currentCamera.ScreenToWorldPoint(screenPos);
            worldPos = _info.widgetSkillQuxiao.transform.InverseTransformPoint(worldPos);
            float width = _info.widgetSkillQuxiao.width * .5f;
            float height = _info.widgetSkillQuxiao.height * .5f;
            if (worldPos.x >= -width && worldPos.x <= width && worldPos.y >= -height && worldPos.y <= height) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called every frame during a drag and once on release. It always updates the rocker's
        /// cancel look, but computes the direction only when someone listens to onSkillMove.
        /// </summary>
        void UISkillMove(int index, bool finish) {
            UIRocker rocker = GetSkillRocker();
            UICamera.MouseOrTouch touch = UICamera.GetTouch(_lastSkillTouch, false);
            bool cancel = IsCancel(touch.pos);
            rocker.SetCancel(cancel);
            if (finish) {
                rocker.SetVisible(false);
                _info.goSkillQuxiao.SetActiveIfNot(false);
            }
            if (onSkillMove != null) {
                Vector3 rad = rocker.SetDirectionFromScreen(touch.pos);
                onSkillMove(index, rad, finish, cancel);
            }
        }

        public void SetSkillCD(int cur, int max, int count) {
            _info.skillIcon.SetSkillCD(cur, max, count);
        }

        UIRocker GetSkillRocker() {
            return _info.skillIcon.rocker;
        }

        /// <summary>
        /// Toggles the emoji choice panel; the GameObject argument is not used.
        /// </summary>
        public void OnBiaoqingOpenClick(GameObject go) {
            GameObject visible = _biaoqingChuxian.gameObject;
            if (visible.activeSelf) {
                visible.SetActive(false);
            } else {
                visible.SetActive(true);
            }
        }

        /// <summary>
        /// Closes the panel, then sends the clicked button's index as the emoji id. Objects not
        /// found in the list send nothing.
        /// </summary>
        public void OnBiaoqingButtonClick(GameObject go) {
            OnBiaoqingOpenClick(null);
            int param1 = _biaoqingList.IndexOf(go);
            if (param1 != -1) {
                _manager.SendEmoji(_manager.groupCtrlInCtrl, param1, false);
            }
        }

        IEnumerator _doShowBeikong;
        WaitForSeconds _tweenBeikongDuration;
        /// <summary>
        /// Ignored while hidden or when FPSCounter reports poor frame rate. A repeat call restarts
        /// the flash from the beginning.
        /// </summary>
        public void ShowBeikong() {
            if (!_visible) {
                return;
            }

            if (FPSCounter.isNotOK) {
                return;
            }
            if (_doShowBeikong != null) {
                StopCoroutine(_doShowBeikong);
            }
            _doShowBeikong = DoShowBeikong();
            StartCoroutine(_doShowBeikong);
        }

        /// <summary>
        /// Built lazily because the duration comes from the tween in _info, which exists only after
        /// the view loads. It is cached at first use.
        /// </summary>
        WaitForSeconds tweenBeikongDuration {
            get {
                if (_tweenBeikongDuration == null) {
                    _tweenBeikongDuration = new WaitForSeconds(_info.tweenBeikong.duration);
                }
                return _tweenBeikongDuration;
            }
        }

        IEnumerator DoShowBeikong() {
            _info.tweenBeikong.gameObject.SetActiveIfNot(true);
            // Unity's SendMessage calls Begin on the components of that object.
            _info.tweenBeikong.SendMessage("Begin");
            yield return tweenBeikongDuration;
            _info.tweenBeikong.gameObject.SetActiveIfNot(false);
            _doShowBeikong = null;
        }

        public void ShowCanxue() {
            _info.transCanxue.gameObject.SetActiveIfNot(true);
        }

        public void HideCanxue() {
            _info.transCanxue.gameObject.SetActiveIfNot(false);
        }

        public void ShowDuwu() {
            _info.transDuwu.gameObject.SetActiveIfNot(true);
        }

        public void HideDuwu() {
            _info.transDuwu.gameObject.SetActiveIfNot(false);
        }

        #region 兵种介绍
        List<string> _bingzhongTishi = new List<string>();
        IEnumerator _bingzhongTishiCoroutine;
        WaitForSeconds _bingzhongTishiWait = new WaitForSeconds(2);
        WaitForSeconds _bingzhongTishiWait2 = new WaitForSeconds(0.2f);
        /// <summary>
        /// Localizes each tip and appends it to a queue. A single coroutine drains the queue,
        /// showing each tip for 2 s with a 0.2 s gap, so three tips take about 6.6 s.
        /// </summary>
        public void ShowBingzhongTishi(string msg) {
            if (!_visible) {
                return;
            }

            msg = LSData.Local(msg);

            _bingzhongTishi.Add(msg);
            // A coroutine already running will pick up the new entry, so no second one is started.
            if (_bingzhongTishiCoroutine == null) {
                _bingzhongTishiCoroutine = DoShowBingzhongTishi();
                StartCoroutine(_bingzhongTishiCoroutine);
            }
        }

        IEnumerator DoShowBingzhongTishi() {
            while (_bingzhongTishi.Count > 0) {
                string tip = _bingzhongTishi[0];
                _bingzhongTishi.RemoveAt(0);
                _info.labelBingzhongTishi.gameObject.SetActiveIfNot(true);
                _info.labelBingzhongTishi.text = tip;
                yield return _bingzhongTishiWait;
                _info.labelBingzhongTishi.gameObject.SetActiveIfNot(false);
                yield return _bingzhongTishiWait2;
            }
            _bingzhongTishiCoroutine = null;
        }

        #endregion

        #region 野怪显隐

        bool _visible = true;
        /// <summary>
        /// Hides through the panel's alpha instead of deactivating, so Update and LateUpdate keep
        /// running. While hidden, the Show methods that check _visible return early.
        /// </summary>
        public void SetVisible(bool visible) {
            if (_visible != visible) {
                _visible = visible;
                if (visible) {
                    panel.alpha = 1;
                } else {
                    panel.alpha = 0;
                }
            }
        }

        public enum MapSignType {
            Box,
            Boss
        }
        struct MapSign {
            public Transform trans;
            public HeroAgent agent;
            public MapSignType type;
        }
        /// <summary>
        /// Keyed by the agent's instance id, so each agent has at most one sign.
        /// </summary>
        Dictionary<int, MapSign> _mapSigns = new Dictionary<int, MapSign>();

        /// <summary>
        /// Box signs are skipped entirely when the scene hides boxes. Boss signs follow their agent
        /// every frame in UpdateMapSign, while box signs keep the position set here.
        /// </summary>
        public void AddMapSign(HeroAgent agent, MapSignType type) {
            if (type == MapSignType.Box) {
                if (!LSBattleManager.iScene.isShowBox) {
                    return;
                }
            }
            GameObject prefab = null;
            switch (type) {
                case MapSignType.Box:
                    prefab = _info.mapBoxPrefab.gameObject;
                    break;
                case MapSignType.Boss:
                    prefab = _info.mapBossPrefab.gameObject;
                    break;
            }
            if (prefab) {
                // Removes any earlier sign for this agent first, so re-adding does not leave an
                // old pooled transform on the map.
                RemoveMapSign(agent, type);
                Transform child = Pools.Spawn<Transform>(_info.mapPool, prefab);
                child.gameObject.SetActiveIfNot(true);
                child.localPosition = agent.Body.Position.ToVector3_2d() * _mapDistanceScale;
                int id = agent.GetInstanceID();
                _mapSigns[id] = new MapSign() { trans = child, agent = agent, type = type };
            }
        }

        /// <summary>
        /// Uses the same box check as AddMapSign, so a box sign is never looked up when boxes are
        /// hidden.
        /// </summary>
        public void RemoveMapSign(HeroAgent agent, MapSignType type) {
            if (type == MapSignType.Box) {
                if (!LSBattleManager.iScene.isShowBox) {
                    return;
                }
            }
            int id = agent.GetInstanceID();
            MapSign sign;
            if (_mapSigns.TryGetValue(id, out sign)) {
                _mapSigns.Remove(id);
                Pools.Despawn<Transform>(_info.mapPool, sign.trans);
            }
        }

        /// <summary>
        /// Only Boss signs are moved; Box signs stay where they were spawned.
        /// </summary>
        void UpdateMapSign() {
            var enumerator = _mapSigns.GetEnumerator();
            while (enumerator.MoveNext()) {
                MapSign sign = enumerator.Current.Value;
                switch (sign.type) {
                    case MapSignType.Boss:
                        sign.trans.localPosition = sign.agent.Body.Position.ToVector3_2d() * _mapDistanceScale;
                        break;
                }
            }
        }
        #endregion

        #region 行话
        string[] _hanhuaLabelText;
        FastQueue<HanhuaTipIcon> _unusedTipIcon;
        FastQueue<HanhuaTipText> _unusedTipText;
        List<HanhuaTipText> _usedTipText;
        /// <summary>
        /// Runs only in team mode, and only then turns on hanhuaNode. ShowHanhuaFromCommand uses
        /// that node's active state as its gate, and leaves the pools unused when it is off.
        /// </summary>
        void InitHanhua() {
            if (LSBattleManager.fightType != CSReqFight.Type.TeamMode) {
                return;
            }
            _info.hanhuaNode.SetActive(true);

            _hanhuaLabelText = new string[] {
                LSData.Local("集合集合！"),
                LSData.Local("进攻进攻抢第一！"),
                LSData.Local("先分散发育一会！"),
                LSData.Local("注意保护首领！")
            };

            _unusedTipIcon = new FastQueue<HanhuaTipIcon>();
            _unusedTipText = new FastQueue<HanhuaTipText>();
            _usedTipText = new List<HanhuaTipText>();

            UIEventListener.Get(_info.hanhuaNodeButton, true).onClick = ShowHideHanhuaButtons;
            for (int i = 0; i < _info.hanhuaButtons.Length; i++) {
                // A fresh copy of the index for each lambda. Capturing i directly would give every
                // handler the value the loop ended on.
                int index = i;
                UIEventListener.Get(_info.hanhuaButtons[i], true).onClick = (a) => {
                    OnHanhuaButtonsClick(index);
                };
                // hanhuaButtonsLabel must be at least as long as hanhuaButtons, and neither may
                // exceed the four texts above.
                _info.hanhuaButtonsLabel[i].text = _hanhuaLabelText[i];
            }
        }

        void ShowHideHanhuaButtons(GameObject go) {
            _info.hanhuaButtonsNode.SetActive(!_info.hanhuaButtonsNode.activeSelf);
        }

        /// <summary>
        /// Sends a Propaganda command carrying the group's position and team id. The menu closes
        /// even when no active group exists.
        /// </summary>
        void OnHanhuaButtonsClick(int index) {
            GroupCtrl ctrlGroup = LSBattleManager.instance.groupCtrlInCtrl;
            if (ctrlGroup != null && ctrlGroup.isActive) {
                Vector2d vec1;
                Vector2d vec2;
                ctrlGroup.GetPos(out vec1, out vec2);
                Command cmd = new Command();
                cmd.uid = ctrlGroup.uid;
                cmd.SetCommand(new CommandGroupOperation() { type = CommandGroupOperation.Type.Propaganda, id = index, x = vec1.x, y = vec1.y, param1 = ctrlGroup.teamId });
                LSNetwork.instance.SendCommand(cmd);
            }
            _info.hanhuaButtonsNode.SetActive(false);
        }

        /// <summary>
        /// Only clients on the sender's team show the call, and out-of-range indices are ignored.
        /// The icon is placed at the scaled map position and reuses pooled objects before cloning.
        /// </summary>
        public void ShowHanhuaFromCommand(CommandGroupOperation value) {
            if (!_info.hanhuaNode.activeSelf) {
                return;
            }

            var index = value.id;
            GroupCtrl ctrl = LSBattleManager.instance.groupCtrlInCtrl;
            if (ctrl != null && ctrl.teamId == value.param1 && index >= 0 && index < _info.hanhuaButtons.Length) {
                HanhuaTipIcon tipIcon;
                if (_unusedTipIcon.Count > 0) {
                    tipIcon = _unusedTipIcon.Pop();
                } else {
                    tipIcon = GameObject.Instantiate<HanhuaTipIcon>(_info.hanhuaTipIcon, _info.mapPool.transform, true);
                }
                tipIcon.uizhandou = this;
                tipIcon.Begin(new Vector2d(value.x, value.y).ToVector3_2d() * _mapDistanceScale, index);

                HanhuaTipText tipText;
                if (_unusedTipText.Count > 0) {
                    tipText = _unusedTipText.Pop();
                } else {
                    tipText = GameObject.Instantiate<HanhuaTipText>(_info.hanhuaTipText, _info.hanhuaTipTextGrid.transform, true);
                }
                tipText.transform.SetAsFirstSibling();
                tipText.uizhandou = this;
                tipText.Begin(Vector3.zero, _hanhuaLabelText[index]);

                // The newest text goes to the top. Each older one moves down by its position times
                // cellHeight, so with a cellHeight of 40 the third entry moves to -80.
                _usedTipText.Insert(0, tipText);
                for (int i = 1; i < _usedTipText.Count; i++) {
                    _usedTipText[i].Move(-i * _info.hanhuaTipTextGrid.cellHeight);
                }
            }
        }

        /// <summary>
        /// Called by the tip objects when they finish, returning themselves to the reuse queue.
        /// </summary>
        public void HideHanhuaTip(HanhuaTipIcon icon) {
            _unusedTipIcon.Add(icon);
        }

        /// <summary>
        /// Text tips also leave the used list, so later shifts stop moving them.
        /// </summary>
        public void HideHanhuaTip(HanhuaTipText icon) {
            _unusedTipText.Add(icon);
            _usedTipText.Remove(icon);
        }
        #endregion

        #region 攻击
        bool _gongjiOpen;
        float _gongjiCloseTime;
        bool _gongjiPress;
        public Action<bool> onGongjiChange;
        void InitGongji() {
            _gongjiOpen = false;
            _info.gongji.SetActive(false);

            UIEventListener.Get(_info.gongjiTouch, true).onPress = OnGongjiPress;
        }

        /// <summary>
        /// A press opens attack mode. A release closes it only when at least 0.2 s has passed since
        /// the open; otherwise UpdateGongji closes it once that deadline passes. A 0.05 s tap
        /// therefore stays open about 0.15 s longer.
        /// </summary>
        void OnGongjiPress(GameObject go, bool isPress) {
            if (isPress) {
                _gongjiPress = true;
                OpenGongji();
            } else {
                _gongjiPress = false;
                if (Time.realtimeSinceStartup > _gongjiCloseTime) {
                    CloseGongji();
                }
            }
        }

        /// <summary>
        /// onGongjiChange fires only on a change of state. Re-opening refreshes the deadline and
        /// restarts the tweens.
        /// </summary>
        void OpenGongji() {
            if (!_gongjiOpen) {
                onGongjiChange?.Invoke(true);
            }
            _gongjiOpen = true;
            _gongjiCloseTime = Time.realtimeSinceStartup + 0.2f;
            _info.gongjiParticle.SetActive(true);
            for (int i = 0; i < _info.gongjiTweens.Length; i++) {
                var item = _info.gongjiTweens[i];
                item.gameObject.SetActiveIfNot(true);
                item.Begin();
            }

            GroupCtrl ctrlGroup = _manager.groupCtrlInCtrl;
            if (ctrlGroup != null && ctrlGroup.isActive) {
                Vector3 pos;
                ctrlGroup.captain.GetBiaoqingPosition(out pos);
                // The no-enemy hint is skipped when the captain is off camera or frame rate is
                // poor.
                if (!Pools.InCameraAndFPSOK(pos, Culling.Camera)) {
                    return;
                }
                // The search radius is 6 world units, in fixed point.
                HeroAgent target = EnemyInRange.FindTarget(ctrlGroup.captain, ctrlGroup.captain.Body.Position, 6 * FixedMath.One);
                if (target == null) {
                    if (_zhouweimeiren == null) {
                        _zhouweimeiren = LSData.Local("周围没有敌人");
                    }
                    LSBattleManager.instance.scene.ShowPopText(new Vector3(pos.x, pos.z, 0), _zhouweimeiren);
                }
            }
        }

        void CloseGongji() {
            if (_gongjiOpen) {
                onGongjiChange?.Invoke(false);
            }
            _gongjiOpen = false;
            _info.gongjiParticle.SetActive(false);
        }

        /// <summary>
        /// While the button is held, a visible guide tip gets a 1.5 s timer started once and is
        /// then hidden. The timer is never reset, so it counts from the first hold only.
        /// </summary>
        void UpdateGongji() {
            if (!_gongjiPress) {
                if (_gongjiOpen && Time.realtimeSinceStartup > _gongjiCloseTime) {
                    CloseGongji();
                }
            }
            if (_gongjiPress) {
                Transform guideShouzhiTip = _info.guideShouzhiTip;
                if (guideShouzhiTip && guideShouzhiTip.gameObject.activeSelf) {
                    if (_guideFormationShouzhiTipTime == 0) {
                        _guideFormationShouzhiTipTime = Time.realtimeSinceStartup + 1.5f;
                    } else if (Time.realtimeSinceStartup > _guideFormationShouzhiTipTime) {
                        guideShouzhiTip.gameObject.SetActive(false);
                    }
                }
            }
        }

        string _zhouweimeiren;
        float _guideFormationShouzhiTipTime = 0f;
        #endregion

        #region 人口
        void InitRenkou() {  
            _info.renkou.SetActive(false);
        }

        /// <summary>
        /// Every toggle stops the bar tweens and empties the bars.
        /// </summary>
        void SetRenkouVisiable(bool value) {
            _info.renkou.SetActive(value);
            _info.renkouTiao1.gameObject.SetActiveIfNot(false);
            _info.renkouTiao2.gameObject.SetActiveIfNot(false);
            _info.renkouTiao3.gameObject.SetActiveIfNot(false);
            _info.renkouTiao1.enabled = false;
            _info.renkouTiao2.enabled = false;
            _info.renkouTiao3.enabled = false;
            _info.renkouTiao1.value = 0;
            _info.renkouTiao2.value = 0;
            _info.renkouTiao3.value = 0;
        }

        EventDelegate.Callback _onTweenFillCallback;
        const float _renkouTime = 0.1f;
        public void UpdateRenkou(GroupCtrl group, bool fullChange) {
            _UpdateRenkou(group, fullChange, true);
        }

        /// <summary>
        /// Once the group's space reaches unitMax, the progress node is hidden and only the effect
        /// replays. Otherwise the fraction is eatCount over the next unit's space: space 3 with
        /// eatCount 2 gives 0.667 on the third bar, space 2 uses the second bar, and space 1 shows
        /// no bar.
        /// </summary>
        void _UpdateRenkou(GroupCtrl group, bool fullChange, bool anim) {
            int unitMax = LSBattleManager.iScene.unitMax;
            if (group.heroSpaceCalc >= unitMax) {
                _info.renkouSubNode.SetActiveIfNot(false);
                if (Pools.isFPSOK && _info.renkouEffect) {
                    // Turning the effect off and then on restarts it.
                    _info.renkouEffect.SetActive(false);
                    _info.renkouEffect.SetActive(true);
                }
                return;
            }
            
            IUnit heroData = group.GetNextUnit().iUnit;
            int space = heroData.space;
            int eatCount = group.eatCount;
            float percent = 1f * eatCount / space;
            TweenFillPro tween = null;
            if (space >= 3) {
                _info.renkouTiao2.gameObject.SetActiveIfNot(false);
                _info.renkouTiao3.gameObject.SetActiveIfNot(true);
                tween = _info.renkouTiao3;
            } else if (space == 2) {
                _info.renkouTiao2.gameObject.SetActiveIfNot(true);
                tween = _info.renkouTiao2;
                _info.renkouTiao3.gameObject.SetActiveIfNot(false);
            } else {
                _info.renkouTiao2.gameObject.SetActiveIfNot(false);
                _info.renkouTiao3.gameObject.SetActiveIfNot(false);
            }
            if (tween) {
                // Increases animate over 0.1 s; decreases, or calls without animation, jump
                // straight to the value.
                if (anim && tween.value <= percent) {
                    tween.Begin(_renkouTime, percent);
                } else {
                    tween.enabled = false;
                    tween.value = percent;
                }
            }
            _info.renkouSubNode.SetActiveIfNot(true);
            _info.renkouIcon.spriteName = heroData.smallIcon;
            if (Pools.isFPSOK && _info.renkouEffect && fullChange) { 
                _info.renkouEffect.SetActive(false);
                _info.renkouEffect.SetActive(true);
            }
        }
        #endregion
        #region Boss
        HeroAgent _boss;
        /// <summary>
        /// Moves the blood subscription from the previous boss to the new one and draws at once.
        /// Calling again with the same boss does nothing.
        /// </summary>
        public void OnBossAdd(HeroAgent boss) {
            if (_boss != boss) {
                if (_boss) {
                    _boss.onBloodChange.Remove(OnBossBloodChange);
                }
                _boss = boss;
                if (_boss) {
                    _info.bossGo.SetActiveIfNot(true);
                    _boss.onBloodChange.Add(OnBossBloodChange);
                    OnBossBloodChange(_boss);
                }
            }
        }

        /// <summary>
        /// Only the boss currently tracked is unsubscribed; any other argument is ignored.
        /// </summary>
        public void OnBossRemove(HeroAgent boss) {
            if (_boss == boss && _boss) {
                _boss.onBloodChange.Remove(OnBossBloodChange);
                _boss = null;
            }
        }

        /// <summary>
        /// Shows "current/max" and the filled fraction, so 750 of 1000 gives 0.75.
        /// </summary>
        public void OnBossBloodChange(HeroAgent boss) {
            int a = boss.heroData.hpCur.ToInt();
            int b = boss.heroData.hpMax.ToInt();
            _info.bossBloodLabel.text = StringBuilderCache.GetStringAndRelease(StringBuilderCache.Acquire(256).Append(a).Append("/").Append(b));
            _info.bossBloodSlider.value = 1f * a / b;
        }
        #endregion
    }
}
