/*
 * Agent controller whose Add and Remove, called from Agent.Initialize and Agent.Destroy, pass to
 * OnAdd and OnRemove hooks that do nothing here.
 */
using Lockstep;

namespace obneto.game.ls
{
    public class AgentCtrl : AgentController
    {
        public int fastId { get; set; }

        public virtual void Add(Agent agent)
        {
            OnAdd(agent);
        }


        public virtual void Remove(Agent agent)
        {
            OnRemove(agent);
        }

        protected virtual void OnAdd(Agent agent)
        {
        }

        protected virtual void OnRemove(Agent agent)
        {
        }
    }

}
