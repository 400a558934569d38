// Stand-in for Prime31's Google Play billing plugin GoogleIAB: the billing calls. Google Play is not reached:
// billing is available, every requested product is listed, and every purchase answers unpaid. Only a test's
// own call to AnswerPaidForTests(true) makes purchases succeed (then held until consumed).
using System;
using System.Collections.Generic;

public static class GoogleIAB
{
    /// <summary>Google Play's response code for a general error.</summary>
    private const int BillingResponseError = 6;

    private static bool _answerPaid;
    private static int _orders;
    private static readonly List<GooglePurchase> _owned = new List<GooglePurchase>();

    /// <summary>For tests only: whether purchases answer paid. Off unless a test turns it on.</summary>
    public static void AnswerPaidForTests(bool paid)
    {
        _answerPaid = paid;
    }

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
        GoogleIABManager.QueryInventorySucceeded(new List<GooglePurchase>(_owned), products);
    }

    public static void purchaseProduct(string sku, string developerPayload)
    {
        if (!_answerPaid)
        {
            GoogleIABManager.PurchaseFailed("payment not made: " + sku, BillingResponseError);
            return;
        }
        _orders++;
        GooglePurchase purchase = new GooglePurchase
        {
            productId = sku,
            type = "inapp",
            orderId = "test-order-" + _orders,
            purchaseToken = "test-token-" + _orders,
            packageName = "",
            purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
            purchaseState = GooglePurchase.GooglePurchaseState.Purchased,
            developerPayload = developerPayload,
            signature = ""
        };
        purchase.originalJson = "{\"orderId\":\"" + purchase.orderId + "\",\"productId\":\"" + sku + "\",\"purchaseToken\":\"" + purchase.purchaseToken + "\"}";
        _owned.Add(purchase);
        GoogleIABManager.PurchaseSucceeded(purchase);
    }

    public static void consumeProduct(string sku)
    {
        GooglePurchase purchase = _owned.Find(p => p.productId == sku);
        if (purchase == null)
        {
            GoogleIABManager.ConsumePurchaseFailed("item not owned: " + sku);
            return;
        }
        _owned.Remove(purchase);
        GoogleIABManager.ConsumePurchaseSucceeded(purchase);
    }
}
