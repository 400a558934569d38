/*
 * Shows the player's own ranking rows as a tab panel. Setting the two dispatcher properties
 * subscribes the view. A received leaderboard rebuilds the rows from
 * Leaderboard.SelfPlayerRanking, and the open and close self-ranking events show or hide the panel
 * and toggle its tab button. Each row is instantiated from a bundled prefab, parented under the
 * grid and kept in a list, so the next leaderboard can destroy it. OnDestroy removes listeners
 * only from dispatchers that were assigned.
 */
using System.Collections.Generic;

using UnityEngine;

using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.DeprecatedData;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public class LeaderboardSelfView : MonoBehaviour, ILeaderboardView
	{
		[SerializeField]
		private UIGrid _grid;

		[SerializeField]
		private ResourceDefinition _itemPrefab;

		[SerializeField]
		private UIReputationTab _tabButton;

		private IMultiplayerEventDispatcher _multiplayerEventDispatcher;
		private IMultiplayerTabSelectionDispatcher _tabSelectionDispatcher;
		/// <summary>
		/// Holds the rows this view created. Each leaderboard refresh destroys every row in it and
		/// then clears it before adding new ones.
		/// </summary>
		private List<GameObject> _leaderboardItems = new List<GameObject>();

		IMultiplayerEventDispatcher ILeaderboardView.MultiplayerEventDispatcher
		{
			get
			{
				return _multiplayerEventDispatcher;
			}
			set
			{
				_multiplayerEventDispatcher = value;
				_multiplayerEventDispatcher.OnLeaderboardReceived.AddListener(HandleLeaderboardReceived);
			}
		}

		IMultiplayerTabSelectionDispatcher ILeaderboardView.TabSelectionDispatcher
		{
			get
			{
				return _tabSelectionDispatcher;
			}
			set
			{
				_tabSelectionDispatcher = value;
                _tabSelectionDispatcher.OnOpenSelfRanking.AddListener(Open);
                _tabSelectionDispatcher.OnCloseSelfRanking.AddListener(Close);
			}
		}

		private void OnDestroy()
		{
			if (_multiplayerEventDispatcher != null)
			{
				_multiplayerEventDispatcher.OnLeaderboardReceived.RemoveListener(HandleLeaderboardReceived);
			}

			if (_tabSelectionDispatcher != null)
			{
				_tabSelectionDispatcher.OnOpenSelfRanking.RemoveListener(Open);
				_tabSelectionDispatcher.OnCloseSelfRanking.RemoveListener(Close);
			}
		}

		private void Open()
		{
			gameObject.SetActive(true);
			_tabButton.ToggleSelection(true);
			// Repositions the grid once the panel is active, so the rows are laid out again when
			// the tab opens.
			_grid.Reposition();
		}

		private void Close()
		{
			gameObject.SetActive(false);
			_tabButton.ToggleSelection(false);
		}

		private void HandleLeaderboardReceived(Leaderboard leaderboard)
		{
			foreach (var item in _leaderboardItems)
			{
				// Object.Destroy takes effect only at the end of the frame, so detaching first
				// takes the old row out of the grid's children at once. The Reposition below then
				// lays out only the new rows.
				item.transform.SetParent(null);
				Object.Destroy(item);
			}
			_leaderboardItems.Clear();

			foreach (var playerRanking in leaderboard.SelfPlayerRanking)
			{
				// Loads the prefab at _itemPrefab.path from the WorldAssets bundle and clones it.
				// The 'as' cast gives null if the loaded asset is not a GameObject.
				var itemGO = Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, _itemPrefab.path)) as GameObject;
				itemGO.transform.ReParent(_grid.transform);
				_leaderboardItems.Add(itemGO);

				// The PlayerRanking property is implemented explicitly, so it is set through the
				// interface. The assignment also fills the row's labels.
				var itemBehavior = itemGO.GetComponent<LeaderboardItemView>() as ILeaderboardItemView;
				itemBehavior.PlayerRanking = playerRanking;
			}

			_grid.Reposition();

		}
	}
}
