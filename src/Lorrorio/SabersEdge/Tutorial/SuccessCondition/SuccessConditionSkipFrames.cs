/*
 * Finishes a tutorial step after waiting _count end-of-frame points, run as a Task started on
 * enable and stopped on disable.
 */
using UnityEngine;
using System.Collections;

using Lorrorio.Core;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionSkipFrames : SuccessConditionBase
	{
		[SerializeField]
		private int _count;
	
		private Task _task;
	
		IEnumerator Wait()
		{
			// With _count at zero or below, no frame is waited.
			for (var i = 0; i < _count; ++i)
				yield return new WaitForEndOfFrame();
			Finish();
		}
	
		private void OnEnable()
		{
			_task = new Task(Wait(), true);
		}
	
		private void OnDisable()
		{
			if (_task == null)
				return;
		
			_task.Stop();
			_task = null;
		}
	}
}
