/*
 * Creates a persistent _SceneDispatcher object with a SceneDispatcherComponent unless one is
 * already found, so repeated boots keep a single dispatcher.
 */
using System.Collections;
using Lorrorio.Boot;
using UnityEngine;

public class CreateSceneDispatcher : BaseBootStep
{
	public override IEnumerator Run()
	{
		SceneDispatcherComponent dispatcher = Object.FindObjectOfType<SceneDispatcherComponent>();
		if (dispatcher == null)
		{
			GameObject dispatcherGO = new GameObject { name = "_SceneDispatcher" };
			dispatcherGO.AddComponent<SceneDispatcherComponent>();
			Object.DontDestroyOnLoad(dispatcherGO);
		}

		yield return null;
	}
}
