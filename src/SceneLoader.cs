/*
 * Loads scenes by name, first loading the asset bundle that holds the scene together with its
 * dependencies whenever Unity cannot load the scene directly. Load, LoadAsync and LoadAdditive all
 * run LoadFromBundles and then switch scenes synchronously, asynchronously, or additively.
 * GetBundleForLevel picks the bundle from fixed world scene names, name patterns, and the region
 * of the location whose Environment matches the scene. CanLoad reports whether a location's scene
 * is reachable given which bundles are loaded.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.Core;
using Lorrorio.ContentManager;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

public class SceneLoader
{
    /// <summary>
    /// Scenes that are always packed in the WorldScenes bundle.
    /// </summary>
    private static readonly string[] kWorldScenes = new[]
    {
        Scene.AudioScene,
        Scene.MainGameScene,
        Scene.WorldGameScene,
        Scene.WorldLoaderScene,
        Scene.GatchaIntroScene,
        Scene.GatchaScene
    };

    /// <summary>
    /// Lowercase Caribbean scene names that go in the first Caribbean bundle; every other Caribbean
    /// scene goes in the second one.
    /// </summary>
    private static readonly string[] kInitialCaribbeanScenes = new[]
    {
        "scn_worldmap_caribbean",
        "scn_r02_s01_v01_day",
        "scn_r02_s01_v02_night",
        "scn_r02_s02_v01_day",
        "scn_r02_s02_v02_weather"
    };

    /// <summary>
    /// Makes a scene loadable by loading its bundle first; it does nothing when Unity can already
    /// load the scene.
    /// </summary>
    private static System.Collections.IEnumerator LoadFromBundles(string levelName)
    {
        //bundle loading happens here

        bool shouldLoadBundle = false;

        // A bundle is needed only when the scene cannot be streamed directly, for example when it
        // is neither in the build nor in an already loaded bundle.
        shouldLoadBundle = !Application.CanStreamedLevelBeLoaded(levelName);

        if (shouldLoadBundle)
        {
            string bundle = GetBundleForLevel(levelName);

            if (bundle != string.Empty)
            {
                var load = new Task(LoadBundleDependencies(bundle), true);
                while (load.Running)
                {
                    yield return null;
                }

                // Loads the scene name from the bundle through ContentProvider after the bundle
                // and its dependencies are in memory, so the level load that follows can find it.
                ContentProvider.Instance.LoadBundledAsset(bundle, levelName);
            }
        }
    }
	
    public static IEnumerator Load(string levelName)
    {
        var loadTask = new Task(LoadFromBundles(levelName), true);
        while (loadTask.Running)
        {
            yield return null;
        }

        // Synchronous switch to a single scene; the frame stalls until the scene is loaded.
        Application.LoadLevel(levelName);
    }

    /// <summary>
    /// Asynchronous single-scene load that resets the back button handler before anything else,
    /// then yields until the AsyncOperation reports isDone.
    /// </summary>
    public static IEnumerator LoadAsync(string levelName)
    {
        //We are loading a new scene, stop listening for android back button presses from previous 
        SingletonBehaviour<BackButtonHandlerComponent>.Instance.Reset();

        var loadTask = new Task(LoadFromBundles(levelName), true);
        while (loadTask.Running)
        {
            yield return null;
        }

        AsyncOperation asyncLoad = Application.LoadLevelAsync(levelName);
        while (!asyncLoad.isDone)
            yield return null;
    }

    /// <summary>
    /// Like LoadAsync, but adds the scene to the ones already open and does not reset the back
    /// button handler.
    /// </summary>
    public static IEnumerator LoadAdditive(string levelName)
    {
        var loadTask = new Task(LoadFromBundles(levelName), true);
        while (loadTask.Running)
        {
            yield return null;
        }

        AsyncOperation asyncLoad = Application.LoadLevelAdditiveAsync(levelName);
        while (!asyncLoad.isDone)
            yield return null;
    }

    /// <summary>
    /// Checks run in a fixed order: world scenes, multiplayer names, then the Caribbean, Desert and
    /// Empire regions. The first match wins.
    /// </summary>
    private static string GetBundleForLevel(string levelName)
    {
        // Exact, case-sensitive match against the world scene names.
        if (kWorldScenes.Contains(levelName))
        {
            return BundleDependencies.WorldScenes;
        }

        //Multiplayer
        if( levelName.ToLower().Contains("floatingboats"))
        {
            return BundleDependencies.MultiplayerScenes;
        }
        
        //Caribbean region
        if (DataManager.Instance.LocationDatabase.Locations.FirstOrDefault(loc => levelName == loc.Environment)?.Region == RegionType.Caribbean
            || levelName.ToLower().Contains("worldmap_caribbean"))
        {
            // Example: "scn_r02_s01_v01_day" is in the initial list and maps to CaribbeanScenes;
            // any other Caribbean scene maps to CaribbeanScenes2. The name is lowercased before
            // the check.
            return kInitialCaribbeanScenes.Contains(levelName.ToLower()) ? BundleDependencies.CaribbeanScenes : BundleDependencies.CaribbeanScenes2;
        }

        //Desert region
        if (DataManager.Instance.LocationDatabase.Locations.FirstOrDefault(loc => levelName == loc.Environment)?.Region == RegionType.Desert
            || levelName.ToLower().Contains("worldmap_desert"))
        {
            // Reached when the matched location is in the Desert region or the name contains
            // "worldmap_desert".
            return BundleDependencies.DesertScenes;
        }

        if (DataManager.Instance.LocationDatabase.Locations.FirstOrDefault(loc => levelName == loc.Environment)?.Region == RegionType.Empire
            || levelName.ToLower().Contains("worldmap_europe"))
        {
            // Reached when the matched location is in the Empire region or the name contains
            // "worldmap_europe".
            return BundleDependencies.EmpireScenes;
        }

        // A location can still match here if its region is none of the three handled above; the
        // error log names that region.
        var location = DataManager.Instance.LocationDatabase.Locations.FirstOrDefault(l => levelName == l.Environment);
        if(location != null)
        {
            Debug.LogError(string.Format("{0} is not in the right bundle, should be in {1}'s bundle", levelName, location.Region.ToString()));
        }

        // With no match, the scene name itself is used as the bundle name.
        return levelName;
    }

    /// <summary>
    /// Returns true for Desert and Empire locations. For Caribbean it returns true for the initial
    /// scenes, or for any scene once CaribbeanScenes2 is loaded. It returns false for every other
    /// region.
    /// </summary>
    public static bool CanLoad(Location location)
    {
        if(location.Region == RegionType.Caribbean)
        {
            // The stored environment name is lowercased to match the lowercase list.
            if(kInitialCaribbeanScenes.Contains(location.Environment.ToLower()))
            {
                return true;
            }

            if(SingletonBehaviour<AssetBundleManager>.Instance.IsBundleLoaded(BundleDependencies.CaribbeanScenes2))
            {
                return true;
            }
        }
        else if(location.Region == RegionType.Desert 
                || location.Region == RegionType.Empire)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Collects the bundle's dependencies followed by the bundle itself, so the dependencies load
    /// first. When the bundle is already loaded the list stays empty.
    /// </summary>
    private static IEnumerator LoadBundleDependencies(string bundle)
    {
        var requiredBundles = new List<string>();
        if(!SingletonBehaviour<AssetBundleManager>.Instance.IsBundleLoaded(bundle))
        {
            var dependencies = SingletonBehaviour<AssetBundleManager>.Instance.FindDependentAssetBundleIdList(bundle);
            if(dependencies != null && dependencies.Count() > 0)
            {
                requiredBundles.AddRange(dependencies);
            }

            requiredBundles.Add(bundle);
        }

        // Each load is awaited before the next one starts, which keeps the dependency order.
        for(int i = 0; i < requiredBundles.Count; i++)
        {
            if(!SingletonBehaviour<AssetBundleManager>.Instance.IsBundleLoaded(bundle))
            {
                var load = new Task(SingletonBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(requiredBundles[i]), true);
                while(load.Running)
                {
                    yield return null;
                }
            }
        }
    }
}
