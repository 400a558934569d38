using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first QuestSimulationRewardPopupClosed message, through the generic event
	/// condition.
	/// </summary>
	public class SuccessConditionSimulationRewardPopupClosed : SuccessConditionOnEvent<QuestSimulationRewardPopupClosed> { }
}
