// Stand-in for Path-o-logical Games' SpawnPoolsDict: the pools by their poolName; a pool adds itself when it wakes.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPoolsDict
    {
        private readonly Dictionary<string, SpawnPool> _pools = new Dictionary<string, SpawnPool>();

        /// <summary>A pool whose object was destroyed counts as gone.</summary>
        public bool ContainsKey(string poolName)
        {
            SpawnPool pool;
            return _pools.TryGetValue(poolName, out pool) && pool != null;
        }

        public SpawnPool this[string poolName]
        {
            get
            {
                SpawnPool pool;
                if (!_pools.TryGetValue(poolName, out pool) || pool == null)
                {
                    throw new KeyNotFoundException("No spawn pool named " + poolName);
                }
                return pool;
            }
        }

        internal void Add(SpawnPool pool)
        {
            // A second pool with the same poolName silently replaces the first in this stub,
            // whereas PoolManager's own dictionary logs an error and keeps the first.
            _pools[pool.poolName] = pool;
        }

        internal void Remove(SpawnPool pool)
        {
            SpawnPool current;
            if (_pools.TryGetValue(pool.poolName, out current) && ReferenceEquals(current, pool))
            {
                _pools.Remove(pool.poolName);
            }
        }

        internal IEnumerable<SpawnPool> All
        {
            get { return _pools.Values; }
        }
    }
}
