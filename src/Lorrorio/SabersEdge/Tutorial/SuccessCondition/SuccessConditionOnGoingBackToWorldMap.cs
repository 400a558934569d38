using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first OnGoingBackToWorldMapEvent, through the generic event condition.
	/// </summary>
	public class SuccessConditionOnGoingBackToWorldMap : SuccessConditionOnEvent<OnGoingBackToWorldMapEvent>
	{
	}
}
