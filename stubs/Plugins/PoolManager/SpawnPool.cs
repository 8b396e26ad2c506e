// Stand-in for the PathologicalGames pool manager: a pool that reuses deactivated instances of its prefabs.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    /// <summary>
    /// Registers under <see cref="poolName"/> (the GameObject's name when empty) on Awake. Spawn takes a
    /// despawned instance of the named prefab (moved, then activated) or instantiates a new one;
    /// Despawn deactivates an instance and keeps it under the pool for reuse.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";

        /// <summary>The prefabs this pool can spawn, by name.</summary>
        public readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();

        private readonly List<PrefabPool> prefabPools = new List<PrefabPool>();

        private void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
            {
                poolName = gameObject.name;
            }
            PoolManager.Pools.Add(this);
        }

        private void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }

        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            if (prefabs.ContainsKey(prefabPool.prefab.name))
            {
                return;
            }
            prefabPool.spawnPool = this;
            prefabPools.Add(prefabPool);
            prefabs[prefabPool.prefab.name] = prefabPool.prefab;
            prefabPool.Preload();
        }

        public Transform Spawn(string prefabName)
        {
            PrefabPool prefabPool = Find(prefabName);
            return prefabPool == null ? null : Spawn(prefabPool, prefabPool.prefab.position, prefabPool.prefab.rotation, null);
        }

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
        {
            return Spawn(prefabName, pos, rot, null);
        }

        /// <summary>Null when the pool has no such prefab or its instance limit is reached.</summary>
        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot, Transform parent)
        {
            PrefabPool prefabPool = Find(prefabName);
            return prefabPool == null ? null : Spawn(prefabPool, pos, rot, parent);
        }

        private Transform Spawn(PrefabPool prefabPool, Vector3 pos, Quaternion rot, Transform parent)
        {
            Transform inst = prefabPool.SpawnInstance(pos, rot);
            if (inst != null)
            {
                inst.parent = parent != null ? parent : transform;
            }
            return inst;
        }

        public void Despawn(Transform instance)
        {
            Despawn(instance, transform);
        }

        /// <summary>Deactivates the instance and puts it under <paramref name="parent"/>; an instance not spawned here is left alone.</summary>
        public void Despawn(Transform instance, Transform parent)
        {
            foreach (PrefabPool prefabPool in prefabPools)
            {
                if (prefabPool.DespawnInstance(instance))
                {
                    instance.parent = parent;
                    return;
                }
            }
            Debug.LogWarning("SpawnPool " + poolName + ": " + (instance != null ? instance.name : "null") + " was not spawned here");
        }

        public bool IsSpawned(Transform instance)
        {
            foreach (PrefabPool prefabPool in prefabPools)
            {
                if (prefabPool.spawned.Contains(instance))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Takes an existing instance into the pool under the prefab named <paramref name="prefabName"/>
        /// (the instance itself becomes that prefab when the pool has none), spawned or despawned,
        /// and optionally moved under the pool.
        /// </summary>
        public void Add(Transform instance, string prefabName, bool despawn, bool parent)
        {
            PrefabPool prefabPool = Find(prefabName, false);
            if (prefabPool == null)
            {
                prefabPool = new PrefabPool(instance) { preloadAmount = 0 };
                CreatePrefabPool(prefabPool);
            }
            if (parent)
            {
                instance.parent = transform;
            }
            prefabPool.spawned.Add(instance);
            if (despawn)
            {
                prefabPool.DespawnInstance(instance);
            }
        }

        private PrefabPool Find(string prefabName, bool logMissing = true)
        {
            foreach (PrefabPool prefabPool in prefabPools)
            {
                if (prefabPool.prefab.name == prefabName)
                {
                    return prefabPool;
                }
            }
            if (logMissing)
            {
                Debug.LogError("SpawnPool " + poolName + ": no prefab named " + prefabName);
            }
            return null;
        }
    }

    /// <summary>The instances of one prefab in a <see cref="SpawnPool"/>.</summary>
    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool limitInstances;
        public int limitAmount = 100;
        /// <summary>Kept for the callers; despawned instances are never culled here.</summary>
        public bool cullDespawned;

        internal SpawnPool spawnPool;
        internal readonly List<Transform> spawned = new List<Transform>();
        internal readonly List<Transform> despawned = new List<Transform>();

        public PrefabPool(Transform prefab)
        {
            this.prefab = prefab;
        }

        internal void Preload()
        {
            while (spawned.Count + despawned.Count < preloadAmount && !AtLimit())
            {
                Transform inst = Instantiate(prefab.position, prefab.rotation);
                inst.gameObject.SetActive(false);
                inst.parent = spawnPool.transform;
                despawned.Add(inst);
            }
        }

        internal Transform SpawnInstance(Vector3 pos, Quaternion rot)
        {
            Transform inst;
            if (despawned.Count > 0)
            {
                inst = despawned[0];
                despawned.RemoveAt(0);
                inst.position = pos;
                inst.rotation = rot;
                spawned.Add(inst);
                inst.gameObject.SetActive(true);
                return inst;
            }
            if (AtLimit())
            {
                return null;
            }
            inst = Instantiate(pos, rot);
            spawned.Add(inst);
            inst.gameObject.SetActive(true);
            return inst;
        }

        internal bool DespawnInstance(Transform inst)
        {
            if (!spawned.Remove(inst))
            {
                return false;
            }
            despawned.Add(inst);
            inst.gameObject.SetActive(false);
            return true;
        }

        private bool AtLimit() => limitInstances && spawned.Count + despawned.Count >= limitAmount;

        private Transform Instantiate(Vector3 pos, Quaternion rot)
        {
            GameObject go = (GameObject)Object.Instantiate(prefab.gameObject, pos, rot);
            go.name = prefab.name;
            return go.transform;
        }
    }
}
