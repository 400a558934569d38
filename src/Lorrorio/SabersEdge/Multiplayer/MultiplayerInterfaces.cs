/*
 * Declares the contracts that wire the multiplayer event screens together. One dispatcher exposes
 * event-level notifications such as leaderboard, match and registration updates, and the other
 * exposes opening and closing the self-rank, top-10 and reward tabs. Controllers and views receive
 * these dispatchers through settable properties, so the same instances can be shared between them.
 */
using Lorrorio.Core;
using PathologicalGames;
using UnityEngine;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public interface IMultiplayerEventDispatcher
	{
		OpenMultiplayerEventPopup OnOpenMultiplayerEventPopup { get; }
		LeaderboardReceivedEvent OnLeaderboardReceived { get; }
		JoinMultiplayerEventEvent OnJoinMultiplayerEvent { get; }
		ActiveMultiplayerEventChanged OnActiveEventChanged { get; }
		RegisteredMultiplayerEventsReceived OnRegisteredEventsRefreshed { get; }
		MultiplayerMatchesReceived OnMatchesReceived { get; }
	}

	public interface IMultiplayerTabSelectionDispatcher
	{
		OpenSelfRankEvent OnOpenSelfRanking { get; }
		CloseSelfRankEvent OnCloseSelfRanking { get; }
		OpenTop10RankEvent OnOpenTop10Ranking { get; }
		CloseTop10RankEvent OnCloseTop10Ranking { get; }
		OpenRewardTabEvent OnOpenRewardTab { get; }
		CloseRewardTabEvent OnCloseRewardTab { get; }
	}

	public interface IMultiplayerEventController
	{
		IMultiplayerEventDispatcher MultiplayerEventDispatcher { get; set; }
		IMultiplayerService MultiplayerService { get; set; }
	}

	public interface ILeaderboardView
	{
		IMultiplayerEventDispatcher MultiplayerEventDispatcher { get; set; }
		IMultiplayerTabSelectionDispatcher TabSelectionDispatcher { get; set; }
	}

	public interface IRewardsView
	{
		IMultiplayerEventDispatcher MultiplayerEventDispatcher { get; set; }
		IMultiplayerTabSelectionDispatcher TabSelectionDispatcher { get; set; }
	}

	/// <summary>
	/// Item views receive only the ranking row they show, not the dispatchers.
	/// </summary>
	public interface ILeaderboardItemView
	{
		Data.PlayerRanking PlayerRanking { get; set; }		
	}

}
