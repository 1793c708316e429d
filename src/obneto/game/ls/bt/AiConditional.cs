/*
 * Base class for the AI's condition tasks. Like AiAction it provides the manager singleton, a
 * cached Ai component from the same GameObject, and the group and config read through that Ai, but
 * it has no captain accessor.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    public class AiConditional : Conditional
    {
        private Ai _ai;

        public AiConditional()
        {
        }

        public LSBattleManager manager
        {
            get { return LSBattleManager.instance; }
        }

        public Ai ai
        {
            get
            {
                if (_ai == null)
                {
                    _ai = this.gameObject.GetComponent<Ai>();
                }
                return _ai;
            }
        }

        /// <summary>
        /// The group ctrl.
        /// </summary>
        public GroupCtrl groupCtrl
        {
            get { return ai.groupCtrl; }
        }

        public obneto.game.model.IAi iAi
        {
            get { return groupCtrl.iAi; }
        }
    }
}
