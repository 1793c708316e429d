// Replacement of PoolManager's SpawnPool (PathologicalGames): a component that keeps the instances it made
// of each prefab under its own transform and hands out a despawned one again before it makes a new one.
// The generic Spawn<T>/Despawn<T> the game calls on a pool are the game's Pools extensions over these two.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        private readonly Dictionary<Transform, Stack<Transform>> _despawned = new Dictionary<Transform, Stack<Transform>>();
        private readonly Dictionary<Transform, Transform> _prefabOf = new Dictionary<Transform, Transform>();

        /// <summary>An active instance of the prefab under this pool: a despawned one if there is one.</summary>
        public Transform Spawn(Transform prefab)
        {
            Stack<Transform> free;
            Transform instance = null;
            if (_despawned.TryGetValue(prefab, out free))
            {
                while (free.Count > 0 && instance == null)
                {
                    instance = free.Pop();
                }
            }
            if (instance == null)
            {
                instance = Instantiate(prefab, transform);
                _prefabOf[instance] = prefab;
            }
            instance.gameObject.SetActive(true);
            return instance;
        }

        /// <summary>Deactivates an instance of this pool and keeps it for the next Spawn of its prefab.</summary>
        public void Despawn(Transform instance)
        {
            Transform prefab;
            if (!_prefabOf.TryGetValue(instance, out prefab))
            {
                Debug.LogError("SpawnPool " + name + ": " + instance.name + " was not spawned by this pool");
                return;
            }
            instance.gameObject.SetActive(false);
            instance.SetParent(transform, false);
            Stack<Transform> free;
            if (!_despawned.TryGetValue(prefab, out free))
            {
                _despawned[prefab] = free = new Stack<Transform>();
            }
            free.Push(instance);
        }
    }
}
