/*
 * Clears shared runtime state before a reboot. It uninitializes the content provider, resets the
 * data, component, tracking and promotion singletons, sets the active menu to None, and ends one
 * frame later.
 */
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using System.Collections;

namespace Lorrorio.Boot
{
	public class ResetStaticContent : BaseBootStep
	{
		public ResetStaticContent()
		{
		}

		public override IEnumerator Run()
		{
			Lorrorio.AssetBundles.ContentProvider.Instance.Uninitialize();
			DataManager.Instance.Reset();
			SingletonBehaviour<ComponentManager>.Instance.Clear();
			UIMainMenuComponent.ActiveMenu = MenuType.None;
			DataTracker.Instance.ResetTracking();
			SingletonBehaviour<PromotionManager>.Instance.Reset();
			SingletonBehaviour<PromotionTriggerHandler>.Instance.Reset();
			
			yield return null;
		}
	}
}
