/*
 * Defines the refresh-required event and a dispatcher holding one instance of it.
 * MessageBoxController fetches messages again whenever this event is raised.
 */
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.MessageBox
{
	public class RefreshMessagesRequiredEvent : UnityEvent { }

	public class SubscriptionDispatcher
	{
		private RefreshMessagesRequiredEvent _onTick = new RefreshMessagesRequiredEvent();

		public RefreshMessagesRequiredEvent OnRefreshMessagesRequired { get { return _onTick; } }
	}
}
