/*
 * On enable, applies _enable to the scroll view and/or back button of the view registered as
 * DailyBountiesView, touching only the sections whose flag is set.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableDailyBountiesMenuSections : MonoBehaviour 
	{
		[SerializeField]
		private bool _enable = false;

		[SerializeField, Header("Sections")]
		private bool _scrollView = false;

		[SerializeField]
		private bool _backButton = false;

		public void OnEnable()
		{
			var view = RegisterComponent.GetComponent<UIDailyBountiesView>("DailyBountiesView");

			if (_scrollView)
			{
				view.SetScrollViewEnabled(_enable);
			}

			if (_backButton)
			{
				view.EnableBackButton(_enable);
			}
		}
	}
}
