// Stand-in for the PathologicalGames pool manager: the registry of spawn pools by name.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    /// <summary>Pools by name. A <see cref="SpawnPool"/> adds itself on Awake and leaves on OnDestroy.</summary>
    public class SpawnPoolsDict
    {
        private readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        /// <summary>The pool of that name, or null (with an error logged) when there is none.</summary>
        public SpawnPool this[string poolName]
        {
            get
            {
                SpawnPool pool;
                if (!pools.TryGetValue(poolName, out pool))
                {
                    Debug.LogError("PoolManager: no pool named " + poolName);
                }
                return pool;
            }
        }

        public bool ContainsKey(string poolName) => pools.ContainsKey(poolName);

        public bool TryGetValue(string poolName, out SpawnPool pool) => pools.TryGetValue(poolName, out pool);

        /// <summary>Makes a GameObject of that name holding a new pool (what a scene's pool object would be).</summary>
        public SpawnPool Create(string poolName)
        {
            return new GameObject(poolName).AddComponent<SpawnPool>();
        }

        internal void Add(SpawnPool pool) => pools[pool.poolName] = pool;

        internal void Remove(SpawnPool pool)
        {
            SpawnPool known;
            if (pools.TryGetValue(pool.poolName, out known) && known == pool)
            {
                pools.Remove(pool.poolName);
            }
        }
    }
}
