using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first ItemFinderClosedEvent, through the generic event condition.
	/// </summary>
	public class SuccessConditionItemFinderClosed : SuccessConditionOnEvent<ItemFinderClosedEvent>
	{
	}
}
