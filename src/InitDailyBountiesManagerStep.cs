/*
 * Initializes the daily bounties manager, then yields one frame.
 */
using System.Collections;
using Lorrorio.Boot;

public class InitDailyBountiesManagerStep : BaseBootStep
{
	public override IEnumerator Run()
	{
		DailyBountiesManager.Instance.Initialize();
	
		yield return null;
	}
}
