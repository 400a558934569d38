/*
 * Hooks the upgrade panel's inventory selection event and calls Finish on the first item selected,
 * whichever item it is.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionForgeItemSelected : SuccessConditionBase
	{
		private void OnEnable()
		{
			UIUpgradePanelComponent upgradeComp = RegisterComponent.GetComponent<UIUpgradePanelComponent>("UpgradePanelComponent");
			upgradeComp.InventoryList.InventoryItemSelectedEvent.AddListener(OnInventoryItemSelected);
		}

		private void OnInventoryItemSelected(UIInventoryListItemComponent item)
		{
			// The panel is fetched again by the same key so the listener can be removed from the
			// same list it was added to.
			UIUpgradePanelComponent upgradeComp = RegisterComponent.GetComponent<UIUpgradePanelComponent>("UpgradePanelComponent");
			upgradeComp.InventoryList.InventoryItemSelectedEvent.RemoveListener(OnInventoryItemSelected);
			Finish();
		}
	}
}
