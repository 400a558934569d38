/*
 * Specializes the generic event success condition for the gear-set-upgraded event.
 */
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionCharScreenGearSetUpgraded : SuccessConditionOnEvent<CharacterScreenGearSetUpgradedEvent>
	{
	}
}
