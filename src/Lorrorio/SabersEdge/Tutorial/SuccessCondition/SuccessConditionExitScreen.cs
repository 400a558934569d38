/*
 * Waits for the main menu to report the configured screen closed, then detaches its listener and
 * calls Finish.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionExitScreen : SuccessConditionBase
	{
		[SerializeField]
		private MenuType _screen;

		private void OnEnable()
		{
			UIMainMenuComponent menu = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
			menu.WorldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);
		}

		/// <summary>
		/// Closing any other screen leaves the listener attached; the menu is looked up again under
		/// the same key so the listener can be removed.
		/// </summary>
		private void OnScreenClosed(MenuType menuType)
		{
			if(menuType == _screen)
			{
				UIMainMenuComponent menu = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");
				menu.WorldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);
				Finish();
			}
		}
	}
}
