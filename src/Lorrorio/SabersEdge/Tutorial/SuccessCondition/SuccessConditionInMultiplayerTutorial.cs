/*
 * Calls Finish on enable when the multiplayer tutorial flag equals _inMultiplayerTutorial, which
 * defaults to true.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionInMultiplayerTutorial : SuccessConditionBase
	{
		[SerializeField]
		private bool _inMultiplayerTutorial = true;

		private void OnEnable()
		{
			if (TutorialHelper.InMultiplayerTutorial == _inMultiplayerTutorial)
			{
				Finish();
			}
		}
	}
}
