/*
 * Picks the purchase backend for the running platform and keeps it in one static instance, using a
 * mock in the desktop editors. The mock completes every call synchronously with Success, returns
 * empty inventory and echoes the SKU back in a bare PurchaseInfo.
 */
using System;
using System.Collections.Generic;
using Lorrorio.GST;
using UnityEngine;

namespace Lorrorio.IAP
{
	public class MockPurchaseService : IPurchaseService
	{
		public MockPurchaseService ()
		{
		}

		public void Initialize (Action<ResultStatus> onComplete)
		{
			onComplete(ResultStatus.Success);
		}

		public void QueryInventory (string[] skus, Action<ResultStatus, IEnumerable<SkuInfo>, IEnumerable<PurchaseInfo>> onComplete)
		{	
			var details = new List<SkuInfo>();
			var purchases = new List<PurchaseInfo>();

			onComplete(ResultStatus.Success, details, purchases);
		}

		public void Purchase (string sku, Action<ResultStatus, PurchaseInfo> onComplete, string developerPayload = "")
		{
			var purchaseInfo = new PurchaseInfo {
				Sku = sku
			};

			onComplete(ResultStatus.Success, purchaseInfo);
		}

		public void ConsumeProduct (string sku, Action<ResultStatus, PurchaseInfo> onComplete)
		{
			var purchaseInfo = new PurchaseInfo {
				Sku = sku
			};

			onComplete(ResultStatus.Success, purchaseInfo);
		}

		public void RestorePurchases (Action<ResultStatus> onComplete)
		{
			onComplete(ResultStatus.Success);
		}
	}

	public class PurchaseService
	{
		/// <summary>
		/// Stays null until Instance finds a matching platform and store.
		/// </summary>
		private static IPurchaseService _instance;

		public PurchaseService ()
		{
		}

		/// <summary>
		/// Creates the backend on first access and returns the same object afterwards. On Android,
		/// a store id other than GooglePlay or Amazon leaves the result null, as does any platform
		/// other than Android, iPhone and the two editors; the choice is then retried on the next
		/// access.
		/// </summary>
		public static IPurchaseService Instance {
			get {
				if (_instance == null) {
					var stagingConfig = Lorrorio.Unity.BuildTools.BuildInfo.AppStoreId;

					switch (Application.platform) {
				    case RuntimePlatform.Android:
							if (stagingConfig == Lorrorio.Unity.BuildTools.StoreId.GooglePlay) {
								_instance = new GooglePurchaseService(); //for mobile Android app
							} else if (stagingConfig == Lorrorio.Unity.BuildTools.StoreId.Amazon) {
								_instance = new AmazonPurchaseService(); //for mobile Android app
							}
							break;
					case RuntimePlatform.IPhonePlayer:
							_instance = new ApplePurchaseService(); //for mobile iOS app
							break;
						case RuntimePlatform.WindowsEditor:
						case RuntimePlatform.OSXEditor:
							_instance = new MockPurchaseService(); //for Windows & Mac desktop development
							break;
					}
				}

				return _instance;
			}
		}
	}
}
