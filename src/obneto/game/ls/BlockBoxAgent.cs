/*
 * Spawns a box unit at this block's position and spawns a new one after each box dies.
 * OnInitialize rolls once against _boxCreateOdds. On success, the block waits _boxTime before the
 * first box; otherwise it stays in DontCreate and never spawns. OnInitializeBlocks reads the box
 * unit from the block's trigger unit. After each spawn the state moves to Disable until that box's
 * onDead callback fires. The callback resets the interval counter and switches to WaitInterval, so
 * this block has one box at a time.
 */
using System;
using System.Collections.Generic;
using Lockstep;
using UnityEngine;

namespace obneto.game.ls
{
    public class BlockBoxAgent : BlockAgent
    {
        /// <summary>
        /// Fixed-point delay before the first box, default 2 in fixed-point units; converted to
        /// frames in OnInitialize.
        /// </summary>
        [FixedNumber(false, false, 0, FPUtils.RawMultipler)]
        [SerializeField]
        private long _boxTime = 2*FPUtils.RawMultipler;

        /// <summary>
        /// Fixed-point delay between a box's death and the next spawn.
        /// </summary>
        [FixedNumber(false, false, 0, FPUtils.RawMultipler)]
        [SerializeField]
        private long _boxInterval = 2*FPUtils.RawMultipler;

        /// <summary>
        /// Fixed-point spawn chance: boxes are created only when LSUtility.GetRandomOne() is below
        /// this value.
        /// </summary>
        [FixedNumber(false, false, 0, FPUtils.RawMultipler)]
        [SerializeField]
        private long _boxCreateOdds = FPUtils.RawMultipler;

        /// <summary>
        /// Frame counters; each Cur field counts up once per OnSimulate call toward its Max.
        /// </summary>
        private int _timeCur;
        private int _timeMax;
        private int _timeIntervalCur;
        private int _timeIntervalMax;
        private obneto.game.model.IUnit _boxIUnit;

        enum State
        {
            WaitFirst,
            WaitInterval,
            Disable,
            DontCreate,
        }

        /// <summary>
        /// Not serialized, so its value comes only from OnInitialize.
        /// </summary>
        [NonSerialized]
        private State _state;

        protected override void OnInitialize()
        {
            // With ColliderType.None the block takes no part in collision.
            Body.SetColliderType(ColliderType.None);
            if (LSUtility.GetRandomOne() < _boxCreateOdds)
            {
                _timeCur = 0;
                _timeMax = _boxTime.ToFrame();
                _timeIntervalCur = 0;
                _timeIntervalMax = _boxInterval.ToFrame();
                _state = State.WaitFirst;
            }
            else
            {
                _timeCur = 0;
                _timeMax = 0;
                _timeIntervalCur = 0;
                _timeIntervalMax = 0;
                _state = State.DontCreate;
            }
        }

        protected override void OnInitializeBlocks(List<BlockAgent> list, BlockAgent main)
        {
            base.OnInitializeBlocks(list,main);
            _boxIUnit = obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.IUnit>(_block.triggerUnit);
        }

        protected override void OnSimulate()
        {
            switch (_state)
            {
                case State.WaitFirst:
                    // Post-increment: with _timeMax 30, the first 30 calls return and the box
                    // spawns on the 31st call.
                    if (_timeCur++ < _timeMax)
                    {
                        return;
                    }
                    CreateBoxAgent();
                    _state = State.Disable;
                    break;
                case State.WaitInterval:
                    if (_timeIntervalCur++ < _timeIntervalMax)
                    {
                        return;
                    }
                    CreateBoxAgent();
                    _state = State.Disable;
                    break;
                case State.Disable:
                    break;
                case State.DontCreate:
                    break;
            }
        }

        /// <summary>
        /// Created once and reused, so the same delegate instance is added on each spawn and
        /// removed in BoxAgentDestroy.
        /// </summary>
        private Action<BoxAgent> _BoxAgentDestroy;

        private void CreateBoxAgent()
        {
            BoxAgent boxAgent = BoxAgent.Create(Body.Position, _boxIUnit, this);
            if (_BoxAgentDestroy == null)
            {
                _BoxAgentDestroy = BoxAgentDestroy;
            }
            boxAgent.onDead.Add(_BoxAgentDestroy);
        }

        private void BoxAgentDestroy(BoxAgent agent)
        {
            // Restarting at zero makes the next box appear on the (_timeIntervalMax + 1)th
            // simulate call after the death, by the same post-increment count as WaitFirst.
            _timeIntervalCur = 0;
            _state = State.WaitInterval;
            // Unsubscribes so this box's death is handled only once.
            agent.onDead.Remove(_BoxAgentDestroy);
        }
    }
}
