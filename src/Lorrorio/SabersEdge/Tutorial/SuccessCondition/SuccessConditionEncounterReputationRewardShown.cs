/*
 * Finishes on the first ReputationRewardShownEvent, through the generic event condition.
 */
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionEncounterReputationRewardShown : SuccessConditionOnEvent<ReputationRewardShownEvent>
	{
	}
}
