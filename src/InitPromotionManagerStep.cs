/*
 * Initializes the promotion manager, then its trigger handler, then yields one frame.
 */
using System.Collections;
using Lorrorio.Boot;

public class InitPromotionManagerStep : BaseBootStep
{
	public override IEnumerator Run()
	{
		PromotionManager.Instance.Initialize();
		PromotionTriggerHandler.Instance.Initialize();

		yield return null;
	}
}
