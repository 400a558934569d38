using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using UnityEngine;

/// <summary>
/// Generates the board, it is it's own boot step because we want to be able to set up a second star without
/// regenerating it since the board does not currently get destroyed when unloading a level.
/// </summary>
public class BoardGenerationBootStep : BaseBootStep
{
    /// <summary>
    /// Path of the board prefab inside the WorldAssets bundle.
    /// </summary>
    private const string kBoardPrefabPath = "Tech/Prefabs/Prefab_board";

    /// <summary>
    /// Each run creates a new board instance; nothing checks for one that already exists.
    /// </summary>
    public override IEnumerator Run()
    {
        var boardPrefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, kBoardPrefabPath) as GameObject;
        var boardGO = Object.Instantiate(boardPrefab) as GameObject;
        
        var gameBoard =  boardGO.GetComponent<Board>();
        gameBoard.Init();

        yield return null;
    }
}
