/*
 * Listens to the main menu's screen-opened event and calls Finish when the opened screen matches
 * the configured one. The listener is attached on enable and detached on disable.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionEnterScreen : SuccessConditionBase
	{
		[SerializeField]
		private MenuType screen;

	
		private void OnEnable()
		{
			UIMainMenuComponent menu = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
			menu.WorldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
		}

		private void OnDisable()
		{
			UIMainMenuComponent menu = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
			menu.WorldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
		}

		/// <summary>
		/// Other screens are ignored, and the listener stays attached after a match.
		/// </summary>
		private void OnScreenOpened(MenuType menuType)
		{
			if(menuType == screen)
			{
				Finish();
			}
		}
	}
}
