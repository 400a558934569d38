// Stand-in for Path-o-logical Games' SpawnPool: pooling over Instantiate. Spawn reuses a despawned instance
// of the same prefab or instantiates one; Despawn deactivates it and keeps it under the pool. Instances get
// the OnSpawned / OnDespawned messages. `prefabs` stands for the pool's prefab list set in the editor; the
// by-name Spawn looks there.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";
        public List<Transform> prefabs = new List<Transform>();

        private readonly List<Transform> _spawned = new List<Transform>();
        private readonly Dictionary<Transform, Transform> _prefabOf = new Dictionary<Transform, Transform>();
        private readonly Dictionary<Transform, List<Transform>> _despawned = new Dictionary<Transform, List<Transform>>();

        protected virtual void Awake()
        {
            if (string.IsNullOrEmpty(poolName))
            {
                poolName = gameObject.name.Replace("Pool", "");
            }
            PoolManager.Pools.Add(this);
        }

        protected virtual void OnDestroy()
        {
            PoolManager.Pools.Remove(this);
        }

        public Transform Spawn(Transform prefab)
        {
            return Spawn(prefab, transform);
        }

        public Transform Spawn(Transform prefab, Transform parent)
        {
            if (prefab == null)
            {
                Debug.LogError("SpawnPool " + poolName + ": no prefab to spawn");
                return null;
            }
            Transform instance = null;
            List<Transform> idle;
            if (_despawned.TryGetValue(prefab, out idle))
            {
                idle.RemoveAll(t => t == null);
                if (idle.Count > 0)
                {
                    instance = idle[idle.Count - 1];
                    idle.RemoveAt(idle.Count - 1);
                }
            }
            if (instance == null)
            {
                instance = Instantiate(prefab);
                _prefabOf[instance] = prefab;
            }
            instance.SetParent(parent, false);
            _spawned.Add(instance);
            instance.gameObject.SetActive(true);
            instance.gameObject.BroadcastMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
            return instance;
        }

        public Transform Spawn(Component prefab)
        {
            return Spawn(prefab != null ? prefab.transform : null, transform);
        }

        public Transform Spawn(string prefabName)
        {
            return Spawn(prefabName, transform);
        }

        public Transform Spawn(string prefabName, Transform parent)
        {
            // Only this list is searched, so a prefab first spawned by reference is not found by
            // name here, while SpawnPool also finds by name every prefab it has pooled.
            Transform prefab = prefabs.Find(p => p != null && p.name == prefabName);
            if (prefab == null)
            {
                Debug.LogError("SpawnPool " + poolName + ": no prefab named " + prefabName);
                return null;
            }
            return Spawn(prefab, parent);
        }

        public bool IsSpawned(Transform instance)
        {
            return instance != null && _spawned.Contains(instance);
        }

        /// <summary>Back into the pool: inactive, under the pool, ready for the next Spawn of its prefab.</summary>
        public void Despawn(Transform instance)
        {
            Despawn(instance, transform);
        }

        public void Despawn(Transform instance, Transform parent)
        {
            if (instance == null || !_spawned.Remove(instance))
            {
                Debug.LogWarning("SpawnPool " + poolName + ": " + (instance != null ? instance.name : "null") + " was not spawned by this pool");
                return;
            }
            instance.gameObject.BroadcastMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
            instance.gameObject.SetActive(false);
            instance.SetParent(parent, false);
            Transform prefab;
            if (_prefabOf.TryGetValue(instance, out prefab))
            {
                List<Transform> idle;
                if (!_despawned.TryGetValue(prefab, out idle))
                {
                    idle = new List<Transform>();
                    _despawned[prefab] = idle;
                }
                idle.Add(instance);
            }
        }

        public void Despawn(Transform instance, float seconds)
        {
            StartCoroutine(DespawnLater(instance, seconds));
        }

        public void DespawnAll()
        {
            foreach (Transform instance in _spawned.ToArray())
            {
                Despawn(instance);
            }
        }

        private IEnumerator DespawnLater(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (IsSpawned(instance))
            {
                Despawn(instance);
            }
        }
    }
}
