/*
 * Builds the rank rewards list. Open activates the menu and instantiates one cell prefab per
 * configured rank, initializing each with its rank config and index. Close hides the menu and
 * destroys the cells, so the next Open rebuilds them from current progression without duplicates.
 */
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using UnityEngine;


public class UIRankRewardsMenuComponent : MonoBehaviour
{
    [SerializeField]
    private UIGrid _rewardsGrid;

    public void Open()
    {
        gameObject.SetActive(true);
        LoadRankRewardCells();
    }

    public void Close()
    {
        gameObject.SetActive(false);
        _rewardsGrid.transform.DestroyAllChildrenImmediate();
    }

    private void LoadRankRewardCells()
    {
        var prefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "GUI/Prefabs/Prefab_Cell_RankReward") as GameObject;
        for (int i = 0; i < DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.Count; i++)
        {
            var cell = Instantiate(prefab) as GameObject;
            // Assigning parent keeps the world transform, so local rotation and scale are reset
            // here before the grid's Reposition lays the cells out.
            cell.transform.parent = _rewardsGrid.transform;
            cell.transform.position = Vector3.zero;
            cell.transform.localRotation = Quaternion.identity;
            cell.transform.localScale = Vector3.one;
            var rankCell = cell.GetComponent<UIRankRewardCellComponent>();
            rankCell.InitializeRank(DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks[i], i);
        }

        _rewardsGrid.Reposition();
    }
}
