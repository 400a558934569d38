/*
 * Implements the rewards tab panel. Assigning the tab dispatcher subscribes Open and Close to the
 * reward-tab events, which show or hide this GameObject and toggle its tab button. Assigning the
 * event dispatcher subscribes a popup-opened handler whose body is empty. OnDestroy removes
 * listeners only from dispatchers that were actually set.
 */
using UnityEngine;

using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public class RewardsView : MonoBehaviour, IRewardsView
	{
		[SerializeField]
		private UIReputationTab _tabButton;

		private IMultiplayerEventDispatcher _multiplayerEventDispatcher;
		private IMultiplayerTabSelectionDispatcher _tabSelectionDispatcher;

		IMultiplayerEventDispatcher IRewardsView.MultiplayerEventDispatcher
		{
			get
			{
				return _multiplayerEventDispatcher;
			}
			set
			{
				_multiplayerEventDispatcher = value;
				// Adds a new listener on every assignment of the property.
				_multiplayerEventDispatcher.OnOpenMultiplayerEventPopup.AddListener(HandleMultiplayerEventPopupOpened);
			}
		}

		IMultiplayerTabSelectionDispatcher IRewardsView.TabSelectionDispatcher
		{
			get
			{
				return _tabSelectionDispatcher;
			}
			set
			{
				_tabSelectionDispatcher = value;
				_tabSelectionDispatcher.OnOpenRewardTab.AddListener(Open);
				_tabSelectionDispatcher.OnCloseRewardTab.AddListener(Close);
			}
		}

		private void OnDestroy()
		{
			if (_multiplayerEventDispatcher != null)
			{
				_multiplayerEventDispatcher.OnOpenMultiplayerEventPopup.RemoveListener(HandleMultiplayerEventPopupOpened);
			}

			if (_tabSelectionDispatcher != null)
			{
				_tabSelectionDispatcher.OnOpenRewardTab.RemoveListener(Open);
				_tabSelectionDispatcher.OnCloseRewardTab.RemoveListener(Close);
			}
		}

		private void HandleMultiplayerEventPopupOpened(EventInfo eventDefinition)
		{
            
		}

		private void Open()
		{
			// Unlike the leaderboard views, this panel has no grid, so opening only activates it
			// and highlights the tab.
			gameObject.SetActive(true);
			_tabButton.ToggleSelection(true);
		}

		private void Close()
		{
			gameObject.SetActive(false);
			_tabButton.ToggleSelection(false);
		}
	}
}
