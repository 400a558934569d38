using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.TimeLimitedEvents
{
	/// <summary>
	/// Raised with the active events each time the event list is fetched.
	/// </summary>
	public class TimeLimitedEventsReceived : UnityEvent<IEnumerable<EventInfo>> { }
}
