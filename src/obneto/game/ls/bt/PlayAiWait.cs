/*
 * Action that runs for a fixed 7 units of LSTime.time from its start. When the wait ends it
 * reports Failure, not Success.
 */
using BehaviorDesigner.Runtime.Tasks;
using Lockstep;

namespace obneto.game.ls.bt {
    [TaskCategory("ai")]
    public class PlayAiWait : AiAction {
        private int _time;

        public PlayAiWait() {
        }

        public override void OnStart() {
            _time = LSTime.time + 7;
        }

        public override TaskStatus OnUpdate() {
            if (LSTime.time >= _time) {
                return TaskStatus.Failure;
            }
            return TaskStatus.Running;
        }
    }
}
