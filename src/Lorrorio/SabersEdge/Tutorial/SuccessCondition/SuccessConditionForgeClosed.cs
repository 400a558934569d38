using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	/// <summary>
	/// Finishes on the first ForgeClosed message, through the generic event condition.
	/// </summary>
	public class SuccessConditionForgeClosed : SuccessConditionOnEvent<ForgeClosed> { }
}
