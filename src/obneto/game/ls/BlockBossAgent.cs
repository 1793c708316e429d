/*
 * Spawns a boss hero on a block of a block group once an opening delay has passed. After that, it
 * keeps sending the boss with Zuandi to a random block of the same group. OnInitializeBlocks runs
 * first and stores the group. It enables updating only on the main block, and only in a boss
 * scene, where it also reads the boss unit, the opening delay and the interval from _block.
 * OnSimulate then drives a two-state machine: Empty waits for the opening frame and calls
 * CreateBossAgent, and Normal waits for the interval and for an idle boss. All times are absolute
 * frame numbers compared with LSTime.time.
 */
using System;
using System.Collections.Generic;
using Lockstep;
using UnityEngine;

namespace obneto.game.ls
{
    public class BlockBossAgent : BlockAgent
    {
        public enum BossState
        {
            Empty,
            Normal,
        }

        /// <summary>
        /// Blocks of this group; both the spawn position and every Zuandi destination are picked
        /// from them.
        /// </summary>
        private List<BlockAgent> _group;
        /// <summary>
        /// Set only on the main block of a boss scene, so the other blocks of the group never run
        /// the boss logic.
        /// </summary>
        [NonSerialized]
        private bool _update;
        private BossState _state;
        private obneto.game.model.IUnit _bossIUnit;
        /// <summary>
        /// Absolute frame after which the next step may run: first the boss spawn, then each
        /// Zuandi.
        /// </summary>
        private int _nextTime;
        /// <summary>
        /// Interval between Zuandi moves, in frames.
        /// </summary>
        private int _zuandiTime;
        private HeroAgent _boss;
        protected override void OnInitializeBlocks(List<BlockAgent> list, BlockAgent main)
        {
            // With no group given, the block forms a group holding only main, so GetRandomPos
            // always returns main's position.
            if (list == null)
            {
                list = new List<BlockAgent>();
                list.Add(main);
            }
            _group = list;
            if (LSBattleManager.isBossScene && ReferenceEquals(main, this))
            {
                _update = true;
                _bossIUnit = obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.IUnit>(_block.triggerUnit);
                _state = BossState.Empty;
                // openTime and execInterval are converted to frames so they can be added to
                // LSTime.time.
                _nextTime = LSTime.time + LSExtends.ToFrame(_block.openTime);
                _zuandiTime = LSExtends.ToFrame(_block.execInterval);
            }
        }

        private int nextZuandiTime
        {
            get { return LSTime.time + _zuandiTime; }
        }

        protected override void OnSimulate()
        {
            if (!_update)
            {
                return;
            }
            switch (_state)
            {
                case BossState.Empty:
                    // Strictly greater: with the opening delay at 30 frames set on frame 100,
                    // _nextTime is 130 and the boss spawns on frame 131.
                    if (LSTime.time > _nextTime)
                    {
                        CreateBossAgent();
                        _state = BossState.Normal;
                        _nextTime = nextZuandiTime;
                    }
                    break;
                case BossState.Normal:
                    // The move waits until the boss is active, alive, not attacking and not
                    // playing another skill. If these only hold after the interval, it fires on
                    // the first frame they do, and the next interval counts from that frame.
                    if (_boss.IsActive && !_boss.isDead && !_boss.isAttacking && !_boss.heroData.isPlayOtherSkill &&
                        LSTime.time > _nextTime)
                    {
                        _state = BossState.Normal;
                        _nextTime = nextZuandiTime;
                        _boss.Zuandi(GetRandomPos());
                    }
                    break;
            }
        }

        private Vector2d GetRandomPos()
        {
            // Picks one block of the group through LSData.RandomRange and returns its body
            // position.
            return LSData.RandomRange(_group, true).Body.Position;
        }

        public void CreateBossAgent()
        {
            Vector2d randomPos = GetRandomPos();
            _boss = Create(randomPos, _bossIUnit, this);
        }

        /// <summary>
        /// Takes a hero agent from AgentCreator for the NPC group controller. heroParam, holding
        /// the unit, the scene's winParam as level, the owning block and the group controller, is
        /// assigned before Initialize is called with the position.
        /// </summary>
        public static HeroAgent Create(Vector2d pos, obneto.game.model.IUnit iUnit, BlockAgent blockAgent)
        {
            GroupCtrl groupCtrl = LSBattleManager.instance.npcGroupCtrl;
            var boss = (HeroAgent) AgentCreator.Create(SpawnType.Agent, BattleLSScene.ls_hero);
            boss.heroParam = new HeroParam() {iUnit = iUnit, level = LSBattleManager.iScene.winParam,blockAgent = blockAgent,groupCtrl = groupCtrl};
            boss.Initialize(pos, (AgentCtrl) groupCtrl);
            return boss;
        }
    }
}
