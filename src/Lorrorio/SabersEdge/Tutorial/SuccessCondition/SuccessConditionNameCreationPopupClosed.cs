using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first NameCreationPopupClosedEvent, through the generic event condition.
	/// </summary>
	public class SuccessConditionNameCreationPopupClosed : SuccessConditionOnEvent<NameCreationPopupClosedEvent>
	{
	}
}
