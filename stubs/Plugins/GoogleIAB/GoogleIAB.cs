// Stand-in for Prime31's Google Play billing plugin GoogleIAB: the billing calls. Google Play is not reached:
// billing is available, every requested product is listed, nothing is owned, and every purchase answers unpaid.
using System.Collections.Generic;

public static class GoogleIAB
{
    /// <summary>Google Play's response code for a general error.</summary>
    private const int BillingResponseError = 6;

    public static void init(string publicKey)
    {
        GoogleIABManager.BillingSupported();
    }

    public static void queryInventory(string[] skus)
    {
        List<GoogleSkuInfo> products = new List<GoogleSkuInfo>();
        foreach (string sku in skus)
        {
            products.Add(new GoogleSkuInfo
            {
                productId = sku,
                title = sku,
                description = "",
                price = "0",
                priceAmountMicros = 0,
                priceCurrencyCode = "USD"
            });
        }
        GoogleIABManager.QueryInventorySucceeded(new List<GooglePurchase>(), products);
    }

    public static void purchaseProduct(string sku, string developerPayload)
    {
        GoogleIABManager.PurchaseFailed("payment not made: " + sku, BillingResponseError);
    }

    public static void consumeProduct(string sku)
    {
        GoogleIABManager.ConsumePurchaseFailed("item not owned: " + sku);
    }
}
