/*
 * Instantiates the WorldData prefab from the world asset bundle only when no object named
 * "WorldData" can be found.
 */
using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using UnityEngine;

public class SceneDataInitializationBootStep : BaseBootStep
{

    public override IEnumerator Run()
    {
        if(GameObject.Find("WorldData") == null)
        {
            Object.Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "Tech/Prefabs/WorldData"));
        }
        yield return null;
    }
}
