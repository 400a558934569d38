/*
 * Ensures a persistent time tracker exists: when no GameObject is registered as TimeTracker, the
 * prefab is loaded from Resources, instantiated, renamed and kept across scenes.
 */
using System.Collections;
using Lorrorio.Boot;
using UnityEngine;

public class AddTimeTracker : BaseBootStep
{
	public override IEnumerator Run()
	{
		GameObject timeTrackerGO = RegisterComponent.GetGameObject("TimeTracker");
		if (!timeTrackerGO)
		{
			timeTrackerGO = Object.Instantiate(Resources.Load("Tech/Prefabs/Boot/Prefab_TimeTracker")) as GameObject;
			timeTrackerGO.name = "_TimeTracker";
			Object.DontDestroyOnLoad(timeTrackerGO);
		}

		yield return null;
	}
}
