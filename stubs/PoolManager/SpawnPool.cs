// Stand-in for PoolManager (not served): a pool of clones per prefab. Spawn reuses a despawned clone, else
// instantiates one under the pool; past a prefab's limit the oldest clone is taken back first.
// OnSpawned and OnDespawned are sent with the pool.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        class PrefabPool
        {
            public readonly List<Transform> spawned = new List<Transform>();
            public readonly Queue<Transform> despawned = new Queue<Transform>();
            public int limit = int.MaxValue;
        }

        readonly Dictionary<Transform, PrefabPool> prefabs = new Dictionary<Transform, PrefabPool>();
        readonly Dictionary<Transform, PrefabPool> owners = new Dictionary<Transform, PrefabPool>();
        readonly Dictionary<Transform, int> lives = new Dictionary<Transform, int>();

        public void AddPrefab(Transform prefab, int preloadAmount, int limitAmount)
        {
            if (prefabs.ContainsKey(prefab))
                return;
            var p = prefabs[prefab] = new PrefabPool { limit = limitAmount };
            for (int i = 0; i < preloadAmount; i++)
            {
                var t = Make(prefab, p);
                t.gameObject.SetActive(false);
                p.despawned.Enqueue(t);
            }
        }

        Transform Make(Transform prefab, PrefabPool p)
        {
            var t = Instantiate(prefab);
            t.SetParent(transform);
            owners[t] = p;
            return t;
        }

        public Transform Spawn(Transform prefab)
        {
            if (!prefabs.TryGetValue(prefab, out var p))
                p = prefabs[prefab] = new PrefabPool();
            if (p.despawned.Count == 0 && p.spawned.Count >= p.limit)
                Despawn(p.spawned[0]);
            var t = p.despawned.Count > 0 ? p.despawned.Dequeue() : Make(prefab, p);
            p.spawned.Add(t);
            lives[t] = lives.GetValueOrDefault(t) + 1;
            t.gameObject.SetActive(true);
            t.gameObject.BroadcastMessage("OnSpawned", this);
            return t;
        }

        public void Despawn(Transform instance)
        {
            var p = owners[instance];
            if (!p.spawned.Remove(instance))
                return;
            instance.gameObject.BroadcastMessage("OnDespawned", this);
            instance.gameObject.SetActive(false);
            p.despawned.Enqueue(instance);
        }

        public void Despawn(Transform instance, float seconds)
        {
            StartCoroutine(DespawnLater(instance, seconds, lives[instance]));
        }

        IEnumerator DespawnLater(Transform instance, float seconds, int life)
        {
            yield return new WaitForSeconds(seconds);
            if (lives[instance] == life)
                Despawn(instance);
        }
    }
}
