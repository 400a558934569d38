/*
 * When enabled, looks up the registered world overview menu component and triggers its right-arrow
 * click handler, as a scripted tutorial press.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Tutorial.Action;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class WorldOverviewPressRight : MonoBehaviour
    {	
		private void OnEnable()
		{
			RegisterComponent.GetComponent<UIWorldOverviewMenuComponent>("WorldOverviewMenu").OnRightArrowClicked();
		}
    }
}
