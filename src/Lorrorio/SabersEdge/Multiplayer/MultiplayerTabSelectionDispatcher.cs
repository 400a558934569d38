/*
 * Defines six parameterless UnityEvents, an open and a close for each of the self-ranking, top-10
 * and reward tabs. A dispatcher creates one of each and exposes them through its interface. Each
 * tab view subscribes to its own pair and activates or deactivates itself in response. Nothing
 * here links the tabs, so opening one does not close the others unless the caller also raises
 * their close events.
 */
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public class OpenSelfRankEvent : UnityEvent {}
	public class CloseSelfRankEvent : UnityEvent {}
	public class OpenTop10RankEvent : UnityEvent {}
	public class CloseTop10RankEvent : UnityEvent {}
	public class OpenRewardTabEvent : UnityEvent {}
	public class CloseRewardTabEvent : UnityEvent {}

	public class MultiplayerTabSelectionDispatcher : IMultiplayerTabSelectionDispatcher
	{
		/// <summary>
		/// Each event is created once at construction. Listeners added before or after any raise
		/// stay attached to the same instance.
		/// </summary>
		private OpenSelfRankEvent _onOpenSelfRanking = new OpenSelfRankEvent();
		private CloseSelfRankEvent _onCloseSelfRanking = new CloseSelfRankEvent();
		private OpenTop10RankEvent _onOpenTop10Ranking = new OpenTop10RankEvent();
		private CloseTop10RankEvent _onCloseTop10Ranking = new CloseTop10RankEvent();
		private OpenRewardTabEvent _onOpenRewardTab = new OpenRewardTabEvent();
		private CloseRewardTabEvent _onCloseRewardTab = new CloseRewardTabEvent();

		OpenSelfRankEvent IMultiplayerTabSelectionDispatcher.OnOpenSelfRanking
		{
			get
			{
				return _onOpenSelfRanking;
			}
		}

		CloseSelfRankEvent IMultiplayerTabSelectionDispatcher.OnCloseSelfRanking
		{
			get
			{
				return _onCloseSelfRanking;
			}
		}

		OpenTop10RankEvent IMultiplayerTabSelectionDispatcher.OnOpenTop10Ranking
		{
			get
			{
				return _onOpenTop10Ranking;
			}
		}

		CloseTop10RankEvent IMultiplayerTabSelectionDispatcher.OnCloseTop10Ranking
		{
			get
			{
				return _onCloseTop10Ranking;
			}
		}

		OpenRewardTabEvent IMultiplayerTabSelectionDispatcher.OnOpenRewardTab
		{
			get
			{
				return _onOpenRewardTab;
			}
		}

		CloseRewardTabEvent IMultiplayerTabSelectionDispatcher.OnCloseRewardTab
		{
			get
			{
				return _onCloseRewardTab;
			}
		}
	}
}
