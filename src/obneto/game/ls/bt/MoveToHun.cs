/*
 * Behavior-tree action that steers the AI's group toward the target from GetNeedEatHun, sending a
 * click at its position every findHunRefreshTime frames.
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
    public class MoveToHun : AiAction
    {
        long _radius;
        int _tickFrame;
        int _tickFrameMax;
        public override void OnStart()
        {
            _radius = iAi.findHunRadius;
            _tickFrameMax = iAi.findHunRefreshTime.ToFrame();
            // Zero makes the first update look up a target at once.
            _tickFrame = 0;
        }

        public override TaskStatus OnUpdate()
        {
            if (LSTime.time >= _tickFrame)
            {
                var hun = ai.GetNeedEatHun();
                if (!hun)
                {
                    // Fails only at a refresh that finds no target; otherwise the task stays
                    // Running.
                    return TaskStatus.Failure;
                }

                manager.SendCommandPos(groupCtrl, hun.Body.Position, msgmodel.CommandPos.Type.Click, true);
                _tickFrame = LSTime.time + _tickFrameMax;
            }

            return TaskStatus.Running;
        }

        public override void OnEnd()
        {
        }
    }
}
