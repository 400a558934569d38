using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first MultiplayerPopupClosedEvent, through the generic event condition.
	/// </summary>
	public class SuccessConditionMultiplayerPopupClosed : SuccessConditionOnEvent<MultiplayerPopupClosedEvent> { }
}
