// Stand-in for Prime31's StoreKit plugin StoreKitManager: the App Store's answers, as static events that
// StoreKitBinding raises.
using System;
using System.Collections.Generic;

/// <summary>
/// Events with no raiser in this stub, such as purchaseSuccessfulEvent, never fire here; the plugin
/// raises each of them on the App Store's answer.
/// </summary>
public static class StoreKitManager
{
    public static event Action<List<StoreKitProduct>> productListReceivedEvent;
    public static event Action<string> productListRequestFailedEvent;
    public static event Action refreshReceiptSucceededEvent;
    public static event Action<string> refreshReceiptFailedEvent;
    public static event Action<StoreKitTransaction> purchaseSuccessfulEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<string> purchaseCancelledEvent;
    public static event Action restoreTransactionsFinishedEvent;
    public static event Action<string> restoreTransactionsFailedEvent;

    internal static void ProductListReceived(List<StoreKitProduct> products)
    {
        if (productListReceivedEvent != null)
        {
            productListReceivedEvent(products);
        }
    }

    internal static void RefreshReceiptFailed(string error)
    {
        if (refreshReceiptFailedEvent != null)
        {
            refreshReceiptFailedEvent(error);
        }
    }

    internal static void PurchaseFailed(string error)
    {
        if (purchaseFailedEvent != null)
        {
            purchaseFailedEvent(error);
        }
    }

    internal static void RestoreTransactionsFinished()
    {
        if (restoreTransactionsFinishedEvent != null)
        {
            restoreTransactionsFinishedEvent();
        }
    }
}
