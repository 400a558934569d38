namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
	/// <summary>
	/// Shared by the banner, world data, notifier and the event controller: the controller raises
	/// the received and expired events, the others listen. Each event is created once.
	/// </summary>
	public class TimeLimitedEventDispatcher : ITimeLimitedEventDispatcher
	{
		private TimeLimitedEventsReceived _onEventsReceived = new TimeLimitedEventsReceived();
		private TrackedEventEndedEvent _onEventExpired = new TrackedEventEndedEvent();

		TimeLimitedEventsReceived ITimeLimitedEventDispatcher.OnEventsReceived { get { return _onEventsReceived; } }
		TrackedEventEndedEvent ITimeLimitedEventDispatcher.OnEventExpired { get { return _onEventExpired; } }
	}
}
