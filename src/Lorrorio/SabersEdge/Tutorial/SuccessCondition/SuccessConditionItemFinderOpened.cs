using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first ItemFinderOpenedEvent, through the generic event condition.
	/// </summary>
	public class SuccessConditionItemFinderOpened : SuccessConditionOnEvent<ItemFinderOpenedEvent>
	{
	}
}
