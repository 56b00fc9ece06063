// Stand-in for PoolManager (not served): pools by name; a scene makes its pools with Create.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        public SpawnPool this[string poolName] => pools[poolName];

        public SpawnPool Create(string poolName)
        {
            return pools[poolName] = new GameObject(poolName).AddComponent<SpawnPool>();
        }
    }
}
