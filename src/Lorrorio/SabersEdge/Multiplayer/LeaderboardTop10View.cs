/*
 * Shows the top-ten ranking rows as a tab panel. Once its dispatchers are assigned, it rebuilds
 * its rows from Leaderboard.Top10PlayerRanking whenever a leaderboard arrives. The open and close
 * top-10 events show or hide the panel and toggle its tab button. Rows are clones of a bundled
 * prefab placed under the grid and tracked in a list. The next leaderboard destroys them, and
 * OnDestroy detaches the listeners from whichever dispatchers were set.
 */
using System.Collections.Generic;

using UnityEngine;

using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.DeprecatedData;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public class LeaderboardTop10View : MonoBehaviour, ILeaderboardView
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
		/// Rows owned by this view. They are destroyed and the list cleared at the start of each
		/// refresh, so rows from successive leaderboards never pile up.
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
				_tabSelectionDispatcher.OnOpenTop10Ranking.AddListener(Open);
				_tabSelectionDispatcher.OnCloseTop10Ranking.AddListener(Close);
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
				_tabSelectionDispatcher.OnOpenTop10Ranking.RemoveListener(Open);
				_tabSelectionDispatcher.OnCloseTop10Ranking.RemoveListener(Close);
			}
		}

        private void Open()
        {
            gameObject.SetActive(true);
            _tabButton.ToggleSelection(true);
            // Lays the grid out again as the panel becomes active.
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
				// Destroy is deferred until the end of the frame. Unparenting first removes the
				// old row from the grid at once, so the Reposition at the end arranges only the
				// freshly created rows.
				item.transform.SetParent(null);
				Object.Destroy(item);
			}
			_leaderboardItems.Clear();

			foreach (var playerRanking in leaderboard.Top10PlayerRanking)
			{
				// The prefab comes from the WorldAssets bundle by path. If the asset is not a
				// GameObject, the cast gives null.
				var itemGO = Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, _itemPrefab.path)) as GameObject;
				itemGO.transform.ReParent(_grid.transform);
				_leaderboardItems.Add(itemGO);

				var itemBehavior = itemGO.GetComponent<LeaderboardItemView>() as ILeaderboardItemView;
				// Set through ILeaderboardItemView because that property is implemented
				// explicitly. Setting it writes rank, name and points into the row's labels.
				itemBehavior.PlayerRanking = playerRanking;
			}

			_grid.Reposition();
		}
	}
}
