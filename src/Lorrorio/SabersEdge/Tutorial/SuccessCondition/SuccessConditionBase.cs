/*
 * Base for tutorial success conditions: subclasses call Finish when their condition holds, and
 * Finish uses components on the same object to either end the current step or start a fork path.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Tutorial;
using Lorrorio.SabersEdge.Tutorial.Action;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionBase : MonoBehaviour
	{
		#region Editor variables

		[Header("On Success triggers")]

		[SerializeField]
		private bool _endTutorialStepCallback = true;
		[SerializeField]
		int _tutorialForkIndex;

		#endregion

		#region protectedMethods
		protected void Finish()
		{
			if (_endTutorialStepCallback)
			{
				EndTutorialStepCallback endTutorialStepCallback = gameObject.GetComponent<EndTutorialStepCallback>();
				if (endTutorialStepCallback != null)
				{
					endTutorialStepCallback.End();
				}
			}
			else
			{
				// With step ending switched off, the configured index picks the fork path; if the
				// needed component is absent, Finish does nothing.
				TutorialForking tutorialForking = gameObject.GetComponent<TutorialForking>();
				if (tutorialForking != null)
				{
					tutorialForking.StartPath(_tutorialForkIndex);
				}
			}
		}
		#endregion
	}
}
