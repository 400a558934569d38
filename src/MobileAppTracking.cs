/*
 * Starts analytics and install attribution once per session, using the data tracker's initialized
 * flag as the guard, then ends after one frame.
 */
using Lorrorio.Boot;
using System.Collections;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

public class MobileAppTracking : BaseBootStep
{
	//---------------------------------------------------------------------

	public MobileAppTracking()
	{
	}

	//---------------------------------------------------------------------

	public override IEnumerator Run()
	{
		if (!DataTracker.Instance.IsInitialized)
		{
			DataTracker.Instance.Initialize();

			string appsFlyerDevKey = BuildInfo.ServiceAppsFlyerDevKey;
			bool debug = false;

			AppsFlyer.setAppsFlyerKey(appsFlyerDevKey);
			AppsFlyer.setCustomerUserID(SwrveComponent.Instance.SDK.UserId);
			// The string arguments name the scene object and its methods that receive the
			// validation and conversion results, so renaming either breaks delivery.
			AppsFlyer.createValidateInAppListener("AppsFlyerTrackerCallbacks", "onInAppBillingSuccess", "onInAppBillingFailure");
			AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks", "didReceiveConversionData", "didReceiveConversionDataWithError");
			AppsFlyer.setIsSandbox(BuildInfo.ServiceAppsFlyerIOSIsSandbox);
			AppsFlyer.setIsDebug(debug);
			AppsFlyer.trackAppLaunch();
		}
		yield return null;
	}

	//---------------------------------------------------------------------
}
