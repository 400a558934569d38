using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

/// <summary>
/// Spaces numberOfSteps - 1 pooled separators evenly across the grid's original cell width.
/// </summary>
public class UIProgressBarSeperatorGrid : MonoBehaviour
{
    public GameObject separatorPrefab;
    public UIProgressBar progressBar;
    public UIGrid grid;
    List<Transform> separators;

    private float gridOriginWidth;

    void Awake()
    {
        separators = new List<Transform>();
        // The width is kept from Awake because Refresh overwrites cellWidth.
        gridOriginWidth = grid.cellWidth;
    }

    public void OnDespawned()
    {
        foreach(Transform sep in separators)
        {
            PoolManager.Pools[Pools.WorldUI].Despawn(sep);
        }

        separators.Clear();
    }

    public void Refresh()
    {
        foreach(Transform sep in separators)
        {
            PoolManager.Pools[Pools.WorldUI].Despawn(sep);
        }

        separators.Clear();


        // With 4 steps this gives 3 separators at a quarter of the original width each; with one
        // step the count is zero and no separator is spawned.
        int numOfSeps = progressBar.numberOfSteps - 1;

        grid.cellWidth = gridOriginWidth / (numOfSeps + 1);

        for(int i=0; i< numOfSeps; i++)
        {
            Transform sep = PoolManager.Pools[Pools.WorldUI].Spawn(separatorPrefab.transform);
            sep.ReParent(grid.transform);

            separators.Add(sep);
        }

        grid.Reposition();
    }
}
