/*
 * Finishes a tutorial step when the registered GearTooltip's open state matches _opened, checked
 * each frame.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionWeaponTooltipOpened : SuccessConditionBase
	{
		[SerializeField]
		private bool _opened;
	
		private UIGearCardTooltipComponent _gearCardTooltip;
	
		private void OnEnable()
		{
			_gearCardTooltip = RegisterComponent.GetComponent<UIGearCardTooltipComponent>("GearTooltip");
			// With no tooltip registered, the step finishes at once.
			if (_gearCardTooltip == null)
				Finish();
		}
	
		private void Update()
		{
			if (_gearCardTooltip != null && _gearCardTooltip.IsOpen == _opened)
				Finish();
		}
	}
}
