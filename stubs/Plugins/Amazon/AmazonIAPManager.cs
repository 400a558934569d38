// Stand-in for the Amazon IAP plugin's AmazonIAPManager: the scene object of the plugin, whose static events
// carry the Amazon Appstore's answers (raised by AmazonIAP).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each event fires at once inside the AmazonIAP call that asks, not later when the Appstore
/// answers; purchaseSuccessfulEvent and both request-failed events never fire here.
/// </summary>
public class AmazonIAPManager : MonoBehaviour
{
    public static event Action<List<string>, List<AmazonItem>> itemDataRequestFinishedEvent;
    public static event Action itemDataRequestFailedEvent;
    public static event Action<List<string>, List<AmazonReceipt>> purchaseUpdatesRequestSuccessfulEvent;
    public static event Action purchaseUpdatesRequestFailedEvent;
    public static event Action<AmazonReceipt> purchaseSuccessfulEvent;
    public static event Action<string> purchaseFailedEvent;

    internal static void ItemDataRequestFinished(List<string> unavailableSkus, List<AmazonItem> items)
    {
        if (itemDataRequestFinishedEvent != null)
        {
            itemDataRequestFinishedEvent(unavailableSkus, items);
        }
    }

    internal static void PurchaseUpdatesRequestSuccessful(List<string> revokedSkus, List<AmazonReceipt> receipts)
    {
        if (purchaseUpdatesRequestSuccessfulEvent != null)
        {
            purchaseUpdatesRequestSuccessfulEvent(revokedSkus, receipts);
        }
    }

    internal static void PurchaseFailed(string reason)
    {
        if (purchaseFailedEvent != null)
        {
            purchaseFailedEvent(reason);
        }
    }
}
