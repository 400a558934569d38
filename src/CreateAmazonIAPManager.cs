/*
 * Only on Android builds for the Amazon store, creates a persistent _AmazonIAPManager object
 * unless an AmazonIAPManager is already found; other platforms and stores just yield one frame.
 */
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

public class CreateAmazonIAPManager : BaseBootStep
{
	public override IEnumerator Run()
	{
		if (Application.platform == RuntimePlatform.Android && BuildInfo.AppStoreId == StoreId.Amazon)
		{
			AmazonIAPManager iapObject = Object.FindObjectOfType<AmazonIAPManager>();
			if (iapObject == null)
			{
				GameObject amazonIAP = new GameObject {name = "_AmazonIAPManager"};
				amazonIAP.AddComponent<AmazonIAPManager>();
				Object.DontDestroyOnLoad(amazonIAP);
			}
		}

		yield return null;
	}
}
