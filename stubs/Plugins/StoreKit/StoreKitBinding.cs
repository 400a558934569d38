// Stand-in for Prime31's StoreKit plugin StoreKitBinding: the App Store calls. No store is reached: every
// requested product is listed, there is no app receipt, nothing to restore, and every purchase answers unpaid.
using System.Collections.Generic;

public static class StoreKitBinding
{
    public static void requestProductData(string[] productIdentifiers)
    {
        List<StoreKitProduct> products = new List<StoreKitProduct>();
        foreach (string sku in productIdentifiers)
        {
            products.Add(new StoreKitProduct
            {
                productIdentifier = sku,
                title = sku,
                description = "",
                price = "0",
                formattedPrice = "0",
                currencyCode = "USD"
            });
        }
        StoreKitManager.ProductListReceived(products);
    }

    public static void refreshReceipt()
    {
        StoreKitManager.RefreshReceiptFailed("no App Store receipt on this machine");
    }

    /// <summary>No receipt file exists.</summary>
    public static string getAppStoreReceiptLocation()
    {
        return null;
    }

    public static void purchaseProduct(string productIdentifier, int quantity)
    {
        StoreKitManager.PurchaseFailed("payment not made: " + productIdentifier);
    }

    public static void restoreCompletedTransactions()
    {
        StoreKitManager.RestoreTransactionsFinished();
    }
}
