/*
 * Provides the step helpers that the guide scripts are built from, along with the scripts
 * themselves. Blocking helpers return a UIGuide enumerator for the caller to yield, so they need
 * the _guide set by a running guide coroutine. Non-blocking helpers flip manager or network flags
 * or show a timed UIGuideMessage. Spawning helpers place resource balls and a scripted enemy group
 * relative to the controlled captain, spreading each batch over about half a second. A separate
 * scene arrow is created once, retargeted on simulate steps and posed on visual frames, while the
 * two event scripts map each GuideType to its messages or steps.
 */
using obneto.game.model;
using obneto.game.tcp.pro;
using Lockstep;
using msgmodel;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 新手引导
    /// </summary>
    public partial class LSBattleGuide : BehaviourHelper
    {
        //--------------------- 方法 ---------------------
        /// <summary>
        /// 召唤杯国王
        /// </summary>
        protected IEnumerator SpawnHero()
        {
            // Yields one frame at a time until the manager holds at least one group, so the
            // opening continues only once a controlled group exists.
            _manager.AutoSpawn();
            while (_manager.groupCtrls._Count <= 0)
            {
                yield return null;
            }
        }
        /// <summary>
        /// 展示消息
        /// </summary>
        protected IEnumerator ShowMessage(string msg)
        {
            // Any non-blocking message still on screen is hidden first so it does not overlap the
            // locked one. The returned enumerator is not started here; the caller yields it.
            if (_lastNoLockGuideMessage)
            {
                _lastNoLockGuideMessage.Hide();
                _lastNoLockGuideMessage = null;
            }
            return _guide.ShowMessage(msg, true);
        }
        /// <summary>
        /// 展示消息并不锁定界面
        /// </summary>
        protected void ShowMessageNoLock(string msg, float time)
        {
            // Only one non-blocking message exists at a time; a new one replaces the last.
            if (_lastNoLockGuideMessage)
            {
                _lastNoLockGuideMessage.Hide();
                _lastNoLockGuideMessage = null;
            }

            // Needs no _guide and returns at once, so event steps built from it end immediately
            // and the simulation resumes.
            var message = UIGuideMessage.Create();
            message.Show();
            message.ShowMessage(msg, time);
            _lastNoLockGuideMessage = message;
        }
        /// <summary>
        /// 引导移动
        /// </summary>
        protected IEnumerator GuideMove(string msg, float x, float y, float time)
        {
            return _guide.ShowGuideMove(msg, x, y, time);
        }
        /// <summary>
        /// 引导点击
        /// </summary>
        protected IEnumerator GuideClick(string msg, float x, float y, float time)
        {
            return _guide.ShowGuideClick(msg, x, y, time);
        }
        /// <summary>
        /// 战士出现特效
        /// </summary>
        protected void SpawnHeroAppearEffect()
        {
            // BornX goes on x and BornY on z, with y on the ground at 0.
            Vector3 pos = new Vector3(BornX, 0, BornY);
            Pools.SpawnParticleAutoInCamera(BattleLSScene.xft_guowang_chuxian, pos);
        }
        /// <summary>
        /// 小兵出现特效
        /// </summary>
        protected void SpawnHunAppearEffect(Vector3 pos)
        {
            // pos.x and pos.y form an offset from the captain, which
            // HunCreator.GetWalkablePosFromDirect turns into a walkable point. For example, the
            // opening's (3, 0) aims 3 units along x from the captain.
            Vector2d walkablePos = HunCreator.GetWalkablePosFromDirect(_captain.Body.Position, new Vector2d(pos.x, pos.y));
            Pools.SpawnParticleAutoInCamera(BattleLSScene.xft_hun_chuxian, walkablePos.ToVector3(0));
        }
        /// <summary>
        /// 曾引导吃豆
        /// </summary>

        protected IEnumerator GuideEatHun(string msg, string unitId, Vector3 pos)
        {
            // Created from the same captain position and offset that SpawnHunAppearEffect uses.
            // The guide then points at the new ball's transform position.
            var agent = HunCreator.Create(_captain.Body.Position, new Vector2d(pos.x, pos.y));
            return _guide.ShowGuideEatHun(msg, agent.transform.position);
        }
        /// <summary>
        /// 引导移动到
        /// </summary>
        protected IEnumerator GuideMovePos(string msg, float x, float y, float shoux, float shouy, float time)
        {
            return _guide.ShowGuideMovePos(msg, x, y, shoux, shouy, time);
        }
        /// <summary>
        /// 生成小兵
        /// </summary>
        protected IEnumerator GuideCreateHun(float x, float y)
        {
            // Only the child local positions of the loaded layout are read. Their x and y become
            // offsets around captainPos + (x, y).
            var hunPosesObj = Pools.Load(BattleLSScene.guide_wangguan) as GameObject;
            var hunPosesTrans = hunPosesObj.transform;
            // Captured once, so captain movement during the spawn does not shift the layout; both
            // locals hold the same value.
            var walkablePos = _captain.Body.Position;
            var captainPos = _captain.Body.Position;
            var offsetPos = new Vector2d(x, y);
            // Keeps the whole batch near 0.5 s: for example, 10 children wait 0.05 s between
            // spawns. With no children the loop never runs.
            var wait = new WaitForSeconds(.5f / hunPosesTrans.childCount);

            for (int i = 0, count = hunPosesTrans.childCount; i < count; i++)
            {
                var trans = hunPosesTrans.GetChild(i);
                var pos = trans.localPosition;
                var center = captainPos + offsetPos + new Vector2d(pos.x, pos.y);
                // Each ball is created from the captured captain position in the direction of its
                // layout point.
                var agent = HunCreator.Create(walkablePos, center - walkablePos);
                // 摄像机会变动 渲染器也会变动 这些都对摆放的魂造成影响
                agent.widgetVisible.enabled = false;
                agent.widgetVisible.SetAcitve(true);
                yield return wait;
            }
        }
        /// <summary>
        /// 曾引导吃豆
        /// </summary>
        protected IEnumerator GuideEatHunOver(string msg, float time = 0)
        {
            return _guide.ShowGuideEatHunOver(msg, time);
        }

        /// <summary>
        /// 生成引导敌人
        /// </summary>
        protected IEnumerator GuideCreateEnemy(float x, float y)
        {
            // The layout has two levels. Each child supplies a block offset, and each grandchild
            // supplies a unit position inside that block; the two are added together.
            var heroPoesObj = Pools.Load(BattleLSScene.guide_zhenxing) as GameObject;
            var heroPoesTrans = heroPoesObj.transform;
            var centerPos = _captain.Body.Position + new Vector2d(x, y);

            var infos = new List<CreateInfo>();
            for (int i = 0; i < heroPoesTrans.childCount; i++)
            {
                var hunTrans = heroPoesTrans.GetChild(i);
                var sizePos = hunTrans.localPosition;

                for (int j = 0; j < hunTrans.childCount; j++)
                {
                    var herouTrans = hunTrans.GetChild(j);
                    Vector3 pos = sizePos + herouTrans.localPosition;

                    // 御龙群的单位只能是某几个兵种
                    var name = herouTrans.name;
                    // Prefixes are tested in order. A child named gong1 becomes 弓箭手, and any
                    // unmatched name falls through to 骑士.
                    if (name.StartsWith("fa"))
                    {
                        name = "法师";
                    }
                    else if (name.StartsWith("gong"))
                    {
                        name = "弓箭手";
                    }
                    else if (name.StartsWith("guo"))
                    {
                        name = "队长";
                    }
                    else
                    {
                        name = "骑士";
                    }

                    // Every scripted enemy is level 1 and faces the rotation of (-1, 0).
                    infos.Add(new CreateInfo()
                    {
                        pos = centerPos + new Vector2d(pos.x, pos.y),
                        rot = new Vector2d(-1, 0).ToRotation(),
                        unit = ProtoItemManager.getIItem<IUnit>(name),
                        level = 1
                    });
                }
            }

            // The captain position is the walkable origin that each enemy is placed from.
            yield return StartCoroutine(CreateGroupCtrl(infos, _captain.Body.Position));
        }
        /// <summary>
        /// 生成组
        /// </summary>
        protected IEnumerator CreateGroupCtrl(List<CreateInfo> infos, Vector2d walkablePos)
        {
            var groupParam = new CommandGroupCreate();
            // Name, skin, king list, soldier list and battle group all come from the LSData guide
            // helpers. curGroupIndex is whatever GetBatGroupGuide returns.
            groupParam.name = LSData.RandomGroupName(true);
            groupParam.skinId = LSData.DefaultISkinId();
            LSData.GetKingListGuide(groupParam.kingList, groupParam.kingListLv);
            LSData.GetSoldiersGuide(groupParam.soldierList, groupParam.soldierListLv);
            groupParam.curGroupIndex = LSData.GetBatGroupGuide(groupParam.bat_group, groupParam.kingList, groupParam.soldierList);

            // The locally generated uid also picks the group colour.
            var uid = LSBattleManager.instance.GenLocalUID();
            var groupCtrl = new GroupCtrl(uid);
            groupCtrl.InitParam(groupParam, LSData.GetColor(uid));
            groupCtrl.InitializeGroup();
            // The group is registered with the manager before any of its heroes is created.
            _manager.AddGroupCtrl(groupCtrl);

            yield return StartCoroutine(CreateHeroAgents(groupCtrl, infos, walkablePos));
        }
        /// <summary>
        /// 生成英雄代理
        /// </summary>
        protected IEnumerator CreateHeroAgents(GroupCtrl groupCtrl, List<CreateInfo> infos, Vector2d walkablePos)
        {
            // The same spread as GuideCreateHun: the whole list takes about 0.5 s, and an empty
            // list creates nothing.
            var wait = new WaitForSeconds(.5f / infos.Count);
            for (int i = 0, count = infos.Count; i < count; i++)
            {
                var info = infos[i];
                // Each position is resolved from walkablePos toward info.pos rather than used as
                // is.
                var pos = _manager.GetWalkablePosFromDirect(walkablePos, info.pos - walkablePos);// 我们只能在群聚中心保证状态
                var agent = HeroCreator.Create(groupCtrl, pos, info.unit, info.level, 4, HeroBornType.Born);
                agent.Body.Rotation = info.rot;
                yield return wait;
            }
        }
        /// <summary>
        /// 引导阵形
        /// </summary>
        protected IEnumerator GuideFormation(string msg, float time)
        {
            return _guide.ShowGuideFormation(msg, time);
        }
        /// <summary>
        /// 关闭伤害
        /// </summary>
        protected void CloseCanDamage()
        {
            _manager.canDamage = false;
        }
        /// <summary>
        /// 开启伤害
        /// </summary>
        protected void OpenCanDamage()
        {
            _manager.canDamage = true;
        }
        /// <summary>
        /// 开启移动
        /// </summary>
        protected void OpenMove()
        {
            _guide.canMove = true;
        }
        /// <summary>
        /// 取消移动
        /// </summary>
        protected void CloseMove()
        {
            // Also cancels the current touch, so a drag in progress stops when movement is closed.
            _guide.canMove = false;
            _guide.CancelTouch();
        }
        /// <summary>
        /// 开启攻击
        /// </summary>
        protected void OpenAttack()
        {
            _manager.guideCanAttack = true;
        }
        /// <summary>
        /// 取消攻击
        /// </summary>
        protected void CloseAttack()
        {
            _manager.guideCanAttack = false;
        }
        /// <summary>
        /// 暂停模拟
        /// </summary>
        protected void PauseSimulate()
        {
            // Only sets the LSNetwork flag. DoDoGuide_Event pairs this with ResumeSimulate, and
            // the time-up branch of OnSimulate calls it on its own.
            LSNetwork.instance.pauseSimulate = true;
        }
        /// <summary>
        /// 开启模拟
        /// </summary>
        protected void ResumeSimulate()
        {
            LSNetwork.instance.pauseSimulate = false;
        }

        /// <summary>
        /// 引导集火
        /// </summary>
        protected IEnumerator GuideLockEnemy(string msg)
        {
            // Passes no target; ExtendGuideLockEnemy passes the tracked captain instead.
            return _guide.ShowGuideLockEnemy(msg, null);
        }
        /// <summary>
        /// 等待敌人死亡
        /// </summary>
        protected IEnumerator WaitEnemyDead()
        {
            return _guide.ShowWaitEnemyDead();
        }
        /// <summary>
        /// 展示标志动画
        /// </summary>
        protected IEnumerator ShowLogoAnim()
        {
            return _guide.ShowLogoAnim();
        }
        /// <summary>
        /// 技能引导
        /// </summary>
        protected IEnumerator ShowGuideSkill(string msg)
        {
            // Cooldowns are cleared before the guide, so the skill can be used as soon as it is
            // prompted.
            _groupCtrl.ClearCDInGuide();
            return _guide.ShowGuideSkill(msg);
        }
        /// <summary>
        /// 展示提示
        /// </summary>
        protected void ShowTip(string msg)
        {
            // The key is localized through LSData.Local and shown without blocking.
            _manager.uiZhandou.ShowMessage(LSData.Local(msg));
        }
        /// <summary>
        /// 吃掉附近的魂
        /// </summary>
        protected IEnumerator ShowGuideEatNearHun(string msg)
        {
            return _guide.ShowGuideEatNearHun(msg);
        }
        /// <summary>
        /// 引导集火
        /// </summary>
        protected IEnumerator ExtendGuideLockEnemy(string msg)
        {
            // _lastFightCaptain is the enemy captain that kept the engagement count running in
            // OnSimulate.
            return _guide.ShowGuideLockEnemy(msg, _lastFightCaptain);
        }
        /// <summary>
        /// 展示引导箭头
        /// </summary>
        protected void ShowJiantou(float x, float y)
        {
            // This arrow belongs to the UIGuide and sits at a fixed offset from the captain's
            // current transform, with x on world x and y on world z. It is separate from the scene
            // arrow below.
            _guide.ShowJiantou(_captain.transform.position + new Vector3(x, 0, y));
        }
        /// <summary>
        /// 隐藏引导箭头
        /// </summary>
        protected void HideJiantou()
        {
            _guide.HideJiantou();
        }
        /// <summary>
        /// 添加集火提示
        /// </summary>
        protected void AddGongjiShouzhiTip()
        {
            _guide.AddGongjiShouzhiTip();
        }
        /// <summary>
        /// 移除集火提示
        /// </summary>
        protected void RemoveGongjiShouzhiTip()
        {
            _guide.RemoveGongjiShouzhiTip();
        }
        /// <summary>
        /// 显示战斗界面引导
        /// </summary>
        protected IEnumerator ShowZhandouYindaoPanel(string name)
        {
            return _guide.ShowZhandouYindaoPanel(name);
        }
        /// <summary>
        /// 显示新手引导按钮限制
        /// </summary>
        protected IEnumerator ShowButtonLimit(string name, string msg, UIMainGuide.Anchor hor, UIMainGuide.Anchor ver, UIMainGuide.MsgType msgType, bool showFinger)
        {
            return _guide.ShowButtonLimit(name, msg, hor, ver, msgType, showFinger);
        }
        /// <summary>
        /// 显示背景
        /// </summary>
        protected void ShowBg()
        {
            _guide.ShowBg();
        }
        /// <summary>
        /// 隐藏背景
        /// </summary>
        protected void HideBg()
        {
            _guide.HideBg();
        }


        #region 箭头

        private void UpdateJiantouPos()
        {
            // Does nothing until ShowJiantou() has created the scene arrow.
            if (!_jiantou)
            {
                return;
            }

            // The arrow is hidden rather than left pointing at nothing, for example when no other
            // group is active.
            if (!_captain || !_jiantouTarget)
            {
                LSUtility.SetActiveIfNot(_jiantou.gameObject, false);
                return;
            }

            LSUtility.SetActiveIfNot(_jiantou.gameObject, true);
            _jiantou.position = _captain.transform.position;
            var diff = _jiantouTarget.transform.localPosition - _jiantou.localPosition;
            // The angle is measured from the x-axis and then rotated by -90 degrees. A target
            // straight along +y gives 0 degrees; one along +x gives -90.
            _jiantou.localEulerAngles = new Vector3(0, 0, Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg - 90);
        }

        private void UpdateJianTouTarget()
        {
            if (!_jiantou)
            {
                return;
            }

            if (!_captain)
            {
                return;
            }

            Vector2d pos = _captain.Body.Position;
            var groupCtrls = _manager.groupCtrls;
            long minRange = long.MaxValue;
            // Cleared first, so a pass that finds no candidate leaves the arrow hidden.
            _jiantouTarget = null;
            // Walks the slots up to PeakCount and skips unallocated ones. Because the comparison
            // is a strict <, the lowest-index group wins on equal distance.
            for (int i = 0, count = groupCtrls.PeakCount; i < count; i++)
            {
                if (!groupCtrls.arrayAllocation[i])
                {
                    continue;
                }

                var single = groupCtrls[i];
                // 不是自己控制的，并且激活，获取距离
                if (!single.inControl && single.isActive)
                {
                    long range = pos.FastDistance(single.captain.Body.Position);
                    if (range < minRange)
                    {
                        minRange = range;
                        _jiantouTarget = single.captain;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 展示箭头
        /// </summary>
        public void ShowJiantou()
        {
            // Instantiated once under the scene's bg_anim1 and then reused; later calls only
            // update its pose.
            if (!_jiantou)
            {
                var parent = Manager.GetScene<BattleLSScene>().bg_anim1.transform;
                var go = Pools.InstantiateUI(BattleLSScene.ui_yindao_jiantou, parent);
                go.ResetLocal();
                _jiantou = go;
            }
            // Posed immediately rather than waiting for the next visual frame.
            UpdateJiantouPos();
        }

        //--------------------- 新手引导流程 ---------------------
        /// <summary>
        /// 新手战斗引导开场
        /// </summary>
        protected IEnumerator DoGuide_Newhand_Start()
        {
            // Each completed stage is marked with a TDGA.BeginEndMission call carrying its own
            // label.
            TDGA.BeginEndMission("1-战斗引导开始");
            yield return new WaitForSeconds(0.5f);
            SpawnHeroAppearEffect();
            yield return new WaitForSeconds(0.4f);
            yield return StartCoroutine(SpawnHero());
            yield return new WaitForSeconds(0.5f);

            TDGA.BeginEndMission("1-1-指挥官说话");
            yield return ShowMessage("欢迎进入_新引导");
            yield return ShowMessage("基础的事情_新引导");
            TDGA.BeginEndMission("1-2-指挥官说话完成");

            yield return GuideMovePos("摇杆移动_新引导", 4, 1, -470, -195, 15);
            TDGA.BeginEndMission("2-摇杆引导完成");

            yield return ShowMessage("如何召唤小兵_新引导");
            // The same offset is used for the appear effect and the ball, so the ball appears
            // where the effect played.
            var hunPos = new Vector3(3, 0);
            SpawnHunAppearEffect(hunPos);
            yield return new WaitForSeconds(0.4f);
            yield return GuideEatHun("准备召唤_新引导", "步兵", hunPos);
            yield return ShowMessage("召唤了刺客_新引导");
            TDGA.BeginEndMission("3-召唤小兵引导完成");

            yield return new WaitForSeconds(0.4f);
            yield return ShowMessage("更多刺客_新引导");
            TDGA.BeginEndMission("4-组建刺客军团引导");

            // The same offset places the ball layout and the UIGuide arrow that points toward it.
            float offsetX = 4;
            float offsetY = 0;
            yield return StartCoroutine(GuideCreateHun(offsetX, offsetY));
            ShowJiantou(offsetX, offsetY);
            yield return GuideEatHunOver("好多资源球_新引导", 6);
            HideJiantou();
            TDGA.BeginEndMission("5-好多资源球引导");

            yield return ShowMessage("军团完成_新引导");
            TDGA.BeginEndMission("6-军团组建引导完成");

            yield return ShowLogoAnim();
            ShowTip("目标提示_新引导");
            TDGA.BeginEndMission("7-战前引导结束");

            // 开始引导战斗
            _manager.inCtrlCanBeHurt = true;
            // Set together with the battle start: the controlled group can now be hurt, and the
            // inCtrlDamageToOneBlood flag is on.
            _manager.inCtrlDamageToOneBlood = true;
            // The battle lasts the scene's battleTime seconds with playerMax - 1 AutoSpawn calls.
            // This call also sets guideManagerRunSimulate, so the triggers in OnSimulate start
            // running.
            StartGuideBattle(LSBattleManager.iScene.battleTime, LSBattleManager.iScene.playerMax - 1);
            // When this returns, DoDoGuide_Start hides the UIGuide and arms the event handlers.
            ShowJiantou();
        }

        /// <summary>
        /// 新手战斗事件引导
        /// </summary>
        protected IEnumerator DoGuide_Newhand_Event(GuideType type)
        {
            // Non-blocking cases end the coroutine at once, so DoDoGuide_Event resumes the
            // simulation right away. Only the 交战时集火引导 and 濒死时技能引导 cases keep it paused while their
            // steps run. Types without a case end immediately.
            switch (type)
            {
                case GuideType.遇敌时列阵引导:
                    TDGA.BeginEndMission("阵形引导激活");
                    ShowMessageNoLock("遇敌布阵提示_新引导", 5);
                    // The button hidden at setup becomes visible at the first enemy sighting.
                    _manager.uiZhandou.SetGongjiVisible(true);
                    AddGongjiShouzhiTip();
                    break;
                case GuideType.交战时集火引导:
                    TDGA.BeginEndMission("集火引导激活");
                    RemoveGongjiShouzhiTip();
                    ShowMessageNoLock("集火说明_新引导", 4);
                    // Waits for the lock-enemy guide on the tracked captain, with an empty
                    // message.
                    yield return ExtendGuideLockEnemy(string.Empty);
                    break;
                case GuideType.兵种升级时引导:
                    TDGA.BeginEndMission("兵种升级引导激活");
                    ShowMessageNoLock("兵种升级说明_新引导", 5);
                    break;
                case GuideType.濒死时技能引导:
                    TDGA.BeginEndMission("技能引导激活");
                    yield return ShowMessage("技能提示_新引导");
                    yield return new WaitForSeconds(0.2f);
                    // The skill button is shown after the locked message and a 0.2 s pause, then
                    // the skill guide runs.
                    _manager.uiZhandou.SetJinengVisible(true);
                    RemoveGongjiShouzhiTip();
                    yield return ShowGuideSkill("技能使用_新引导");
                    break;
                case GuideType.击杀指挥官:
                    TDGA.BeginEndMission("击杀指挥官引导激活");
                    ShowMessageNoLock("击杀指挥官_新引导", 5);
                    break;
                case GuideType.遇见新兵种:
                    // Only this unit id shows a message. For other ids nothing is shown, yet the
                    // tip is still marked as shown because StartExtendGuide returned true.
                    if (newIUnit.id == "队长-导弹")
                    {
                        ShowMessageNoLock("队长-导弹_国王引导", 5);
                    }
                    break;
            }
        }

        /// <summary>
        /// 局内战斗事件引导
        /// </summary>
        protected IEnumerator DoGuide_Battle_Event(GuideType type)
        {
            // 首次自由模式提示技能
            if (freeModeBatTimes == 0 && type == GuideType.濒死时技能引导)
            {
                // With freeModeBatTimes at 0 the skill hint appears; the step then continues to
                // the type checks below.
                ShowMessageNoLock("技能提示正式战斗_新引导", 5);
            }

            if (type == GuideType.遇见新兵种)
            {
                // Ids not listed here show nothing but are still marked as shown by OnSimulate.
                switch (newIUnit.id)
                {
                    case "弓箭手":
                        ShowMessageNoLock("弓箭手_兵种引导", 5);
                        break;
                    case "骑士":
                        ShowMessageNoLock("骑士_兵种引导", 5);
                        break;
                    case "蛮兵":
                        ShowMessageNoLock("蛮兵_兵种引导", 5);
                        break;
                    case "法师":
                        ShowMessageNoLock("法师_兵种引导", 5);
                        break;
                    case "斧头兵":
                        ShowMessageNoLock("斧头兵_兵种引导", 5);
                        break;
                    case "炮车":
                        ShowMessageNoLock("炮车_兵种引导", 5);
                        break;
                }
            }
            else if (type == GuideType.弹出战斗死亡界面)
            {
                // The background stays up across both locked steps, which target the same button,
                // and is hidden after the second.
                ShowBg();
                yield return ShowButtonLimit("列表_步兵", "复活介绍_新引导", UIMainGuide.Anchor.Horizontal_RightL, UIMainGuide.Anchor.Vertical_Center, UIMainGuide.MsgType.Msg_Lock, false);
                yield return ShowButtonLimit("列表_步兵", "复活换骑兵_新引导", UIMainGuide.Anchor.Horizontal_RightL, UIMainGuide.Anchor.Vertical_Center, UIMainGuide.MsgType.Msg_Lock, false);
                HideBg();
            }
        }
    }
}
