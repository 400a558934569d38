/*
 * Checks and updates the localization file once per process; the static flag is set only after
 * that check task finishes.
 */
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.Core;
using Lorrorio.Localization;

public class InitializeLocalization : BaseBootStep
{
	private static bool _ranOnce = false;

	public override IEnumerator Run()
	{
		if (!_ranOnce)
		{
			Task task = new Task(LocalizationHelper.CheckAndUpdateFile());
			while (task.Running)
			{
				yield return null;
			}

			_ranOnce = true;
		}
	}
}
