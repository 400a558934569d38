/*
 * Swaps the world map to the player's current region. It finds the region entry whose type matches
 * the player's progression, destroys any registered "Region" root, and loads that region's prefab
 * scene additively. It then turns off saga map gestures and initializes the world map event
 * listener. If no region entry matches, nothing is loaded or destroyed.
 */
using System.Collections;
using System.Linq;
using Lorrorio.Boot;
using Lorrorio.Core;
using Lorrorio.ContentManager;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

public class InitializeRegion : BaseBootStep
{
    private UIPopup _popup;
    private bool _loaded;

    private Region _currentRegion;

    private ContentUpdateComponent _bundleLoadingUI;

    public override IEnumerator Run()
    {
        // Null here means no region entry in the database has the player's current region type.
        _currentRegion = DataManager.Instance.RegionDatabase.Regions.FirstOrDefault((reg) => reg.Type == DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);

        if(_currentRegion != null)
        {
            var regionRoot = RegisterComponent.GetGameObject("Region");
            if(regionRoot != null)
            {
                // Get rid of the last region
                Object.Destroy(regionRoot);
            }

            var regionLoading = new Task(SceneLoader.LoadAdditive(_currentRegion.Prefab), true);
            while(regionLoading.Running)
            {
                yield return null;
            }

            // This runs only after the additive load has finished, so the gesture toggle and the
            // listener lookup act on the newly loaded region.
            WorldUtils.ToggleSagaMapGestures(false);

            var worldEventListener = RegisterComponent.GetComponent<UIWorldMapEventListener>("UIWorldMapEventListener");
            worldEventListener.Initialize();         
        }

        yield return null;
    }
}
