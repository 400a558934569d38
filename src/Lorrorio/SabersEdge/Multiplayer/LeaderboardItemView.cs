/*
 * Displays one leaderboard row. Assigning a PlayerRanking through the interface property stores it
 * and at once copies its rank, player name and victory points into the three labels.
 */
using UnityEngine;

using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public class LeaderboardItemView : MonoBehaviour, ILeaderboardItemView
	{
		[SerializeField]
		private UILabel _rankLabel;

        [SerializeField]
		private UILabel _playerNameLabel;

        [SerializeField]
		private UILabel _victoryPointsLabel;

        [SerializeField]
		private UISprite _backgroundSprite;

		private PlayerRanking _playerRanking;

		PlayerRanking ILeaderboardItemView.PlayerRanking
		{
			get
			{
				return _playerRanking;
			}
			set
			{
				_playerRanking = value;
				// The labels refresh on every assignment, so the assigned value must be non-null,
				// because the refresh reads its fields straight away.
				RefreshRankingItemView();
			}
		}

		private void RefreshRankingItemView()
		{
			_rankLabel.text = _playerRanking.Rank.ToString();
			_playerNameLabel.text = _playerRanking.PlayerName;
			_victoryPointsLabel.text = _playerRanking.VictoryPoints.ToString();
		}
	}
}
