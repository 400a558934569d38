using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first QuestStartedFailedEvent, through the generic event condition.
	/// </summary>
	public class SuccessConditionQuestStartedFailed : SuccessConditionOnEvent<QuestStartedFailedEvent>
	{
	}
}
