/*
 * Loads game data when it is not loaded yet, waits for it, then notifies the tracker.
 */
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.Core;

public class LoadTemplateBootStep : BaseBootStep
{
	public override IEnumerator Run()
	{
		if (!DataManager.Instance.DataLoaded)
		{
			bool loaded = false;

			// Created unstarted so the Finished handler is attached before the load runs.
			Task task = new Task(DataManager.Instance.LoadGameData(), false);
			task.Finished += manual =>
			{
				loaded = true;
			};

			task.Start();

			while (!loaded)
			{
				yield return null;
			}

			DataTracker.Instance.OnDataLoaded();
		}

		yield return null;
	}
}
