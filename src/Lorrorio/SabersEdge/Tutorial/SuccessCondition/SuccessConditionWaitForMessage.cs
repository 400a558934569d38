/*
 * Finishes a tutorial step only when some caller invokes Success.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionWaitForMessage : SuccessConditionBase
	{
		public void Success()
		{
			Finish();
		}	
	}
}
