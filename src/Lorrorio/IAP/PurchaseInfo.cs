/*
 * Holds the store-specific details of a purchase. The base class carries only the SKU; Android
 * stores add an item type and token, and the Google and Apple subclasses add receipt data.
 */
using Lorrorio.GST;

namespace Lorrorio.IAP
{
	public class PurchaseInfo
	{
		public string Sku;
	}

	public class AndroidPurchaseInfo : PurchaseInfo {
		public string ItemType;
		public string Token;
	}
	
	public class GooglePurchaseInfo : AndroidPurchaseInfo {
		public string OrderId;
		public string PackageName;
		public long PurchaseTime;
		public int PurchaseState;
		public string DeveloperPayload;
		public string OriginalJson;
		public string Signature;
		public string Receipt;
	}
	
	public class AmazonPurchaseInfo : AndroidPurchaseInfo {
		public string SubscriptionEndDate;
	}

	public class ApplePurchaseInfo : PurchaseInfo {
		public bool Restored;
		public string Receipt;
	}
}
