using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first MultiplayerMatchesReceivedEvent, through the generic event condition.
	/// </summary>
	public class SuccessConditionMultiplayerMatchesReceived : SuccessConditionOnEvent<MultiplayerMatchesReceivedEvent>
	{
	}
}
