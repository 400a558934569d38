using UnityEngine.Events;

namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
	/// <summary>
	/// Raised with the event id when an event the player was tracking expires.
	/// </summary>
	public class TrackedEventEndedEvent : UnityEvent<string> { }
}
