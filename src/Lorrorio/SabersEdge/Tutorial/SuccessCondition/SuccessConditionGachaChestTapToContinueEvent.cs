using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first GachaChestTapToContinueEvent, through the generic event condition.
	/// </summary>
	public class SuccessConditionGachaChestTapToContinueEvent : SuccessConditionOnEvent<GachaChestTapToContinueEvent>
	{
	}
}
