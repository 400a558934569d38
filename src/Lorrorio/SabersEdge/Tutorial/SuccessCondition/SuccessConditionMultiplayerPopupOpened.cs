using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first MultiplayerPopupOpenedEvent, through the generic event condition.
	/// </summary>
	public class SuccessConditionMultiplayerPopupOpened : SuccessConditionOnEvent<MultiplayerPopupOpenedEvent> { }
}
