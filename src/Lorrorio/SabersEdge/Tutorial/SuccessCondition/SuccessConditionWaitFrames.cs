/*
 * Tutorial success condition that calls Finish after _frames frames pass once enabled; disabling
 * cancels the count.
 */
using UnityEngine;
using System.Collections;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionWaitFrames : SuccessConditionBase 
	{
		[SerializeField] private int _frames;

		private IEnumerator Wait()
		{
			int
				i = 0;

			while( i < _frames )
			{
				// Each null yield resumes next frame; with _frames zero or less, Finish runs
				// immediately during OnEnable.
				yield return null;

				++i;
			}

			Finish();
		}

		void OnEnable()
		{
			StartCoroutine( "Wait" );
		}

		void OnDisable()
		{
			StopCoroutine( "Wait" );
		}
	}
}
