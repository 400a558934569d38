using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first QuestSimulationSucceded message, through the generic event condition.
	/// </summary>
	public class SuccessConditionSimulationSucceded : SuccessConditionOnEvent<QuestSimulationSucceded> { }
}
