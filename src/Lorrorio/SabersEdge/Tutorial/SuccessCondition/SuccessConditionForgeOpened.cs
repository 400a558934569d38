using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first ForgeOpened message, through the generic event condition.
	/// </summary>
	public class SuccessConditionForgeOpened : SuccessConditionOnEvent<ForgeOpened> { }
}
