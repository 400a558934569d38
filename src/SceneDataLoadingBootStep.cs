/*
 * Ensures TransitionManager has an encounter by loading the one named "Asset_Encounter_Default"
 * when none is set. Later steps such as stage setup read this encounter.
 */
using System.Collections;
using System.Linq;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

public class SceneDataLoadingBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        if(TransitionManager.Instance.Encounter == null)
        {
            var defaultEncounter = ServiceLocator.Get<IDataService>().Encounters.FirstOrDefault((e) => e.Name == "Asset_Encounter_Default");
            TransitionManager.Instance.LoadEncounter(defaultEncounter, true);
        }
        yield return null;
    }
}
