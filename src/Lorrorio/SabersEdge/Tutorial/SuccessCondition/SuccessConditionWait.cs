/*
 * Tutorial success condition that calls Finish once _seconds of scaled time pass after enabling;
 * disabling cancels the pending wait.
 */
using UnityEngine;
using System.Collections;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionWait : SuccessConditionBase 
	{
		[SerializeField] private float _seconds;

		private IEnumerator Wait()
		{
			yield return new WaitForSeconds( _seconds );

			Finish();
		}

		void OnEnable()
		{
			// Started by name so the matching StopCoroutine string can cancel it; re-enabling
			// restarts the full wait.
			StartCoroutine( "Wait" );
		}

		void OnDisable()
		{
			StopCoroutine( "Wait" );
		}
	}
}
