// Replacement of Behavior Designer's tasks (BehaviorDesigner.Runtime.Tasks): the base classes the game's
// tasks derive from (Task, Action, Conditional) and the composites a tree of them is built from
// (Sequence, Selector, Parallel). A tree runs one step a tick: a task is started (OnStart) when it is
// reached, updated (OnUpdate) every tick while it answers Running, and ended (OnEnd) when it answers
// Success or Failure or when the tree leaves it.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks
{
    public enum TaskStatus
    {
        Inactive,
        Failure,
        Success,
        Running
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TaskCategoryAttribute : Attribute
    {
        /// <summary>
        /// The category is ignored here, while Behavior Designer's attribute keeps it as its
        /// Category.
        /// </summary>
        public TaskCategoryAttribute(string category)
        {
        }
    }

    public abstract class Task
    {
        protected GameObject gameObject;
        protected Transform transform;
        protected bool running;

        public virtual void OnStart()
        {
        }

        public virtual TaskStatus OnUpdate()
        {
            return TaskStatus.Success;
        }

        public virtual void OnEnd()
        {
        }

        /// <summary>One tick of this task: start it if it is not running, update it, end it when it is done.</summary>
        internal virtual TaskStatus Step()
        {
            if (!running)
            {
                running = true;
                OnStart();
            }
            TaskStatus status = OnUpdate();
            if (status != TaskStatus.Running)
            {
                running = false;
                OnEnd();
            }
            return status;
        }

        /// <summary>The tree leaves this task while it runs.</summary>
        internal virtual void Abort()
        {
            if (running)
            {
                running = false;
                OnEnd();
            }
        }

        /// <summary>Used by a Selector that aborts lower priorities: whether this branch would now be taken.</summary>
        internal virtual bool Guard()
        {
            return false;
        }

        /// <summary>A copy of this task (and its children) for one owner.</summary>
        internal virtual Task Clone(GameObject owner)
        {
            Task task = (Task)MemberwiseClone();
            task.gameObject = owner;
            task.transform = owner.transform;
            task.running = false;
            return task;
        }
    }

    public class Action : Task
    {
    }

    public class Conditional : Task
    {
    }

    public abstract class ParentTask : Task
    {
        public List<Task> children = new List<Task>();
        protected int index;

        protected ParentTask(params Task[] children)
        {
            this.children.AddRange(children);
        }

        internal override void Abort()
        {
            if (running)
            {
                running = false;
                for (int i = 0; i < children.Count; i++)
                {
                    children[i].Abort();
                }
            }
        }

        internal override Task Clone(GameObject owner)
        {
            ParentTask task = (ParentTask)base.Clone(owner);
            task.children = new List<Task>(children.Count);
            for (int i = 0; i < children.Count; i++)
            {
                task.children.Add(children[i].Clone(owner));
            }
            return task;
        }

        /// <summary>Runs the children in order until one answers Running or <paramref name="stop"/>.</summary>
        protected TaskStatus RunChildren(TaskStatus stop)
        {
            for (; index < children.Count; index++)
            {
                TaskStatus status = children[index].Step();
                if (status == TaskStatus.Running)
                {
                    return status;
                }
                if (status == stop)
                {
                    running = false;
                    return status;
                }
            }
            running = false;
            return stop == TaskStatus.Failure ? TaskStatus.Success : TaskStatus.Failure;
        }
    }

    /// <summary>Runs its children one after another; fails at the first that fails.</summary>
    public class Sequence : ParentTask
    {
        public Sequence(params Task[] children) : base(children)
        {
        }

        internal override TaskStatus Step()
        {
            if (!running)
            {
                running = true;
                index = 0;
            }
            return RunChildren(TaskStatus.Failure);
        }

        /// <summary>A sequence led by conditionals is taken when they all succeed; it then goes on after them.</summary>
        internal override bool Guard()
        {
            int k = 0;
            for (; k < children.Count && children[k] is Conditional; k++)
            {
                if (children[k].Step() != TaskStatus.Success)
                {
                    children[k].Abort();
                    return false;
                }
            }
            if (k == 0)
            {
                return false;
            }
            running = true;
            index = k;
            return true;
        }
    }

    /// <summary>Tries its children one after another until one succeeds. With abortLowerPriority it checks,
    /// each tick, whether a branch before the running one would now be taken, and if so switches to it.</summary>
    public class Selector : ParentTask
    {
        /// <summary>
        /// Behavior Designer's composites choose conditional aborts with an AbortType (None, Self,
        /// LowerPriority, Both). This stub has only this lower-priority switch, and only on
        /// Selector.
        /// </summary>
        public bool abortLowerPriority;

        public Selector(params Task[] children) : base(children)
        {
        }

        internal override TaskStatus Step()
        {
            if (!running)
            {
                running = true;
                index = 0;
            }
            else if (abortLowerPriority)
            {
                for (int i = 0; i < index; i++)
                {
                    if (children[i].Guard())
                    {
                        children[index].Abort();
                        index = i;
                        break;
                    }
                }
            }
            return RunChildren(TaskStatus.Success);
        }
    }

    /// <summary>Runs all its children each tick; fails when one fails, succeeds when all have succeeded.</summary>
    public class Parallel : ParentTask
    {
        private bool[] _done;

        public Parallel(params Task[] children) : base(children)
        {
        }

        internal override TaskStatus Step()
        {
            if (!running)
            {
                running = true;
                _done = new bool[children.Count];
            }
            bool all = true;
            for (int i = 0; i < children.Count; i++)
            {
                if (_done[i])
                {
                    continue;
                }
                TaskStatus status = children[i].Step();
                if (status == TaskStatus.Failure)
                {
                    Abort();
                    return status;
                }
                _done[i] = status == TaskStatus.Success;
                all &= _done[i];
            }
            if (all)
            {
                running = false;
                return TaskStatus.Success;
            }
            return TaskStatus.Running;
        }
    }
}
