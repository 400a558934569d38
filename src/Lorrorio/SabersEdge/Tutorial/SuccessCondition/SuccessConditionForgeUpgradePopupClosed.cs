using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first ForgeAnimPopupClosedEvent, through the generic event condition.
	/// </summary>
	public class SuccessConditionForgeUpgradePopupClosed : SuccessConditionOnEvent<ForgeAnimPopupClosedEvent> { }
}
