/*
 * Sets up the gameplay scene's runtime objects within one step. It creates a new object hosting
 * the gameplay manager, loads a fallback encounter when none was chosen, instantiates the pooled
 * prefabs from Resources, and creates an object hosting the audio component.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

public class EnvironmentSceneBootStep : BaseBootStep 
{
	public EnvironmentSceneBootStep()
	{
	}

	public override IEnumerator Run()
	{
		GameObject gameplayManager = new GameObject();
		gameplayManager.AddComponent<GameplayManager>();

		if (TransitionManager.Instance.Encounter == null)
		{
			// FirstOrDefault yields null when no encounter has this name, and that null is still
			// passed on to LoadEncounter.
			Encounter defaultEncounter = ServiceLocator.Get<IDataService>().Encounters.FirstOrDefault( (Encounter e) => e.Name == "Asset_Encounter_Default");
			TransitionManager.Instance.LoadEncounter(defaultEncounter, false);
		}

        //INSTANTIATE POOLS
        Object.Instantiate( Resources.Load("Tech/Prefabs/PropPool") );
        Object.Instantiate( Resources.Load("Tech/Prefabs/TilePool") );
        Object.Instantiate( Resources.Load("Tech/Prefabs/UIPool") );
        Object.Instantiate( Resources.Load("Tech/Prefabs/WeaponPool") );
        Object.Instantiate( Resources.Load("Tech/Prefabs/VFXAttackPool") );
        Object.Instantiate( Resources.Load("Tech/Prefabs/VFXHitPool") );
        Object.Instantiate( Resources.Load("Tech/Prefabs/VFXGridPool") );
        Object.Instantiate( Resources.Load("Tech/Prefabs/VFXReinforcementPool") );
        Object.Instantiate( Resources.Load("Tech/Prefabs/VFXSpecialPool") );

		GameObject masterAudio = new GameObject();
		masterAudio.AddComponent<MasterAudio>();

		// Yielding a single null ends the step one frame after it starts, by which point every
		// object above already exists.
		yield return null;
	}
}
