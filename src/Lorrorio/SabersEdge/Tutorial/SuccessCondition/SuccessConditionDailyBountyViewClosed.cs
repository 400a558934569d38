/*
 * Finishes on the first DailyBountiesViewClosedEvent, through the generic event condition.
 */
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionDailyBountyViewClosed : SuccessConditionOnEvent<DailyBountiesViewClosedEvent> { }
}
