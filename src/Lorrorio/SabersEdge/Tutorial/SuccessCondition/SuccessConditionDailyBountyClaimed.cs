/*
 * Finishes on the first DailyBountyClaimedEvent, through the generic event condition.
 */
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionDailyBountyClaimed : SuccessConditionOnEvent<DailyBountyClaimedEvent>
	{
	}
}
