/*
 * Calls Finish once the registered character tooltip's active state equals _opened, checking every
 * frame; if no tooltip is registered, it finishes at once.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionCharacterTooltipOpened : SuccessConditionBase
	{
		/// <summary>
		/// True waits for the tooltip to be shown; false waits for it to be hidden.
		/// </summary>
		[SerializeField]
		private bool _opened;
		private UICharacterTooltipComponent _characterTooltip;
	
		private void OnEnable()
		{
			_characterTooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");
			if(_characterTooltip == null)
			{
				Finish();
			}
		}

		private void Update()
		{
			if(_characterTooltip != null && _characterTooltip.gameObject.activeSelf == _opened)
			{
				Finish();
			}
		}
	}
}
