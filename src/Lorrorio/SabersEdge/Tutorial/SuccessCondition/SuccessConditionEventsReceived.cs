/*
 * Polls the world data component from a task-run coroutine and calls Finish once it reports that
 * events were received.
 */
using System.Collections;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionEventsReceived : SuccessConditionBase
	{
		private void OnEnable()
		{
			Core.Task task = new Core.Task(CheckForEventsReceived(), true);
		}

		private IEnumerator CheckForEventsReceived()
		{
			var worldData = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
			// Yields null each step; if events already arrived, it finishes on the first pass.
			while(!worldData.HasReceivedEvents)
			{
				yield return null;
			}

			Finish();
		}
	}
}
