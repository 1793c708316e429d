/*
 * Base class for the AI's Behavior Designer action tasks. It gives them the manager singleton, the
 * Ai component on the same GameObject, and that Ai's group, config and captain. The Ai lookup is
 * made once and cached; the other accessors read through it on each call, so they follow the
 * current binding.
 */
using BehaviorDesigner.Runtime.Tasks;

namespace obneto.game.ls.bt
{
    public class AiAction : Action
    {
        private Ai _ai;

        public AiAction()
        {
        }

        public LSBattleManager manager
        {
            get { return LSBattleManager.instance; }
        }

        /// <summary>
        /// 获取对应的ai
        /// </summary>
        /// <value>The ai.</value>
        public Ai ai
        {
            get
            {
                // GetComponent runs only while _ai is null; after that the same Ai is reused.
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

        public HeroAgent captain
        {
            get { return groupCtrl.captain; }
        }
    }
}
