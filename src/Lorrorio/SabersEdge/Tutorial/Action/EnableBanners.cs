/*
 * On enable, shows or hides the banners of the component registered as WorldBanner, depending on
 * the serialized flag.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableBanners : MonoBehaviour 
	{
		[SerializeField]
		private bool _enable = false;

		private void OnEnable()
		{
			var bannerComponent = RegisterComponent.GetComponent<UIWorldBannerComponent>("WorldBanner");

			if (_enable)
			{
				bannerComponent.ShowBanners();
			}
			else
			{
				bannerComponent.HideBanners();
			}		
		}
	}
}
