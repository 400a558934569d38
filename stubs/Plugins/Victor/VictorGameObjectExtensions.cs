// Stand-in for the unidentified "Victor" utility library's GameObject/Transform extensions that the game calls
// (global namespace, no using needed): ReParent, SetLayerRecursively, Recycle, DestroyAllChildrenImmediate.
using PathologicalGames;
using UnityEngine;

public static class VictorGameObjectExtensions
{
    /// <summary>Moves the child under the new parent, keeping its local position, rotation and scale.</summary>
    public static void ReParent(this Transform child, Transform parent)
    {
        child.SetParent(parent, false);
    }

    public static void ReParent(this Transform child, GameObject parent)
    {
        child.SetParent(parent != null ? parent.transform : null, false);
    }

    public static void ReParent(this GameObject child, Transform parent)
    {
        child.transform.SetParent(parent, false);
    }

    public static void ReParent(this GameObject child, GameObject parent)
    {
        child.transform.SetParent(parent != null ? parent.transform : null, false);
    }

    public static void SetLayerRecursively(this GameObject gameObject, int layer)
    {
        gameObject.layer = layer;
        foreach (Transform child in gameObject.transform)
        {
            child.gameObject.SetLayerRecursively(layer);
        }
    }

    /// <summary>Gives the object back to the spawn pool that spawned it, or destroys it when no pool did.</summary>
    public static void Recycle(this GameObject gameObject)
    {
        foreach (SpawnPool pool in PoolManager.Pools.All)
        {
            if (pool != null && pool.IsSpawned(gameObject.transform))
            {
                pool.Despawn(gameObject.transform);
                return;
            }
        }
        Object.Destroy(gameObject);
    }

    public static void DestroyAllChildrenImmediate(this Transform transform)
    {
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Object.DestroyImmediate(transform.GetChild(i).gameObject);
        }
    }
}
