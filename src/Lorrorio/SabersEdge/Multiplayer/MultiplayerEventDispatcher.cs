/*
 * Declares typed UnityEvent subclasses for multiplayer notifications, plus a dispatcher that
 * creates one instance of each when it is constructed. Each instance is exposed through a
 * read-only interface property. Views that receive the same dispatcher object add listeners to
 * these events, such as the leaderboard views on OnLeaderboardReceived. Whoever holds the
 * dispatcher raises them, so sender and listeners meet only through the shared instance.
 */
using System.Collections.Generic;

using Lorrorio.SabersEdge.Data;

using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Multiplayer
{
	public class OpenMultiplayerEventPopup : UnityEvent<MultiplayerEvent> { }
	public class LeaderboardReceivedEvent : UnityEvent<Leaderboard>{}
	public class JoinMultiplayerEventEvent : UnityEvent<MultiplayerEvent> {}
	public class ActiveMultiplayerEventChanged : UnityEvent<MultiplayerEvent> { }
	/// <summary>
	/// Carries two arguments: a single MultiplayerEvent and a list of MultiplayerEvent.
	/// </summary>
	public class RegisteredMultiplayerEventsReceived : UnityEvent<MultiplayerEvent, List<MultiplayerEvent>> { }
	public class MultiplayerMatchesReceived : UnityEvent<IEnumerable<Match>> { }

	public class MultiplayerEventDispatcher  : IMultiplayerEventDispatcher
	{
		/// <summary>
		/// Created once and never replaced, so listeners added at any time stay attached for the
		/// dispatcher's lifetime.
		/// </summary>
		private OpenMultiplayerEventPopup _onOpenPopup = new  OpenMultiplayerEventPopup();
		private LeaderboardReceivedEvent _onRefreshLeaderboard = new  LeaderboardReceivedEvent();
		private JoinMultiplayerEventEvent 	_onJoinMultiplayerEvent = new JoinMultiplayerEventEvent();
		private ActiveMultiplayerEventChanged _onActiveEventChanged = new  ActiveMultiplayerEventChanged();
		private RegisteredMultiplayerEventsReceived _onRegisteredEventsReceived = new  RegisteredMultiplayerEventsReceived();
		private MultiplayerMatchesReceived _onMatchesReceived = new MultiplayerMatchesReceived();

		OpenMultiplayerEventPopup IMultiplayerEventDispatcher.OnOpenMultiplayerEventPopup
		{
			get
			{
				return _onOpenPopup;
			}
		}

		/// <summary>
		/// Backed by _onRefreshLeaderboard. This is the event both leaderboard views subscribe to
		/// for rebuilding their rows.
		/// </summary>
		LeaderboardReceivedEvent IMultiplayerEventDispatcher.OnLeaderboardReceived
		{
			get
			{
				return _onRefreshLeaderboard;
			}
		}

		JoinMultiplayerEventEvent IMultiplayerEventDispatcher.OnJoinMultiplayerEvent
		{
			get
			{
				return _onJoinMultiplayerEvent;
			}
		}

		ActiveMultiplayerEventChanged IMultiplayerEventDispatcher.OnActiveEventChanged
		{
			get
			{
				return _onActiveEventChanged;
			}
		}

		/// <summary>
		/// Exposed under the name OnRegisteredEventsRefreshed, but backed by
		/// _onRegisteredEventsReceived.
		/// </summary>
		RegisteredMultiplayerEventsReceived IMultiplayerEventDispatcher.OnRegisteredEventsRefreshed
		{
			get
			{
				return _onRegisteredEventsReceived;
			}
		}

		MultiplayerMatchesReceived IMultiplayerEventDispatcher.OnMatchesReceived
		{
			get
			{
				return _onMatchesReceived;
			}
		}

	}
}
