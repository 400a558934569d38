/*
 * On enable, calls Finish if the multiplayer view's match count agrees with _hasMatches. True
 * needs more than zero matches, and false needs exactly zero.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
	public class SuccessConditionHasMultiplayerMatches : SuccessConditionBase
	{
		[SerializeField]
		private bool _hasMatches;

		private void OnEnable()
		{
			UIMultiplayerEventView multiplayerEvent = RegisterComponent.GetComponent<UIMultiplayerEventView>("MultiplayerEventView");
			if (_hasMatches && multiplayerEvent.GetMatchesCount() > 0)
			{
				Finish();
			}
			else if (!_hasMatches && multiplayerEvent.GetMatchesCount() == 0)
			{
				Finish();
			}
		}
	}
}
