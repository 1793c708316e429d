/*
 * Runs the step-by-step tutorial prompts in the battle scene. Each Show method turns on its hints
 * (message box, finger animations, target effect, _jiantou) and returns a new AsyncOperation. That
 * handle stays pending until the matching Hide method calls SetDone. The background and
 * buttonAssist handlers, and Update, test the step fields in a fixed else-if order, so only the
 * first pending step in that order gets touches or checks. Touches reach the scene touch or the
 * formation control only while a step or canMove allows them. Update watches hero counts,
 * positions, enemy groups and timers to end the active step, and LateUpdate keeps the message box
 * and _jiantou on the captain.
 */
using UnityEngine;
using System.Collections;
using Debugger = obneto.Debugger;
using System.Collections.Generic;
using Lockstep;

namespace obneto.game.ls
{
    // 设计文档看『主角养成详细设计』M1.0 -> 新手引导流程。
    public class UIGuide : UICtrl<UIGuideInfo>
    {
        LSBattleManager _manager;
        BattleLSSceneTouch _sceneTouch;
        UILSZhenxing _zhenxingTouch;
        /// <summary>
        /// Set when a forwarded formation press is released. Until then Update skips the formation
        /// step and buttonAssist keeps forwarding presses.
        /// </summary>
        bool _zhenxingHasTouch;
        /// <summary>
        /// Last press state seen on the background. The first eat step only finishes while the
        /// finger is up.
        /// </summary>
        bool _lastIsPress;
        /// <summary>
        /// When no touch-gated step is pending, background presses and drags reach the scene touch
        /// only if this is true; otherwise they are swallowed.
        /// </summary>
        public bool canMove;
        #region 通用
        // 对话消息
        AsyncOperation _showMessageAsync;
        /// <summary>
        /// Realtime point before which a background click will not close a waiting message. It is
        /// set to 0.2 s after the message appears.
        /// </summary>
        float _showMessageEndTime;
        // 平滑移动
        Vector3 _velocityPosition;
        /// <summary>
        /// Captain position captured when the move or click step starts. Any later difference
        /// counts as the captain having moved.
        /// </summary>
        Vector2d _lastPos;
        #endregion
        #region 左右上下等
        // （移动教学）
        AsyncOperation _guideMoveAsync;
        /// <summary>
        /// Seconds left before the move step times out. A value of zero or less means no timeout,
        /// because Update only counts down while it is positive.
        /// </summary>
        float _guideMoveTime;
        #endregion
        #region 左右上下等
        // （点击教学）
        AsyncOperation _guideClickAsync;
        /// <summary>
        /// Click step timeout in seconds. As with the move step, a value of zero or less never
        /// fires.
        /// </summary>
        float _guideClickTime;
        /// <summary>
        /// Becomes true once the captain leaves _lastPos, so being "arrived" at the starting spot
        /// cannot end the click step.
        /// </summary>
        bool _guidClickHasMove;
        #endregion
        #region 吞噬教学
        // （吞噬教学1） 1.提示点击目标
        int _lastHeroCount;
        AsyncOperation _guideEatHunAsync;
        #endregion
        #region 吞噬教学 
        // （吞噬教学2） 2.提示移动
        AsyncOperation _guideMovePos;
        /// <summary>
        /// Walkable point that eat step 2 asks the player to reach.
        /// </summary>
        Vector2d _moveDest;
        /// <summary>
        /// Pooled target effect spawned by eat steps 1 and 2. The Hide methods despawn it and set
        /// it back to null.
        /// </summary>
        ParticleFields _xftMubiaodian;
        float _guideMovePosTime;
        #endregion
        #region 吞噬教学 
        // （吞噬教学3） 3.猎魂偏移量比较大，提示
        AsyncOperation _guideEatHunOver;
        /// <summary>
        /// Holds seconds despite its name, since Update subtracts Time.deltaTime.
        /// ShowGuideEatHunOver stores -1 here to mean no timeout.
        /// </summary>
        float _guideEatHunFrame;
        #endregion
        #region 吞噬教学 
        // （吞噬教学4） 4.引导阵型
        AsyncOperation _guideFormation;
        float _guideFormationTime;
        #endregion
        #region 引导大招
        // （引导大招）
        AsyncOperation _guideSkill;
        #endregion
        #region 锁定敌人
        // （锁定敌人）
        AsyncOperation _guideLockEnemy;
        /// <summary>
        /// Enemy captain the lock step points at. HideGuideLockEnemy makes the player's group
        /// converge on it.
        /// </summary>
        HeroAgent _enemyCaptain;
        #endregion
        #region 等待敌人死亡
        // （ 等待敌人死亡）
        AsyncOperation _guideWaitEnemyDead;
        #endregion
        #region 游戏图片教学结束
        // （游戏图片教学结束）
        AsyncOperation _guideShowLogoAnim;
        #endregion
        #region 主角命的魂
        // （主角命的魂）
        AsyncOperation _guideShowGuideEatNearHun;
        #endregion

        #region OnCtor
        // 生成
        public static UIGuide Create()
        {
            return Create<UIGuide>(BattleLSScene.ui_guide);
        }

        public override void OnCtor(string path)
        {
            base.OnCtor(path);
            // 不是响应重复点击的ui.
            // 响应重复点击已经在『触屏』里做了。这里没啥意义。
            touchSideRemoveSelf = true;
        }
        #endregion
        #region ViewDidLoad
        /// <summary>
        /// Both are read through _manager on every access, so they follow the current controlled
        /// group and captain. They need ViewDidLoad to have run first.
        /// </summary>
        GroupCtrl _groupCtrl { get { return _manager.groupCtrlInCtrl; } }
        HeroAgent _captain { get { return _groupCtrl.captain; } }

        /// <summary>
        /// Caches the scene touch, manager and formation control. It then routes clicks, presses
        /// and drag starts on the swallowing background and on buttonAssist to the handlers below,
        /// which decide per step what passes through.
        /// </summary>
        public override void ViewDidLoad()
        {
            _sceneTouch = Manager.GetScene<BattleLSScene>().sceneTouch;
            _manager = LSBattleManager.instance;
            _zhenxingTouch = _manager.uiZhandou.zhenxing;

            // 监听背景及按钮
            var e0 = UIEventListener.Get(_swallowGo, true);
            e0.onClick = OnBgClick;
            e0.onPress = OnBgPress;
            e0.onDragStart = OnBgDragStart;

            var e1 = UIEventListener.Get(_info.buttonAssist.gameObject, true);
            e1.onPress = OnButtonAssistOnPress;
            e1.onDragStart = OnButtonAssistOnDragStart;
        }

        #endregion

        #region Actions
        /// <summary>
        /// buttonAssist sits over whatever the active step points at, so pressing it performs that
        /// target's action. Formation presses are forwarded until the first release. The lock and
        /// skill steps finish, and their Hide methods do the locking or fire the skill. The
        /// near-hun step sends a full press and release to the scene touch, then finishes.
        /// </summary>
        void OnButtonAssistOnPress(GameObject go, bool isPress)
        {
            if (_guideFormation != null && !_zhenxingHasTouch)
            {
                _zhenxingTouch.SendMessage("OnPress", isPress);
                if (!isPress)
                    _zhenxingHasTouch = true;
            }
            else if (_guideLockEnemy != null)
            {
                HideGuideLockEnemy();
            }
            else if (_guideSkill != null)
            {
                HideGuideSkill();
            }
            else if (_guideShowGuideEatNearHun != null)
            {
                _sceneTouch.SendMessage("OnPress", true);
                _sceneTouch.SendMessage("OnPress", false);
                HideShowGuideEatNearHun();
            }
        }

        /// <summary>
        /// Drag starts are forwarded whenever the formation step is pending, even after the first
        /// release has set _zhenxingHasTouch.
        /// </summary>
        void OnButtonAssistOnDragStart(GameObject go)
        {
            if (_guideFormation != null)
            {
                _zhenxingTouch.SendMessage("OnDragStart");
            }
        }

        public void OnBgClick(GameObject go)
        {
            // Only a message shown with wait has a handle, and a click closes it only once its 0.2
            // s realtime guard has passed.
            if (_showMessageAsync != null && Time.realtimeSinceStartup > _showMessageEndTime)
                HideMessage();
        }

        /// <summary>
        /// The first pending step in this chain decides. Each listed step forwards the press to the
        /// scene touch; with no step pending, canMove decides, and otherwise the press is
        /// swallowed.
        /// </summary>
        public void OnBgPress(GameObject go, bool isPress)
        {
            // 移动教学
            if (_guideMoveAsync != null)
            {
                _sceneTouch.SendMessage("OnPress", isPress);
                if (!isPress)
                {
                    // On release, the move step ends if the captain stands anywhere other than
                    // where it stood at ShowGuideMove. A press that did not move it leaves the
                    // step open.
                    if (_lastPos != _captain.Body.Position)
                    {
                        HideGuideMove();
                    }
                }
            }

            // 点击教学
            else if (_guideClickAsync != null)
            {
                _sceneTouch.SendMessage("OnPress", isPress);
            }
            // 吞噬教学1
            else if (_guideEatHunAsync != null)
            {
                // 教学步骤里不能多指
                _sceneTouch.SendMessage("OnPress", isPress);
            }
            // 吞噬教学2
            else if (_guideMovePos != null)
            {
                _sceneTouch.SendMessage("OnPress", isPress);
            }
            // 吞噬教学3
            else if (_guideEatHunOver != null)
            {
                _sceneTouch.SendMessage("OnPress", isPress);
            }
            // 限制主角移动
            else if (canMove)
            {
                _sceneTouch.SendMessage("OnPress", isPress);
            }
            // Recorded whichever branch ran, including when the press was swallowed.
            _lastIsPress = isPress;
        }

        /// <summary>
        /// Uses the same gating as OnBgPress, except the click step has no branch here, so drags
        /// are swallowed during it.
        /// </summary>
        public void OnBgDragStart(GameObject go)
        {
            // 移动教学
            if (_guideMoveAsync != null)
                _sceneTouch.SendMessage("OnDragStart");
            // 吞噬教学1
            else if (_guideEatHunAsync != null)
            {
                _sceneTouch.SendMessage("OnDragStart");
            }
            // 吞噬教学2
            else if (_guideMovePos != null)
            {
                _sceneTouch.SendMessage("OnDragStart");
            }
            // 吞噬教学3
            else if (_guideEatHunOver != null)
            {
                _sceneTouch.SendMessage("OnDragStart");
            }
            else if (canMove)
            {
                _sceneTouch.SendMessage("OnDragStart");
            }
        }

        public void CancelTouch()
        {
            // Sends CancelTouchForce to the scene touch. Step endings call it right after hiding,
            // so touch input from the finished step is dropped.
            _sceneTouch.SendMessage("CancelTouchForce");
        }
        #endregion

        #region Update
        /// <summary>
        /// Each frame, only the first pending step in this chain is checked. Timers count down with
        /// scaled Time.deltaTime, so they stop while timeScale is zero. Example: a click step shown
        /// with time 3 hides about 3 seconds later, unless the captain has moved and arrived first.
        /// </summary>
        void Update()
        {
            // 点击教学
            if (_guideClickAsync != null)
            {
                if (_lastPos != _captain.Body.Position)
                    _guidClickHasMove = true;

                if (_guidClickHasMove && _captain.move.Arrived)
                {
                    HideGuideClick();
                }

                if (_guideClickTime > 0)
                {
                    _guideClickTime -= Time.deltaTime;
                    if (_guideClickTime <= 0)
                        HideGuideClick();
                }
            }

            // 吞噬教学1
            else if (_guideEatHunAsync != null)
            {
                // Waits for the group to gain a hero while the finger is up. For example, a count
                // of 4 at show and 5 now, with no press held, ends the step.
                if(_groupCtrl.heroCount > _lastHeroCount && !_lastIsPress)
                    HideGuideEatHun();
            }

            // 吞噬教学2 吞噬教学2
            else if (_guideMovePos != null)
            {
                // Ends step 2 as soon as any allocated hero in the group, not only the captain, is
                // within FixedMath.One * FixedMath.One of _moveDest as measured by FastDistance.
                for (int i = 0; i < _groupCtrl.heroAgents.PeakCount; i++)
                {
                    if (_groupCtrl.heroAgents.arrayAllocation[i]
                        && _groupCtrl.heroAgents[i].Body.Position.FastDistance(_moveDest) <= FixedMath.One * FixedMath.One)
                    {
                        HideGuideMovePos();
                        CancelTouch();
                        break;
                    }
                }
                if (_guideMovePosTime > 0)
                {
                    _guideMovePosTime -= Time.deltaTime;
                    if (_guideMovePosTime <= 0)
                    {
                        HideGuideMovePos();
                        CancelTouch();
                    }
                }
            }

            // 吞噬教学3
            else if (_guideEatHunOver != null)
            {
                // Ends once the manager reports no hun left, or when the timer runs out; both
                // paths also cancel the touch.
                if (_manager.hunCount <= 0)
                {
                    HideGuideEatHunOver();
                    CancelTouch();
                }
                if (_guideEatHunFrame > 0)
                {
                    _guideEatHunFrame -= Time.deltaTime;
                    if (_guideEatHunFrame <= 0)
                    {
                        HideGuideEatHunOver();
                        CancelTouch();
                    }
                }
            }
            
            // 吞噬教学4
            else if (_guideFormation != null && _zhenxingHasTouch)
            {
                // Runs only after the forwarded formation press was released. The step ends on the
                // first frame in which no allocated hero is still moving in formation.
                bool hasMove = false;
                for (int i = 0; i < _groupCtrl.heroAgents.PeakCount; i++)
                {
                    if (_groupCtrl.heroAgents.arrayAllocation[i]
                        && _groupCtrl.heroAgents[i].isMovingFormation)
                    {
                        hasMove = true;
                        break;
                    }
                }
                if (!hasMove)
                {
                    HideGuideFormation();
                }

                if (_guideFormationTime > 0)
                {
                    _guideFormationTime -= Time.deltaTime;
                    if (_guideFormationTime <= 0)
                    {
                        HideGuideFormation();
                        CancelTouch();
                    }
                }
            }
            // 等待敌人死亡
            else if (_guideWaitEnemyDead != null)
            {
                // Enemies count as dead when no allocated group outside the player's control still
                // has heroes. If there are no such groups at all, the step ends on its first
                // frame.
                bool dead = true;
                for (int i = 0; i < _manager.groupCtrls.PeakCount; i++)
                {
                    if (_manager.groupCtrls.arrayAllocation[i]
                        && !_manager.groupCtrls[i].inControl
                        && _manager.groupCtrls[i].heroCount > 0 )
                    {
                        dead = false;
                        break;
                    }
                }
                if (dead)
                {
                    HideWaitEnemyDead();
                    CancelTouch();
                }
            }
            // 移动教学
            else if (_guideMoveAsync != null)
            {
                // The move step is checked last, so its timeout only advances while none of the
                // steps above is pending.
                if (_guideMoveTime > 0)
                {
                    _guideMoveTime -= Time.deltaTime;
                    if (_guideMoveTime <= 0)
                        HideGuideMove();
                }
            }
        }
        #endregion

        #region LateUpdate
        /// <summary>
        /// Runs after the frame's Update calls, so the message box and _jiantou use the captain's
        /// position for this frame.
        /// </summary>
        void LateUpdate()
        {
            UpdateMessagePos();
            UpdateJiantouPos();
        }
        #endregion

        #region 通用
        /// <summary>
        /// Places the message box at the captain's king-name point, converted into UI space. It is
        /// skipped while the box is hidden, when there is no captain, or when GetKingNamePosition
        /// fails.
        /// </summary>
        public void UpdateMessagePos()
        {
            var go = _info.msg.gameObject;
            Vector3 pos;
            if (go.activeSelf
                && _captain
                && _captain.GetKingNamePosition(out pos))
            {
                pos = Manager.GetUI<BattleLSUI>().TranformWorldPos(pos);
                go.transform.position = pos;
            }
        }

        // 显示消息框
        public IEnumerator ShowMessage(string msg, bool wait)
        {
            // Localises msg through LSData.Local, restarts every msgTweens entry with Begin, and
            // snaps the box to the captain at once. Only with wait does it return a handle, which
            // HideMessage or a background click after 0.2 s completes. Otherwise it returns null
            // and the box stays until HideMessage.
            _info.msg.gameObject.SetActive(true);
            _info.msgLabel.text = LSData.Local(msg);
            for (int i = 0; i < _info.msgTweens.Length; i++)
                _info.msgTweens[i].SendMessage("Begin");
            UpdateMessagePos();
            if (wait)
            {
                _showMessageEndTime = Time.realtimeSinceStartup + 0.2f;
                _showMessageAsync = new AsyncOperation();
                return _showMessageAsync;
            }
            return null;
        }

        // 隐藏消息框
        public void HideMessage()
        {
            // Completes a pending message wait before hiding, so every step Hide method that calls
            // this also finishes such a wait.
            if (_showMessageAsync != null)
            {
                _showMessageAsync.SetDone();
                _showMessageAsync = null;
            }
            _info.msg.gameObject.SetActive(false);
        }
        #endregion

        #region 左右上下等
        // 显示『移动教学』.
        public IEnumerator ShowGuideMove(string msg, float x, float y, float time)
        {
            // Shows the message and the shouZhuan hint at local (x, y), limits scene touch to
            // drags, and records the captain's position. The step ends when a release finds the
            // captain moved, or when time runs out.
            _guideMoveTime = time;
            ShowMessage(msg, false);
            _info.shou.localPosition = new Vector3(x, y);
            _info.shouZhuan.gameObject.SetActive(true);
            _sceneTouch.pressType = BattleLSSceneTouch.PressType.OnlyDrag;
            _guideMoveAsync = new AsyncOperation();
            _lastPos = _captain.Body.Position;
            return _guideMoveAsync;
        }

        public void HideGuideMove()
        {
            // The handle is completed and cleared only once; calling this again only repeats the
            // touch cancel and hiding.
            if (_guideMoveAsync != null)
            {
                _guideMoveAsync.SetDone();
                _guideMoveAsync = null;
            }
            CancelTouch();
            HideMessage();
            _info.shouZhuan.gameObject.SetActive(false);
        }

        // 显示『点击教学』.
        public IEnumerator ShowGuideClick(string msg, float x, float y, float time)
        {
            // Resets the moved flag and start position, then limits touch to clicks. Update
            // therefore needs a fresh move followed by arrival to finish the step.
            _guideClickTime = time;
            _guidClickHasMove = false;
            _lastPos = _captain.Body.Position;
            ShowMessage(msg, false);
            _info.shou.localPosition = new Vector3(x, y);
            _info.shouAnim.gameObject.SetActive(true);
            _info.shouAnim.Stop();
            _info.shouAnim.Play("yindao_shouzhi");
            _sceneTouch.pressType = BattleLSSceneTouch.PressType.OnlyClick;
            _guideClickAsync = new AsyncOperation();
            return _guideClickAsync;
        }

        // 隐藏『点击教学』
        public void HideGuideClick()
        {
            if (_guideClickAsync != null)
            {
                _guideClickAsync.SetDone();
                _guideClickAsync = null;
            }
            CancelTouch();
            HideMessage();
            _info.shouAnim.gameObject.SetActive(false);
        }
        #endregion

        #region 吞噬教学
        // （吞噬教学1）
        // 1.提示点击目标
        public const long rangeToMeetHun = 393216;
        /// <summary>
        /// Created on the first ShowJiantou and reused after that. UpdateJiantouPos turns it from
        /// the captain toward _jiantouTarget.
        /// </summary>
        Transform _jiantou;
        /// <summary>
        /// Target in the local space of _jiantou's parent, the same space as the localPosition it
        /// is compared with.
        /// </summary>
        Vector3 _jiantouTarget;

        // 显示『吞噬教学1』
        public IEnumerator ShowGuideEatHun(string msg, Vector3 pos)
        {
            // Allows normal touches, records the hero count that Update compares against, and
            // marks pos with a pooled effect and _jiantou.
            ShowMessage(msg, false);
            _sceneTouch.pressType = BattleLSSceneTouch.PressType.Normal;
            _guideEatHunAsync = new AsyncOperation();
            _lastHeroCount = _groupCtrl.heroCount;
            _xftMubiaodian = Pools.SpawnParticle(BattleLSScene.xft_mubiaodian);
            _xftMubiaodian.position = pos;
            ShowJiantou(pos);
            return _guideEatHunAsync;
        }

        // 隐藏『吞噬教学1』
        public void HideGuideEatHun()
        {
            if (_xftMubiaodian)
            {
                Pools.DespawnParticle(_xftMubiaodian);
                _xftMubiaodian = null;
            }
            if (_guideEatHunAsync != null)
            {
                _guideEatHunAsync.SetDone();
                _guideEatHunAsync = null;
            }
            HideMessage();
            HideJiantou();
        }
        #endregion

        #region 吞噬教学
        // 2.提示移动
        // 显示『吞噬教学2』
        public IEnumerator ShowGuideMovePos(string msg, float x, float y, float shoux, float shouy, float time)
        {
            // Finds a walkable point from the captain's position and Vector2d(x, y) through
            // GetWalkablePosFromDirect. It marks that point with the effect and _jiantou, and
            // places shouZhuan at local (shoux, shouy). Update ends the step when any hero reaches
            // the point or time runs out.
            _guideMovePosTime = time;
            ShowMessage(msg, false);
            _sceneTouch.pressType = BattleLSSceneTouch.PressType.Normal;
            _guideMovePos = new AsyncOperation();
            _moveDest = _manager.GetWalkablePosFromDirect(_captain.Body.Position, new Vector2d(x, y));
            _xftMubiaodian = Pools.SpawnParticle(BattleLSScene.xft_mubiaodian);
            var pos = _moveDest.ToVector3(0);
            _xftMubiaodian.position = pos;
            ShowJiantou(pos);
            _info.shou.localPosition = new Vector3(shoux, shouy);
            _info.shouZhuan.gameObject.SetActive(true);
            return _guideMovePos;
        }

        // 隐藏『吞噬教学2』
        public void HideGuideMovePos()
        {
            if (_guideMovePos != null)
            {
                _guideMovePos.SetDone();
                _guideMovePos = null;
            }
            if (_xftMubiaodian)
            {
                Pools.DespawnParticle(_xftMubiaodian);
                _xftMubiaodian = null;
            }
            HideMessage();
            HideJiantou();
            _info.shouZhuan.gameObject.SetActive(false);
        }
        #endregion

        #region 吞噬教学
        // 3.猎魂偏移量比较大，提示
        // 显示『吞噬教学3』
        public IEnumerator ShowGuideEatHunOver(string msg, float time)
        {
            // A non-positive time is stored as -1, so Update never times the step out. The step
            // then ends only when hunCount reaches zero.
            ShowMessage(msg, false);
            _guideEatHunOver = new AsyncOperation();
            if (time > 0)
            {
                _guideEatHunFrame = time;
            }
            else
            {
                _guideEatHunFrame = -1;
            }
            return _guideEatHunOver;
        }

        // 隐藏『吞噬教学3』
        public void HideGuideEatHunOver()
        {
            if (_guideEatHunOver != null)
            {
                _guideEatHunOver.SetDone();
                _guideEatHunOver = null;
            }
            HideMessage();
        }
        #endregion

        #region 吞噬教学
        // 4.引导阵型
        public IEnumerator ShowGuideFormation(string msg, float time)
        {
            // Places the finger animation and buttonAssist over the formation button and clears
            // _zhenxingHasTouch. Presses on buttonAssist then drive the formation control, and
            // Update finishes the step once formation movement stops or time runs out.
            ShowMessage(msg, false);
            _guideFormationTime = time;
            var guideShouPos = _manager.uiZhandou.info.transFormationButton.position;
            _info.shou.position = guideShouPos;
            _info.shouAnim.gameObject.SetActive(true);
            _info.shouAnim.Stop();
            _info.shouAnim.Play("yindao_shouzhi");

            _info.buttonAssist.position = guideShouPos;
            _info.buttonAssist.gameObject.SetActive(true);

            _zhenxingHasTouch = false;
            _guideFormation = new AsyncOperation();
            return _guideFormation;
        }

        // 隐藏『吞噬教学4』
        public void HideGuideFormation()
        {
            // Does not cancel the touch itself; only the timeout path in Update calls CancelTouch
            // after this.
            _info.shouAnim.gameObject.SetActive(false);
            _info.buttonAssist.gameObject.SetActive(false);

            if (_guideFormation != null)
            {
                _guideFormation.SetDone();
                _guideFormation = null;
            }

            HideMessage();
        }
        #endregion

        #region 引导大招
        // 显示『大招教学』
        public IEnumerator ShowGuideSkill(string msg)
        {
            // Puts buttonAssist over the skill button. Pressing it calls HideGuideSkill, which
            // sends the captain skill.
            ShowMessage(msg, false);
            var guideShouPos = _manager.uiZhandou.info.transSkillButton.position;
            _info.shou.position = guideShouPos;
            _info.shouAnim.gameObject.SetActive(true);
            _info.shouAnim.Stop();
            _info.shouAnim.Play("yindao_shouzhi");

            _info.buttonAssist.position = guideShouPos;
            _info.buttonAssist.gameObject.SetActive(true);
            _guideSkill = new AsyncOperation();
            return _guideSkill;
        }

        // 隐藏『大招教学』
        public void HideGuideSkill()
        {
            // The captain skill is sent here, so the one press both fires the skill and completes
            // the step.
            _manager.SendCaptainSkill(_groupCtrl, false);
            _info.shouAnim.gameObject.SetActive(false);
            _info.buttonAssist.gameObject.SetActive(false);
            if (_guideSkill != null)
            {
                _guideSkill.SetDone();
                _guideSkill = null;
            }
            HideMessage();
        }
        #endregion

        #region 锁定敌人
        public IEnumerator ShowGuideLockEnemy(string msg, HeroAgent captain = null)
        {
            // Clears any current converge target first, even when the method then returns null.
            _groupCtrl.ClearConvergeHero();
            // With no captain given, takes the captain of the first allocated group that is not
            // under player control.
            if (captain == null)
            {
                for (int i = 0; i < _manager.groupCtrls.PeakCount; i++)
                {
                    if (_manager.groupCtrls.arrayAllocation[i] && !_manager.groupCtrls[i].inControl)
                    {
                        _enemyCaptain = _manager.groupCtrls[i].captain;
                        break;
                    }
                }
            }
            else
            {
                _enemyCaptain = captain;
            }
            
            // Returns null without creating a handle when no enemy captain is found or it is off
            // camera.
            if (_enemyCaptain == null)
            {
                Debugger.Log("ShowGuideLockEnemy(). enemy captain not found.");
                return null;
            }

            Vector3 pos = _enemyCaptain.transform.position;
            if (!Pools.InCamera(pos))
            {
                Debugger.Log("ShowGuideLockEnemy(). enemy captain out screen.");
                return null;
            }

            // An empty msg skips the message box, but the finger and buttonAssist still appear.
            if (!string.IsNullOrEmpty(msg))
                ShowMessage(msg, false);
            pos = Manager.GetUI<BattleLSUI>().TranformWorldPos(pos);
            _info.shou.position = pos;
            _info.shouAnim.gameObject.SetActive(true);
            _info.shouAnim.Stop();
            _info.shouAnim.Play("yindao_shouzhi");

            _info.buttonAssist.position = pos;
            _info.buttonAssist.gameObject.SetActive(true);

            _guideLockEnemy = new AsyncOperation();
            return _guideLockEnemy;
        }

        // 隐藏『锁定敌人』
        public void HideGuideLockEnemy()
        {
            // Makes the player's group converge on the stored enemy captain, which is the effect
            // of this step.
            _groupCtrl.SetConvergeHero(_enemyCaptain);
            _info.shouAnim.gameObject.SetActive(false);
            _info.buttonAssist.gameObject.SetActive(false);
            if (_guideLockEnemy != null)
            {
                _guideLockEnemy.SetDone();
                _guideLockEnemy = null;
            }
            HideMessage();
        }
        #endregion

        #region 等待敌人死亡
        // 显示『等待敌人死亡』
        public IEnumerator ShowWaitEnemyDead()
        {
            // Shows nothing. Update completes this handle once every enemy group is empty.
            _guideWaitEnemyDead = new AsyncOperation();
            return _guideWaitEnemyDead;
        }
        // 隐藏『等待敌人死亡』
        public void HideWaitEnemyDead()
        {
            if (_guideWaitEnemyDead != null)
            {
                _guideWaitEnemyDead.SetDone();
                _guideWaitEnemyDead = null;
            }
        }
        #endregion

        #region 游戏图片教学结束
        public IEnumerator ShowLogoAnim()
        {
            // The handle completes when the UIYindaojieshu panel reports that its hide animation
            // has finished.
            _guideShowLogoAnim = new AsyncOperation();

            var ui = UIYindaojieshu.Create();
            ui.onAnimHideFinish = HideLogoAnim;
            ui.Show();
            return _guideShowLogoAnim;
        }

        public void HideLogoAnim()
        {
            if (_guideShowLogoAnim != null)
            {
                _guideShowLogoAnim.SetDone();
                _guideShowLogoAnim = null;
            }
        }
        #endregion

        #region 主角命的魂
        public IEnumerator ShowGuideEatNearHun(string msg)
        {
            // Returns null without starting a step when ScanHun finds nothing within
            // rangeToMeetHun of the captain.
            var hun = LSInfluenceManager.ScanHun(_captain, rangeToMeetHun);
            if (!hun)
                return null;
            ShowMessage(msg, false);
            var guideShouPos = hun.transform.position;

            // Passes isUI as false, so ShowShou converts the hun's world position into UI space.
            ShowShou(guideShouPos, false);

            _guideShowGuideEatNearHun = new AsyncOperation();
            return _guideShowGuideEatNearHun;
        }

        /// <summary>
        /// Moves the finger animation and buttonAssist to worldPos. Unless isUI is true, it first
        /// converts the position from world to UI coordinates.
        /// </summary>
        void ShowShou(Vector3 worldPos, bool isUI)
        {
            if (!isUI)
                worldPos = Manager.GetUI<BattleLSUI>().TranformWorldPos(worldPos);
            _info.shou.position = worldPos;
            _info.shouAnim.gameObject.SetActive(true);
            _info.shouAnim.Stop();
            _info.shouAnim.Play("yindao_shouzhi");

            _info.buttonAssist.position = worldPos;
            _info.buttonAssist.gameObject.SetActive(true);
        }

        void HideShou()
        {
            _info.shouAnim.gameObject.SetActive(false);
            _info.buttonAssist.gameObject.SetActive(false);
        }


        // 隐藏『主角命的魂』
        public void HideShowGuideEatNearHun()
        {
            HideMessage();
            if (_guideShowGuideEatNearHun != null)
            {
                _guideShowGuideEatNearHun.SetDone();
                _guideShowGuideEatNearHun = null;
            }
            if (_xftMubiaodian != null)
            {
                Pools.DespawnParticle(_xftMubiaodian);
                _xftMubiaodian = null;
            }

            HideShou();
        }
        #endregion

        #region 箭头
        void UpdateJiantouPos()
        {
            // Moves _jiantou onto the captain and rotates it about z by atan2 of the offset minus
            // 90 degrees, which points its local +y axis at the target. Example: a target straight
            // to the right gives atan2 of 0, so the rotation is -90 degrees.
            if (_jiantou && _jiantou.gameObject.activeSelf && _captain)
            {
                _jiantou.position = _captain.transform.position;
                var direct = _jiantouTarget - _jiantou.localPosition;
                _jiantou.localEulerAngles = new Vector3(0, 0, Mathf.Atan2(direct.y, direct.x) * Mathf.Rad2Deg - 90);
            }
        }

        public void ShowJiantou(Vector3 pos)
        {
            // Instantiated once under the battle scene's bg_anim1 and kept for later steps.
            if (!_jiantou )
            {
                var parent = Manager.GetScene<BattleLSScene>().bg_anim1.transform;
                var jiantou = Pools.InstantiateUI(BattleLSScene.ui_yindao_jiantou, parent);
                _jiantou = jiantou;
                jiantou.ResetLocal();
            }

            _jiantou.gameObject.SetActiveIfNot(true);
            // Converts pos into the parent's local space so UpdateJiantouPos can compare it with
            // _jiantou.localPosition every frame.
            _jiantouTarget = _jiantou.parent.InverseTransformPoint(pos);
            UpdateJiantouPos();
        }

        public void HideJiantou()
        {
            if (_jiantou)
                _jiantou.gameObject.SetActiveIfNot(false);
        }

        public void AddGongjiShouzhiTip()
        {
            // 重设父结点
            var attackButtonNode = _manager.uiZhandou.info.transFormationButton;
            var guideShouPos = attackButtonNode.position;
            _info.shou.position = guideShouPos;
            _info.shouAnzhu.gameObject.SetActive(true);
            _info.shouAnzhu.parent = attackButtonNode;
            _manager.uiZhandou.info.guideShouzhiTip = _info.shouAnzhu;
        }

        public void RemoveGongjiShouzhiTip()
        {
            if (_manager.uiZhandou.info.guideShouzhiTip)
                _manager.uiZhandou.info.guideShouzhiTip.gameObject.SetActive(false);
        }
        #endregion

        #region Y教学结束手指图，适用于多个教程步骤每步隐藏界面的情形
        // 显示战斗教学结束界面
        public IEnumerator ShowZhandouYindaoPanel(string name)
        {
            // The handle is local and is finished only by the panel's hide callback. No Hide
            // method in this class can complete it.
            var guideShowLogoAnim = new AsyncOperation();
            var ui = UIZhandouYindao.Create(name);
            ui.onAnimHideFinish = ()=>
            {
                guideShowLogoAnim.SetDone();
            };
            ui.Show();
            return guideShowLogoAnim;
        }
        #endregion

        #region 遮罩
        private void ShowGuideMessage()
        {

        }

        private void HideGuideMessage()
        {

        }
        #endregion

        UIGuideSwallow _guideMessage;
        UIGuideButton _guideButton;
        public void ShowBg()
        {
            // ShowButtonLimit draws onto this overlay and returns null if it has not been created.
            _guideMessage = UIGuideSwallow.Create();
            _guideMessage.Show();
        }

        public void HideBg()
        {
            if (_guideMessage != null)
                _guideMessage.Hide();
            // The reference is cleared even when nothing was shown, so a later ShowButtonLimit
            // needs ShowBg again.
            _guideMessage = null;
        }

        #region 遮罩
        /// <summary>
        /// Pending while a limited button is shown, and completed when the copied button is
        /// clicked.
        /// </summary>
        AsyncOperation _guideLimitButton;
        // 只显示某个按钮
        public IEnumerator ShowButtonLimit(string name, string msg, UIMainGuide.Anchor hor, UIMainGuide.Anchor ver, UIMainGuide.MsgType msgType, bool showFinger)
        {
            // Looks up an enabled UIGuideButton registered under name. It returns null if none is
            // found or if ShowBg has not run.
            _guideButton = UIGuideButton.Find(name);
            if (!_guideButton)
            {
                Debugger.Log("button not found. name = " + name);
                return null;
            }
            if (!_guideMessage)
            {
                Debugger.Log("need show bg.");
                return null;
            }
            var msgPos = _guideButton.guidePos;
            var node = _guideButton.transform;
            var guideNode = _guideButton.guideNode;

            UIMainGuide.SetMessage(_guideMessage.info, msgPos.gameObject, msg, hor, ver, msgType);

            // Duplicates the button's guideNode onto the overlay at the same world position, so
            // the player sees and taps the copy above the mask.
            var copy = Pools.InstantiateUI(guideNode);
            copy.parent = _guideMessage.transform;
            copy.position = guideNode.position;
            var button = copy.GetComponentInChildren<BoxCollider>();
            // Clicking the copy completes the step and destroys the copy. Only in finger mode is
            // the original button's OnClick also invoked.
            UIEventListener.Get(button.gameObject, true).onClick = go =>
            {
                HideLimitButton();
                copy.gameObject.SetActive(false);
                Destroy(copy.gameObject);

                if (showFinger)
                    _guideButton.SendMessage("OnClick");
            };

            if (showFinger)
            {
                var guide = _guideMessage.info;
                guide.shou.position = msgPos.position;
                guide.shou.gameObject.SetActive(true);
                guide.shouAnim.Play("yindao_shouzhi");
            }
            else
            {
                // Without the finger, the collider is enlarged to float.MaxValue so a tap anywhere
                // ends the step. Its UIButtonColor, if present, is disabled.
                button.size = new Vector3(float.MaxValue, float.MaxValue);

                var buttonColor = button.GetComponent<UIButtonColor>();
                if (buttonColor)
                    buttonColor.enabled = false;
            }

            _guideLimitButton = new AsyncOperation();
            return _guideLimitButton;
        }

        void HideLimitButton()
        {
            if (_guideLimitButton != null)
            {
                _guideLimitButton.SetDone();
                _guideLimitButton = null;
            }
        }
        #endregion
    }
}
