/*
 * On enable, attaches the arrow anchor to the claim button of the daily bounty at _index; if the
 * view returns no button, the anchor keeps its previous container.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class PointArrowToDailyBounty : MonoBehaviour 
	{
		[SerializeField]
		private UIAnchor _arrowAnchor;

		[SerializeField]
		private int _index;

		private void OnEnable()
		{
			var dailyBountiesViewComponent = RegisterComponent.GetComponent<UIDailyBountiesView>("DailyBountiesView");
			GameObject bountyGO = dailyBountiesViewComponent.GetDailyBountyViewClaimButtonGO(_index);

			if (bountyGO != null)
			{
                _arrowAnchor.container = bountyGO;
			}
		}
	}
}
