// Replacement of Behavior Designer's runtime (BehaviorDesigner.Runtime): a BehaviorTree component runs its
// own copy of the tree its ExternalBehavior holds while it is enabled (the tree is read from JSON text, see
// TaskData); BehaviorManager.Tick steps every enabled tree once (every frame, or only when called with
// UpdateIntervalType.Manual). A tree whose root has finished starts again at the next tick.
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    /// <summary>A tree shared by the behaviours that use it: its root task is built from data (the tree's
    /// text, as the prefab holds it: see TaskData).</summary>
    public class ExternalBehavior
    {
        public Task RootTask;
        private readonly string _data;

        public ExternalBehavior()
        {
        }

        public ExternalBehavior(string data)
        {
            _data = data;
        }

        public bool Initialized { get; private set; }

        /// <summary>Readies the tree before its first use: builds the root from the tree's text.</summary>
        public void Init()
        {
            if (RootTask == null && _data != null)
            {
                RootTask = TaskData.Read(_data);
            }
            Initialized = true;
        }
    }

    public abstract class Behavior : MonoBehaviour
    {
        private Task _root;

        public ExternalBehavior ExternalBehavior { get; set; }

        /// <summary>The prefab's tree (the engine stand-in hands a prefab's data to its components).</summary>
        private void OnPrefabData(string text)
        {
            ExternalBehavior = new ExternalBehavior(text);
        }

        public void EnableBehavior()
        {
            if (_root != null || ExternalBehavior == null)
            {
                return;
            }
            if (!ExternalBehavior.Initialized)
            {
                ExternalBehavior.Init();
            }
            if (ExternalBehavior.RootTask != null)
            {
                _root = ExternalBehavior.RootTask.Clone(gameObject);
                BehaviorManager.Add(this);
            }
        }

        public void DisableBehavior()
        {
            if (_root != null)
            {
                BehaviorManager.Remove(this);
                Task root = _root;
                _root = null;
                root.Abort();
            }
        }

        internal void Tick()
        {
            if (_root != null)
            {
                _root.Step();
            }
        }

        protected virtual void OnDestroy()
        {
            DisableBehavior();
        }
    }

    public class BehaviorTree : Behavior
    {
    }

    public enum UpdateIntervalType
    {
        EveryFrame,
        Manual
    }

    public class BehaviorManager : MonoBehaviour
    {
        public static BehaviorManager instance;

        private readonly List<Behavior> _trees = new List<Behavior>();
        private readonly List<Behavior> _ticking = new List<Behavior>();

        public UpdateIntervalType UpdateInterval { get; set; }

        private void Awake()
        {
            instance = this;
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        private void Update()
        {
            if (UpdateInterval == UpdateIntervalType.EveryFrame)
            {
                Tick();
            }
        }

        /// <summary>Steps every enabled tree once, in the order they were enabled.</summary>
        public void Tick()
        {
            _ticking.Clear();
            _ticking.AddRange(_trees);
            for (int i = 0; i < _ticking.Count; i++)
            {
                _ticking[i].Tick();
            }
        }

        internal static void Add(Behavior behavior)
        {
            if (instance == null)
            {
                instance = new GameObject("Behavior Manager").AddComponent<BehaviorManager>();
            }
            instance._trees.Add(behavior);
        }

        internal static void Remove(Behavior behavior)
        {
            if (instance != null)
            {
                instance._trees.Remove(behavior);
            }
        }
    }
}
