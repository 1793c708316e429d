/*
 * Drives one AI-controlled group on top of a behavior tree. Initialize binds it to a GroupCtrl,
 * resets every timer and cache, hooks the group's eat and kill events to emoji rolls and enables
 * bTree; Deactivate undoes these steps. The tree's condition and action tasks call the Need* and
 * Get* queries. These gate on the group being alive, on frame-based cooldowns and on scores from
 * the IAi config, then scan for targets through LSInfluenceManager. Scan results are cached per
 * lockstep frame, so several tasks asking in the same frame share one scan. OnSimlate runs the
 * captain-skill logic and then the formation step whenever it is called.
 */
using BehaviorDesigner.Runtime;
using Lockstep;
using msgmodel;
using System;
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// Ai控制器.
    /// </summary>
    public class Ai : MonoBehaviour
    {
        private GroupCtrl _groupCtrl;
        /// <summary>
        /// Per-group AI config, taken from the group in Initialize; every threshold, rate, range
        /// and interval used below is read from it.
        /// </summary>
        private obneto.game.model.IAi _iAi;
        /// <summary>
        /// Cached manager singleton, used to send emoji, skill, movement and other commands for
        /// this group.
        /// </summary>
        private LSBattleManager _manager;

        /// <summary>
        /// Enabled as the last step of Initialize and disabled in Deactivate.
        /// </summary>
        public BehaviorTree bTree;

        /// <summary>
        /// Groups the ctrl.
        /// </summary>
        public GroupCtrl groupCtrl
        {
            get { return _groupCtrl; }
        }

        /// <summary>
        /// Must run before the tree starts. It sets every frame cache to -1 and every cooldown back
        /// to its start value, so nothing from an earlier binding carries over. It then registers
        /// the event handlers and enables bTree last, so tasks only run once the group is bound.
        /// </summary>
        public void Initialize (GroupCtrl groupCtrl) {
            _manager = LSBattleManager.instance;
            _groupCtrl = groupCtrl;
            _iAi = _groupCtrl.iAi;

            _lastEscapeFrame = -1;
            _lastEscapeAgent = null;
            _lastFightFrame = -1;
            _lastFightAgent = null;
            _lastSeekFrame = -1;
            _lastSeekAgent = null;
            _nextSeekFrame = 0;
            _lastMustEatFrame = -1;
            _lastMustEatAgent = null;
            _lastNeedEatHunFrame = -1;
            _lastNeedEatHun = null;

            _nextFightFrame = 0;
            _nextEscapeFrame = 0;
            _lastNeedSeek = false;
            _lastNeedSeedFrame = -1;
            _lastNeedEscape = false;
            _lastNeedEscapeFrame = -1;
            _nextSkillRateFrame = -1;

            _nextFomationFrame = -1;
            _nextFomationCloseFrame = -1;
            _openFomation = -1;
            _lastFormation = FormationType.Bottom;

            _seekKing = false;

            // The handler delegates are created once per component and reused, so Deactivate
            // removes the same objects that Initialize added, and rebinding allocates no new
            // delegates.
            if (_OnGroupEatHun == null) {
                _OnGroupEatHun = OnGroupEatHun;
                _OnGroupAddKillHeroCount = OnGroupAddKillHeroCount;
            }

            _groupCtrl.onEatHun.Add(_OnGroupEatHun);
            _groupCtrl.onAddKillHeroCount.Add(_OnGroupAddKillHeroCount);

            bTree.EnableBehavior();
        }

        /// <summary>
        /// Handlers are removed before _groupCtrl is cleared, because removal goes through the
        /// group. Afterwards isActive is false, so most queries return false, null or 0.
        /// </summary>
        public void Deactivate () {
            _groupCtrl.onEatHun.Remove(_OnGroupEatHun);
            _groupCtrl.onAddKillHeroCount.Remove(_OnGroupAddKillHeroCount);

            _groupCtrl = null;
            _iAi = null;

            bTree.DisableBehavior();
        }

        /// <summary>
        /// Skill logic runs before the formation step; both are private and are reached only from
        /// here.
        /// </summary>
        public void OnSimlate () {
            UpdateSkillLogic();
            UpdateFormation();
        }

        /// <summary>
        /// 是否是存活的Ai
        /// </summary>
        public bool isActive {
            // A group with zero heroes counts as dead even if its controller is still active; most
            // queries below check this first.
            get { return _groupCtrl != null && _groupCtrl.isActive && _groupCtrl.heroCount > 0; }
        }

        /// <summary>
        /// The captain.
        /// </summary>
        public HeroAgent captain {
            get { return _groupCtrl.captain; }
        }

        public Lockstep.Vector2d captainPos {
            get {
                // An inactive group yields a fixed constant position instead of reading a captain
                // that may no longer exist.
                if (!isActive) {
                    return new Lockstep.Vector2d(140737488355327L, 140737488355327L);
                }

                return _groupCtrl.captain.Body.Position;
            }
        }

        /// <summary>
        /// 战力.
        /// </summary>
        public int battleNum {
            get {
                // Returns 0 when the group is inactive, so the filters that scale bounds by
                // ai.battleNum get zero bounds.
                if (!isActive) {
                    return 0;
                }

                return _groupCtrl.battleNum;
            }
        }

        private System.Action _OnGroupEatHun;
        private System.Action _OnGroupAddKillHeroCount;

        private void OnGroupEatHun () {
            SendEmoji(_iAi.findHunEmojiRate);
        }

        private void OnGroupAddKillHeroCount () {
            SendEmoji(_iAi.killEmojiRate);
        }

        public void OnGroupFighting () {
            SendEmoji(_iAi.fightEmojiRate);
        }

        public void OnGroupEscaping () {
            SendEmoji(_iAi.escapeEmojiRate);
        }

        /// <summary>
        /// 客户端发送表情.
        /// </summary>
        public void SendEmoji (long rand) {
            // The GetRandomOne value is compared against the given rate, so a larger rate sends
            // the emoji more often; the emoji index comes from RandomRange(0, 4).
            if (LSUtility.GetRandomOne() < rand) {
                _manager.SendEmoji(groupCtrl, LSUtility.RandomRange(0, 4), true);
            }
        }

        /// <summary>
        /// True only for a live group whose captain the manager reports as being in fog.
        /// </summary>
        public bool NeedOutFog () {
            if (!isActive) {
                return false;
            }

            if (_manager.IsInFog(captain)) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Layer bits 13 and 15 combined; both eat scans pass this mask to ScanEat.
        /// </summary>
        private const int EatLayerMask = (1 << 13) | (1 << 15);

        /// <summary>
        /// 正常去吃豆豆.
        /// </summary>
        public bool NeedEatHun () {
            // Only the score cap is checked here and no scan happens, so true does not mean a
            // target exists; GetNeedEatHun does the scan.
            if (!isActive || groupCtrl.battleNum >= _iAi.findHunMaxScore) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Per-frame cache for the normal-radius eat scan. It is kept apart from the must-eat cache
        /// because the two scans use different radii.
        /// </summary>
        private Agent _lastNeedEatHun;
        private int _lastNeedEatHunFrame = -1;

        public Agent GetNeedEatHun () {
            if (!isActive) {
                return null;
            }

            // Scans at most once per lockstep frame; later calls in the same frame return the
            // stored agent, including a stored null.
            if (_lastNeedEatHunFrame != LockstepManager.FrameCount) {
                _lastNeedEatHun = LSInfluenceManager.ScanEat(groupCtrl.captain, GetFindHunRadius(false), _filterHun, this, EatLayerMask);
                _lastNeedEatHunFrame = LockstepManager.FrameCount;
            }
            return _lastNeedEatHun;
        }

        /// <summary>
        /// must selects mustEatRange; otherwise findHunRadius is used.
        /// </summary>
        private long GetFindHunRadius (bool must) {
            return must ? _iAi.mustEatRange : _iAi.findHunRadius;
        }

        private static EatFilter<Ai> _filterHun = FilterHun;

        /// <summary>
        /// Accepts every candidate, so only the radius and the layer mask limit what ScanEat
        /// returns.
        /// </summary>
        private static bool FilterHun (Agent eat, Ai ai) {
            return true;
        }

        /// <summary>
        /// 必须吃豆豆.
        /// </summary>
        public bool NeedMustEatHun () {
            if (!isActive || groupCtrl.battleNum >= _iAi.findHunMaxScore) {
                return false;
            }

            // A mustEatRange of zero or less turns must-eat off before any scan is made.
            if (_iAi.mustEatRange <= 0) {
                return false;
            }

            // True only when the frame-cached must-eat scan finds something within mustEatRange.
            var enemy = GetMustEatHun();
            if (enemy != null) {
                return true;
            }

            return false;
        }

        private Agent _lastMustEatAgent;
        private int _lastMustEatFrame = -1;

        public Agent GetMustEatHun () {
            if (!isActive) {
                return null;
            }

            if (_lastMustEatFrame != LockstepManager.FrameCount) {
                _lastMustEatAgent = LSInfluenceManager.ScanEat(groupCtrl.captain, GetFindHunRadius(true), _filterHun, this, EatLayerMask);
                _lastMustEatFrame = LockstepManager.FrameCount;
            }
            return _lastMustEatAgent;
        }

        /// <summary>
        /// Earliest frame at which _NeedSeek may fire again; set by ResetSeekTime.
        /// </summary>
        private int _nextSeekFrame;
        /// <summary>
        /// Set per decision in _NeedSeek and read by GetSeekEnemy, which targets the king's captain
        /// while it is true.
        /// </summary>
        private bool _seekKing;
        private bool _lastNeedSeek;
        private int _lastNeedSeedFrame = -1;

        /// <summary>
        /// The decision is memoized per frame because _NeedSeek restarts the seek timer and rerolls
        /// _seekKing. Evaluating it twice in one frame would change that state.
        /// </summary>
        public bool NeedSeek () {
            if (_lastNeedSeedFrame != LockstepManager.FrameCount) {
                _lastNeedSeek = _NeedSeek();
                _lastNeedSeedFrame = LockstepManager.FrameCount;
            }

            return _lastNeedSeek;
        }

        private bool _NeedSeek () {
            if (!isActive) {
                return false;
            }

            if (battleNum < _iAi.seekNeedScore) {
                return false;
            }

            if (LockstepManager.FrameCount < _nextSeekFrame) {
                return false;
            }

            //  下次间隔.
            ResetSeekTime();
            //  默认不会找国王.
            _seekKing = false;

            // The cooldown is restarted before the search, so a failed search still waits a full
            // interval. The king roll counts only when GetRandomOne is below seekKingRate and a
            // live king group other than this one exists.
            if (LSUtility.GetRandomOne() < _iAi.seekKingRate) {
                //  找国王概率.
                GroupCtrl kingGroup = _manager.GetKingGroup();
                if (kingGroup != null && kingGroup != groupCtrl && kingGroup.isActive) {
                    //  设置找国王.
                    _seekKing = true;
                }
            }

            //  获取其他英雄数据.
            HeroAgent agent = GetSeekEnemy();
            // When _seekKing is true, the agent is the king's captain, and the range and score
            // filters are skipped.
            if (agent != null) {
                return true;
            }

            return false;
        }

        public void ResetSeekTime () {
            // Draws a random span between seekIntervalMin and seekIntervalMax, converts it to
            // frames and stores it as an absolute frame.
            int ticks = LSExtends.ToFrame(LSUtility.RandomRange(_iAi.seekIntervalMin, _iAi.seekIntervalMax));
            _nextSeekFrame = LockstepManager.FrameCount + ticks;
        }

        private HeroAgent _lastSeekAgent;
        private int _lastSeekFrame = -1;

        public HeroAgent GetSeekEnemy () {
            if (!isActive) {
                return null;
            }

            // The king path looks up the king group on every call and never touches the frame
            // cache. The other path scans seekRange with FilterSeek at most once per frame.
            if (_seekKing) {
                _lastSeekAgent = null;

                //  找国王.
                GroupCtrl kingGroup = _manager.GetKingGroup();
                if (kingGroup != null && kingGroup != groupCtrl && kingGroup.isActive) {
                    _lastSeekAgent = kingGroup.captain;
                }
            }
            else if (_lastSeekFrame != LockstepManager.FrameCount) {
                //  找英雄.
                _lastSeekAgent = LSInfluenceManager.ScanEnemy(groupCtrl, captainPos, _iAi.seekRange, _filterSeek, this);
                _lastSeekFrame = LockstepManager.FrameCount;
            }

            return _lastSeekAgent;
        }

        private static HeroFilter<Ai> _filterSeek = FilterSeek;

        /// <summary>
        /// Accepts attackable enemies whose group score lies between this group's score times
        /// seekScoreMin and times seekScoreMax, each converted with FixedMath.ToInt. For example,
        /// with a score of 200 and multipliers worth 0.5 and 1.5, groups scoring 100 to 300 pass.
        /// </summary>
        private static bool FilterSeek (HeroAgent enemyHero, GroupCtrl enemyGroup, Ai ai) {
            if (enemyHero.CanBeAttacked(ai.groupCtrl) &&
                enemyGroup.battleNum >= FixedMath.ToInt(ai.battleNum * ai._iAi.seekScoreMin) &&
                enemyGroup.battleNum <= FixedMath.ToInt(ai.battleNum * ai._iAi.seekScoreMax)) {
                return true;
            }

            return false;
        }

        #region escape


        /// <summary>
        /// Per-frame cache shared by both escape filters.
        /// </summary>
        private HeroAgent _lastEscapeAgent;
        private int _lastEscapeFrame = -1;

        /// <summary>
        /// 是否需要逃跑.
        /// </summary>
        public bool NeedEscape () {
            // Memoized per frame because _NeedEscape can move _nextEscapeFrame and consumes a
            // random roll.
            if (_lastNeedEscapeFrame != LockstepManager.FrameCount) {
                _lastNeedEscape = _NeedEscape();
                _lastNeedEscapeFrame = LockstepManager.FrameCount;
            }

            return _lastNeedEscape;
        }

        private int _nextEscapeFrame;
        private bool _lastNeedEscape;
        private int _lastNeedEscapeFrame = -1;

        private bool _NeedEscape () {
            if (!isActive) {
                return false;
            }

            // Checks run in this order: cooldown, then the scene's AI edges, then the enemy scan.
            if (LockstepManager.FrameCount < _nextEscapeFrame) {
                return false;
            }

            if (!InEscapeRange()) {
                return false;
            }

            //  判断战力低. 死的概率高. 快速逃跑
            HeroAgent agent = GetEscapeEnemy();
            // The cooldown restarts only when an enemy is found, and before the escapeRate roll. A
            // failed roll still waits escapeJudgeInterval, while finding no enemy allows another
            // check on the next frame.
            if (agent != null) {
                ResetEscapeFrame();
                if (LSUtility.GetRandomOne() < _iAi.escapeRate) {
                    return true;
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// 重置 下一次逃脱帧数.
        /// </summary>
        public void ResetEscapeFrame () {
            // Stores an absolute frame: the current frame plus escapeJudgeInterval converted with
            // ToFrame.
            _nextEscapeFrame = LockstepManager.FrameCount + LSExtends.ToFrame(_iAi.escapeJudgeInterval);
        }

        /// <summary>
        /// 是否在逃脱范围内.
        /// </summary>
        /// <returns></returns>
        public bool InEscapeRange () {
            // The edges are inclusive, so a captain exactly on an edge counts as inside. An
            // inactive group is tested with the constant from captainPos.
            Lockstep.Vector2d pos = captainPos;
            obneto.game.model.IScene scene = LSBattleManager.iScene;
            if (pos.x < scene.aiLeftEdgeX || pos.x > scene.aiRightEdgeX || pos.y < scene.aiDownEdgeY || pos.y > scene.aiTopEdgeY) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取需要逃跑的敌人.
        /// </summary>
        /// <returns>The escape enemy.</returns>
        public HeroAgent GetEscapeEnemy () {
            // Below escapeHpMin the escapeScoreHpMin multiplier replaces escapeScoreMin. The
            // captain is read before any isActive check, so callers need a live group.
            if (groupCtrl.captain.isHpLess(_iAi.escapeHpMin)) {
                return GetEscapeEnemy(_filterEscapeBloodLess);
            }
            else {
                return GetEscapeEnemy(_filterEscape);
            }
        }

        public HeroAgent GetEscapeEnemy (HeroFilter<Ai> filter) {
            if (!isActive) {
                return null;
            }

            // The cache is keyed by frame only, not by filter. A second call in the same frame
            // returns the first result, whichever filter it passes.
            if (_lastEscapeFrame != LockstepManager.FrameCount) {
                _lastEscapeAgent = LSInfluenceManager.ScanEnemy(groupCtrl, captainPos, _iAi.escapeRange, filter, this);
                _lastEscapeFrame = LockstepManager.FrameCount;
            }

            return _lastEscapeAgent;
        }

        private static HeroFilter<Ai> _filterEscape = FilterEscape;

        /// <summary>
        /// There is only a lower bound, unlike the seek and fight filters. For example, with a
        /// score of 100 and a multiplier worth 1.2, every attackable group scoring 120 or more
        /// counts as a threat.
        /// </summary>
        private static bool FilterEscape (HeroAgent enemyHero, GroupCtrl enemyGroup, Ai ai) {
            if (enemyHero.CanBeAttacked(ai.groupCtrl) &&
                enemyGroup.battleNum >= FixedMath.ToInt(ai.battleNum * ai._iAi.escapeScoreMin)) {
                return true;
            }

            return false;
        }

        private static HeroFilter<Ai> _filterEscapeBloodLess = FilterEscapeBloodLess;

        /// <summary>
        /// Filters the escape blood less.
        /// </summary>
        private static bool FilterEscapeBloodLess (HeroAgent enemyHero, GroupCtrl enemyGroup, Ai ai) {
            // Same lower-bound test as FilterEscape, using escapeScoreHpMin.
            if (enemyHero.CanBeAttacked(ai.groupCtrl) &&
                enemyGroup.battleNum >= FixedMath.ToInt(ai.battleNum * ai._iAi.escapeScoreHpMin)) {
                return true;
            }

            return false;
        }

        #endregion

        #region fight


        /// <summary>
        /// PlayFight calls this when a fight runs its full time, pushing NeedFight's next chance
        /// out by a random fightIntervalMin to fightIntervalMax span.
        /// </summary>
        public void ResetFightTime () {
            int ticks = LSExtends.ToFrame(LSUtility.RandomRange(_iAi.fightIntervalMin, _iAi.fightIntervalMax));
            _nextFightFrame = LockstepManager.FrameCount + ticks;
        }

        /// <summary>
        /// 是否需要战斗.
        /// </summary>
        public bool NeedFight () {
            if (!isActive) {
                return false;
            }

            // Checks run in this order: cooldown, then score threshold, then the frame-cached
            // meetRange scan.
            if (LockstepManager.FrameCount < _nextFightFrame) {
                return false;
            }

            if (battleNum < _iAi.fightNeedScore) {
                return false;
            }

            var enemy = GetFightEnemy();
            if (enemy != null) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 对方群.
        /// </summary>
        private HeroAgent _lastFightAgent;
        private int _lastFightFrame = -1;
        private int _nextFightFrame;

        public HeroAgent GetFightEnemy () {
            if (!isActive) {
                return null;
            }

            // The score check is repeated so that direct callers such as PlayFight get null once
            // the group drops below fightNeedScore.
            if (battleNum < _iAi.fightNeedScore) {
                return null;
            }

            if (_lastFightFrame != LockstepManager.FrameCount) {
                _lastFightAgent = LSInfluenceManager.ScanEnemy(groupCtrl, captainPos, _iAi.meetRange, _filterFight, this);
                _lastFightFrame = LockstepManager.FrameCount;
            }
            return _lastFightAgent;
        }

        private static HeroFilter<Ai> _filterFight = FilterFight;

        /// <summary>
        /// Same window test as FilterSeek, but with fightScoreMin and fightScoreMax.
        /// </summary>
        private static bool FilterFight (HeroAgent enemyHero, GroupCtrl enemyGroup, Ai ai) {
            if (enemyHero.CanBeAttacked(ai.groupCtrl) &&
                enemyGroup.battleNum >= FixedMath.ToInt(ai.battleNum * ai._iAi.fightScoreMin) &&
                enemyGroup.battleNum <= FixedMath.ToInt(ai.battleNum * ai._iAi.fightScoreMax)) {
                return true;
            }

            return false;
        }

        #endregion

        #region skill

        /// <summary>
        /// Absolute frame before which no skill attempt is made.
        /// </summary>
        private int _nextSkillRateFrame = -1;

        /// <summary>
        /// 国王技能.
        /// </summary>
        private void UpdateSkillLogic () {
            if (!isActive) {
                return;
            }

            obneto.game.model.ISkill skillModel = groupCtrl.captainSkill;

            if (skillModel == null) {
                return;
            }

            if (!groupCtrl.captainSkillCDFinish) {
                return;
            }

            obneto.game.model.AiSkillPolicy policyType;
            long rate, interval, range, hpRate;
            // Skips when GetSkillParam returns false; otherwise it fills the policy and its range,
            // rate, interval and hpRate.
            if (!_iAi.GetSkillParam(skillModel, out policyType, out range, out rate, out interval, out hpRate)) {
                return;
            }

            if (LockstepManager.FrameCount < _nextSkillRateFrame) {
                return;
            }

            // The interval timer is advanced before the rate roll, so a failed roll still waits
            // the full interval before the next attempt.
            int frame = LSExtends.ToFrame(interval);
            _nextSkillRateFrame = LockstepManager.FrameCount + frame;

            if (LSUtility.GetRandomOne() > rate) {
                //  概率失败.
                return;
            }

            // Cd casts as soon as the roll passes; EnemyInRange aims at a nearby enemy captain;
            // LessHp casts only when the captain's hp is below hpRate.
            switch (policyType) {
                case obneto.game.model.AiSkillPolicy.Cd:
                    _manager.SendCaptainSkill(groupCtrl, true);
                    break;
                case obneto.game.model.AiSkillPolicy.EnemyInRange:
                    // In this policy hpRate is used as a scatter radius: the search shrinks by it
                    // and the aim point is scattered within it. For example, range 10 and hpRate 2
                    // search 8, so the aim lands at most 10 from the captain.
                    long searchRange = range - hpRate;
                    HeroAgent enemy = LSInfluenceManager.ScanEnemy(groupCtrl, captainPos, searchRange, _skillFilter, this);
                    if (enemy != null) {
                        // The angle is GetRandomOne scaled by a fixed constant; the distance is
                        // GetRandomOne scaled by hpRate.
                        long angle = FixedMath.Mul(LSUtility.GetRandomOne(), 411774L);
                        long dis = FixedMath.Mul(LSUtility.GetRandomOne(), hpRate);
                        Vector2d offset = new Vector2d(FixedMath.Trig.Cos(angle), FixedMath.Trig.Sin(angle)) * dis;

                        // The target is sent relative to the group's own captain: enemy position
                        // minus captainPos, plus the scatter.
                        offset = enemy.Body.Position - captainPos + offset;
                        _manager.SendCaptainSkill(groupCtrl, offset, true);
                    }
                    break;
                case obneto.game.model.AiSkillPolicy.LessHp:
                    if (groupCtrl.captain.heroData.isHpLess(hpRate)) {
                        _manager.SendCaptainSkill(groupCtrl, true);
                    }
                    break;
                default:
                    break;
            }
        }

        private static HeroFilter<Ai> _skillFilter = FilterSkill;

        /// <summary>
        /// Matches only attackable enemy captains and applies no score check.
        /// </summary>
        private static bool FilterSkill (HeroAgent enemyHero, GroupCtrl enemyGroup, Ai ai) {
            if (enemyHero.CanBeAttacked(ai.groupCtrl) &&
                enemyHero.isCaptain) {
                return true;
            }

            return false;
        }

        #endregion

        #region 编队

        /// <summary>
        /// Returns an absolute frame: now plus a random span in frames. GetFrame returns the span
        /// alone.
        /// </summary>
        private int GetNextFrame (long min, long max) {
            return LockstepManager.FrameCount + LSExtends.ToFrame(LSUtility.RandomRange(min, max));
        }

        private int GetFrame (long min, long max) {
            return LSExtends.ToFrame(LSUtility.RandomRange(min, max));
        }

        private int _nextFomationFrame = -1;
        private int _nextFomationCloseFrame = -1;
        private int _openFomation = -1;
        private FormationType _lastFormation = FormationType.Bottom;

        private void UpdateFormation () {
        }
        #endregion
    }
}
