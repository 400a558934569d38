/*
 * Makes sure the current region's scene bundle is loaded, then loads the environment for the
 * current encounter. Each load runs as a Task that the step polls once per frame, so the step
 * finishes only after both are done.
 */
using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.Core;
using Lorrorio.ContentManager;
using UnityEngine;

public class EnvironmentLoadingBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        var region = DataManager.Instance.CurrentPlayer.Progression.CurrentRegion;
        // The region load is skipped when its scene bundle is already loaded, so booting again in
        // the same region costs no reload.
        if(!SingletonBehaviour<AssetBundleManager>.Instance.IsBundleLoaded(BundleDependencies.SceneBundleForRegion(region)))
        {
            var loading = new Task(ContentProvider.Instance.LoadRegion(region), true);
            while(loading.Running)
            {
                yield return null;
            }
        }

        var loadEnvironmenet = new Task(TransitionManager.Instance.LoadEncounterEnvironment(), true);
        while(loadEnvironmenet.Running)
        {
            yield return null;
        }
    }
}
