// Stand-in for the Amazon IAP plugin's AmazonIAP: the Appstore calls. The Appstore is not reached: every
// requested item is listed, there are no past receipts, and every purchase answers unpaid.
using System.Collections.Generic;

public static class AmazonIAP
{
    public static void initiateItemDataRequest(string[] items)
    {
        List<AmazonItem> list = new List<AmazonItem>();
        foreach (string sku in items)
        {
            list.Add(new AmazonItem { sku = sku, title = sku, description = "", price = "0" });
        }
        AmazonIAPManager.ItemDataRequestFinished(new List<string>(), list);
    }

    public static void initiatePurchaseUpdatesRequest()
    {
        AmazonIAPManager.PurchaseUpdatesRequestSuccessful(new List<string>(), new List<AmazonReceipt>());
    }

    public static void initiatePurchaseRequest(string sku)
    {
        AmazonIAPManager.PurchaseFailed("FAILED");
    }
}
