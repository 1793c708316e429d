/*
 * Takes an agent from the pool for the given spawn type and records that type on it, so
 * Agent.Destroy can return it to the same pool.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using Lockstep;


namespace obneto.game.ls
{
    public static class AgentCreator
    {
        public static Agent Create(SpawnType spawnType, AssetName bundleName)
        {
            Agent instance = null;
            switch (spawnType)
            {
                case SpawnType.Agent:
                    instance = Pools.SpawnAgent(bundleName);
                    break;
                case SpawnType.Hun:
                    instance = Pools.SpawnHun(bundleName);
                    break;
                case SpawnType.Bullet:
                    instance = Pools.SpawnBullet(bundleName);
                    break;
                case SpawnType.AgentAir:
                    instance = Pools.SpawnAgentAir<Agent>(bundleName);
                    break;
                default:
                    break;
            }
            // Setting spawnType after spawning overwrites any value left from the instance's
            // earlier use.
            instance.spawnType = spawnType;

            return instance;
        }
    }
}
