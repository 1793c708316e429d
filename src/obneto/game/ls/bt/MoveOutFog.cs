/*
 * Behavior-tree action that sends a click command at the default position for the AI's group every
 * 15 frames. It succeeds after a random number of frames drawn from the AI's escape-fog time
 * range.
 */
using System;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using UnityEngine.Profiling;
using Lockstep;

namespace obneto.game.ls.bt
{
    [TaskCategory("ai")]
    public class MoveOutFog : AiAction
    {
        int _tickFrame;
        int _tickFrameMax;
        int _timeMax;
        int _time;
        public override void OnStart()
        {
            _tickFrameMax = 15;
            // Zero makes the first update send a command at once.
            _tickFrame = 0;

            _timeMax = Lockstep.LSUtility.RandomRange(iAi.escapeFogTimeMin, iAi.escapeFogTimeMax).ToFrame();
            _time = LSTime.time + _timeMax;
        }

        public override TaskStatus OnUpdate()
        {
            if (LSTime.time >= _tickFrame)
            {
                manager.SendCommandPos(groupCtrl, default(Vector2d), msgmodel.CommandPos.Type.Click, true);
                // A command sent at frame 100 schedules the next one for 115.
                _tickFrame = LSTime.time + _tickFrameMax;
            }
            if (LSTime.time >= _time)
            {
                // The deadline is renewed before success, so another update without OnStart waits
                // a full span again.
                _time = LSTime.time + _timeMax;
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
        }
    }
}
